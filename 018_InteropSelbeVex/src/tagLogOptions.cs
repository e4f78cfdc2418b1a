/*
 * Same names and values as LogOptions, listed in a different order.
 */
namespace Interop.SelbeVex
{
    public enum tagLogOptions
    {
        DBWINDOW = 2,
        DISABLELOG = 0,
        ENABLELOG = 1,
        FILELOG = 4,
        VIEWLOG = 8
    }
}
