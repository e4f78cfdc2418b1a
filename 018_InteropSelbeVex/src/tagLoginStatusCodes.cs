/*
 * Same names and numbers as LoginStatusCodes, but each value is written explicitly, so the listed
 * order does not matter.
 */
namespace Interop.SelbeVex
{
    public enum tagLoginStatusCodes
    {
        CERTIFICATE_INVALID = 6,
        INVALID_APP_VERSION = 1,
        INVALID_SSN_OR_PIN = 0,
        LOGIN_FAILED = 2,
        LOGIN_SUCCEEDED = 3,
        NO_CONNECTION = 4,
        PIN_LOCKED = 5
    }
}
