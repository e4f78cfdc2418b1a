/*
 * Declares the dispatchable callback interface through which the history service signals that its
 * table was updated, with no arguments.
 */
namespace NETDataEngine
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("632D5C20-A155-11D5-9661-0001023497C3")]
    public interface IPxHistoryServiceEvents
    {
        void HistoryTableUpdate();
    }
}
