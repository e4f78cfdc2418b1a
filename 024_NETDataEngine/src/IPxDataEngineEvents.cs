/*
 * Declares the callback interface through which the COM data engine reports login, logout,
 * line-drop, credential, configuration and request progress to managed code. It also declares
 * matching delegates so that handlers can be attached as .NET events. The interface is imported
 * with a fixed GUID and a dual layout, so the runtime binds it to the existing COM definition.
 * Each method's vtable slot follows its declaration order, so members must keep their order and
 * signatures. The seven delegates cover every callback except RequestStarted and are hidden from
 * COM.
 */
namespace NETDataEngine
{
    /// <summary>
    /// Events:
    /// LoginComplete, LineDropped, CredentialsTimedout, LoginRequired, RequestStarted,
    /// RequestComplete, LogoutComplete, ConfigurationReceived
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("F3372E60-927A-11D5-8B5C-0050DA0BF2AE")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IPxDataEngineEvents
    {
        /// <summary>
        /// The status arrives as the LoginStatusCodes enum; ComAliasName only records the
        /// type-library alias and does not change how the value is marshaled.
        /// </summary>
        void LoginComplete([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.LoginStatusCodes")] LoginStatusCodes loginStatusCode);
        void LineDropped();
        void CredentialsTimedout();
        /// <summary>
        /// The request text arrives as a BSTR and the marshaler converts it to a managed string;
        /// the priority is a plain 32-bit integer.
        /// </summary>
        void RequestStarted([System.Runtime.InteropServices.InAttribute()] int lPriority, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bszRequest);
        /// <summary>
        /// Reports the priority of the finished request together with the count of requests still
        /// outstanding.
        /// </summary>
        void RequestComplete([System.Runtime.InteropServices.InAttribute()] int lPriority, [System.Runtime.InteropServices.InAttribute()] int lOutstandingRequests);
        /// <summary>
        /// The flag is passed as a 32-bit int, not marshaled as bool, so handlers receive the raw
        /// value.
        /// </summary>
        void LogoutComplete([System.Runtime.InteropServices.InAttribute()] int bDisconnected);
        void ConfigurationReceived([System.Runtime.InteropServices.InAttribute()] int lConfigReceived);
        /// <summary>
        /// This method is declared last even though the summary lists it fourth; moving it would
        /// shift its vtable slot and dispatch calls to the wrong method.
        /// </summary>
        void LoginRequired();
    }
    /// <summary>
    /// Each delegate repeats its callback's parameters and In attributes so that a handler's
    /// signature lines up with the COM call.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_LoginCompleteEventHandler([System.Runtime.InteropServices.In][System.Runtime.InteropServices.ComAliasName("NETDataEngine.LoginStatusCodes")] LoginStatusCodes loginStatusCode);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_LineDroppedEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_CredentialsTimedoutEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_LoginRequiredEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_RequestCompleteEventHandler([System.Runtime.InteropServices.In] int lPriority, [System.Runtime.InteropServices.In] int lOutstandingRequests);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_LogoutCompleteEventHandler([System.Runtime.InteropServices.In] int bDisconnected);
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDataEngineEvents_ConfigurationReceivedEventHandler([System.Runtime.InteropServices.In] int lConfigReceived);
}
