/*
 * Entitlement levels numbered implicitly from 0 to 2 in listed order.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;

    public enum PxIspEntitlementLevel
    {
        ISP_NONE,
        ISP_LIGHT,
        ISP_FULL
    }
}
