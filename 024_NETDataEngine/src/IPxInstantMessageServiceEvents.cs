/*
 * Declares the callback interface for the instant-message service. It reports IM and VoIP status
 * changes as entitlement and enabled flags plus seconds until the next status, and it delivers a
 * phone number string. Delegates are declared for the two status callbacks but not for the phone
 * number callback.
 */
namespace NETDataEngine
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("4DFAF295-A840-4435-94C0-37DCBC123598")]
    public interface IPxInstantMessageServiceEvents
    {
        /// <summary>
        /// The flags are signed bytes rather than bools, so handlers receive the raw byte values;
        /// the interval is an unsigned 32-bit count of seconds.
        /// </summary>
        void IMStatusChange([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
        void VoipStatusChange([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
        /// <summary>
        /// The number arrives as a BSTR converted to a managed string.
        /// </summary>
        void VoipPhoneNumber([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPhoneNumber);
    }
    /// <summary>
    /// The IM and VoIP delegates share an identical parameter list and differ only in which
    /// callback they stand for.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxInstantMessageServiceEvents_IMStatusChangeEventHandler([System.Runtime.InteropServices.In] sbyte bIsEntitled, [System.Runtime.InteropServices.In] sbyte bIsEnabled, [System.Runtime.InteropServices.In] uint secToNextStatus);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler([System.Runtime.InteropServices.In] sbyte bIsEntitled, [System.Runtime.InteropServices.In] sbyte bIsEnabled, [System.Runtime.InteropServices.In] uint secToNextStatus);
}
