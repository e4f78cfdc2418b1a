namespace NETDataEngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The preference service (riid of the engine's GetService for SVC_PREFERENCE).
    /// </summary>
    [ComImport]
    [Guid("7774ECFA-F30F-4880-944E-F02549DB010E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxPreferenceService
    {
        /// <summary>
        /// Reads the keys of one preference, joined by the delimiter, and returns their values
        /// joined the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPreferencesAsStrings([In, MarshalAs(UnmanagedType.BStr)] string bstrPrefName, [In, MarshalAs(UnmanagedType.BStr)] string bstrKeyNames, [MarshalAs(UnmanagedType.BStr)] out string pbstrKeyValues, [In, MarshalAs(UnmanagedType.BStr)] string bstrDelimiter);
    }

    /// <summary>
    /// The preference service with its events. No coclass of it is known, so it names none.
    /// </summary>
    [ComImport]
    [Guid("7774ECFA-F30F-4880-944E-F02549DB010E")]
    public interface FPxPreferenceService : IPxPreferenceService, IPxPreferenceServiceEvents_Event
    {
    }
}
