/*
 * Caller contexts numbered from zero: CONTEXT_DEFAULT is 0 and CONTEXT_MENU is 1.
 */
namespace Interop.SelbeVex
{
    public enum tagCallerContext
    {
        CONTEXT_DEFAULT,
        CONTEXT_MENU
    }
}
