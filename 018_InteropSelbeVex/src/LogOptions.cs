/*
 * Log option values; each nonzero value is a distinct bit, so they can be combined.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;

    public enum LogOptions
    {
        DISABLELOG = 0,
        ENABLELOG = 1,
        DBWINDOW = 2,
        FILELOG = 4,
        VIEWLOG = 8
    }
}
