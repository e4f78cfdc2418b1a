/*
 * Declares the dispatchable callback interface through which the ETF symbol service signals a
 * symbol-table update; the update carries no arguments.
 */
namespace NETDataEngine
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("F86175E0-0634-4399-8D09-C67AD868F691")]
    public interface IPxETFSymbolServiceEvents
    {
        void ETFSymbolTableUpdate();
    }
}
