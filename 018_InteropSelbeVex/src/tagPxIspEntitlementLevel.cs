/*
 * Same three levels as PxIspEntitlementLevel, numbered 0 to 2 in listed order.
 */
namespace Interop.SelbeVex
{
    public enum tagPxIspEntitlementLevel
    {
        ISP_NONE,
        ISP_LIGHT,
        ISP_FULL
    }
}
