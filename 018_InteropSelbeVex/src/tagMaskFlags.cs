/*
 * Same names and bit values as MaskFlags. The leading zero in AMDEBUG's 0x020000 does not change
 * it: it still equals 0x20000 (131072), the highest bit in the set.
 */
namespace Interop.SelbeVex
{
    public enum tagMaskFlags
    {
        AMDEBUG = 0x020000,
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
