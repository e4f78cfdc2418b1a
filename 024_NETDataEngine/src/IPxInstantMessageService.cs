/*
 * Declares the imported instant-message service interface. After Init supplies the connection,
 * engine and trace object, callers can poll status for a contact type, ask for a calendar update,
 * or ask for a phone number for a contact reason. Unlike the other services here, it has no
 * Request or Requery methods.
 */
namespace NETDataEngine
{
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("3F95E7E5-48DB-4EEE-84FF-42379370FAB5")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IPxInstantMessageService
    {
        void Init([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxCTrace pIPxCTrace);
        /// <summary>
        /// The return value and the entitlement flag are both single signed bytes, and the seconds
        /// until the next status arrive through an unsigned out parameter.
        /// </summary>
        sbyte GetStatus([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.CustomerContactType")] CustomerContactType contactType, out uint secToNextStatus, out sbyte pbIsEntitled);
        void UpdateCalendar([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.CustomerContactType")] CustomerContactType contactType);
        /// <summary>
        /// This method returns nothing; the events interface declares a VoipPhoneNumber callback
        /// that carries a phone number string.
        /// </summary>
        void GetVoipPhoneNumber([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.CustomerContactReason")] CustomerContactReason callReason);
        
    }
}
