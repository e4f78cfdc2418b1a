/*
 * Declares a callback interface through which the native data engine reports login and logout
 * results, dropped lines, timed-out credentials, request start and completion, and the arrival of
 * configuration. A managed class implements it to receive these calls. Because the interface is
 * IUnknown-based, its method order must match the native vtable.
 */
namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F3372E60-927A-11D5-8B5C-0050DA0BF2AE"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxDataEngineEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoginComplete([In, ComAliasName("Interop.SelbeVex.LoginStatusCodes")] LoginStatusCodes loginStatusCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LineDropped();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CredentialsTimedout();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestStarted([In] int lPriority, [MarshalAs(UnmanagedType.BStr), In] string bszRequest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestComplete([In] int lPriority, [In] int lOutstandingRequests);
        /// <summary>
        /// bDisconnected arrives as an int, not a bool, so the handler must test it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LogoutComplete([In] int bDisconnected);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigurationReceived([In] int lConfigReceived);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoginRequired();
    }
}
