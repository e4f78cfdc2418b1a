/*
 * Export menu values are set explicitly, so their listed order does not affect them.
 */
namespace Interop.SelbeVex
{
    public enum tagExportMenus
    {
        FILE_EXPORT_COMMA_DELIM = 2,
        FILE_EXPORT_EXCEL = 0,
        FILE_EXPORT_MSWORD = 1,
        FILE_EXPORT_TAB_DELIM = 4
    }
}
