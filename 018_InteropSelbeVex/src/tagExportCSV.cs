/*
 * Export delimiter choices numbered implicitly from zero in listed order.
 */
namespace Interop.SelbeVex
{
    public enum tagExportCSV
    {
        ENABLE_NONE,
        ENABLE_BOTH,
        ENABLE_COMMA_DELIM,
        ENABLE_TAB_DELIM
    }
}
