/*
 * Login results numbered implicitly from zero in listed order, so reordering them changes their
 * values.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;

    public enum LoginStatusCodes
    {
        INVALID_SSN_OR_PIN,
        INVALID_APP_VERSION,
        LOGIN_FAILED,
        LOGIN_SUCCEEDED,
        NO_CONNECTION,
        PIN_LOCKED,
        CERTIFICATE_INVALID
    }
}
