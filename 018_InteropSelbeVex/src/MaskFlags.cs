/*
 * Trace mask bits used by the trace interfaces. Every value except DISABLEMASK is a single bit, so
 * masks combine with bitwise OR; for example, DEBUGMSG | ERRORMSG gives 6.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;

    public enum MaskFlags
    {
        AMDEBUG = 0x20000,
        CHARTDBG = 0x8000,
        DEBUGGRID = 0x800,
        DEBUGMSG = 2,
        DISABLEMASK = 0,
        ENABLEMASK = 1,
        EMSDBG = 0x200,
        ERRORMSG = 4,
        PERFORMANCE = 0x2000,
        PRODTRACK = 0x4000,
        QBTDEBUG = 0x10000,
        RDETAIL = 8,
        RDUMP = 0x10,
        REFCOUNT = 0x20,
        REQRETRY = 0x40,
        SPY = 0x1000,
        SQCONFIG = 0x80,
        SQDBG = 0x100,
        SQLDUMP = 0x400
    }
}
