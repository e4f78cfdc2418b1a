namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The engine the container hands out through GetDataEngine, with the members its callers use.
    /// Its IID and vtable order are not known, so it is declared without [ComImport] and claims
    /// none. Its events come through IPxDataEngineEvents on its connection-point container.
    /// </summary>
    public interface IPxDataEngine
    {
        void Init([In, MarshalAs(UnmanagedType.BStr)] string bszConnection);
        void Login([In, MarshalAs(UnmanagedType.BStr)] string bszSSN, [In, MarshalAs(UnmanagedType.BStr)] string bszPin);
        void Logout();
        void StartProcessing();
        /// <summary>
        /// 1 while connected.
        /// </summary>
        int IsConnected();
        /// <summary>
        /// Returns the service object of the given kind, as the interface riid names.
        /// </summary>
        void GetService([In] Services service, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppService);
        void Finalize();
    }
}
