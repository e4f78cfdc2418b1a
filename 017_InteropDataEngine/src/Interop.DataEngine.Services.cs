using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    // Service interfaces that the engine hands out through IPxDataEngine.GetService and that no
    // other file declares. Each IID is the riid its caller passes to GetService. Each begins as every
    // service interface of this library that a file declares in full: Init, and where its callers use
    // Requery, IPxService's Request and Requery; then the members the callers use, in the order they
    // appear there, since the rest of the native vtable order is not known.

    /// <summary>
    /// Alerts service (SVC_ALERTS); its events come through IPxAlertServiceEvents.
    /// </summary>
    [ComImport, Guid("3BB346EB-BCB5-4CFB-84C2-05B69E6C83EA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxAlertService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The alerts recordset for the filter in the dictionary (e.g. TableName=PxAlerts).
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void DeleteRecordFromPopup([In, MarshalAs(UnmanagedType.BStr)] string bstrMessageID, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessageType, [In, MarshalAs(UnmanagedType.BStr)] string bstrDateAndTime, [In, MarshalAs(UnmanagedType.BStr)] string bstrAccountNumber);
    }

    /// <summary>
    /// Usage metrics service (SVC_METRICSSERVICE); its events come through IPxMetricsServiceEvents.
    /// </summary>
    [ComImport, Guid("1F9D2D05-949C-4B89-A9A9-AB21D71DE022"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxMetricsService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        void IncrementCounter([In] MetricsSectionID sectionID, [In, MarshalAs(UnmanagedType.BStr)] string bstrCounterName);
    }

    /// <summary>
    /// Portfolio service (SVC_PORTFOLIO); its events come through IPxPortfolioServiceEvents.
    /// </summary>
    [ComImport, Guid("D0D0D7F6-23D4-499B-AD8C-2F190CFF0C24"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxPortfolioService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// File transfer service (SVC_FILE_TRANSFER); completion comes through
    /// IPxFileTransferServiceEvents.
    /// </summary>
    [ComImport, Guid("AB48E073-3023-468D-B52E-E58C0542E631"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxFileTransferService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        void UploadFile([In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrFilePath, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// Preference service (SVC_PREFERENCE); its events come through IPxPreferenceServiceEvents.
    /// Values of several keys travel as one string joined by the delimiter.
    /// </summary>
    [ComImport, Guid("7774ECFA-F30F-4880-944E-F02549DB010E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxPreferenceService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        void GetPreferencesAsStrings([In, MarshalAs(UnmanagedType.BStr)] string bstrPrefName, [In, MarshalAs(UnmanagedType.BStr)] string bstrKeyName, [MarshalAs(UnmanagedType.BStr)] out string pbstrKeyValue, [In, MarshalAs(UnmanagedType.BStr)] string bstrDelimiter);
        void SetPreferences([In, MarshalAs(UnmanagedType.BStr)] string bstrPrefName, [In, MarshalAs(UnmanagedType.BStr)] string bstrKeyName, [In, MarshalAs(UnmanagedType.BStr)] string bstrKeyValue, [In, MarshalAs(UnmanagedType.BStr)] string bstrDelimiter);
        void ClickTrack([In] TrackingKey trackingKey, [In, MarshalAs(UnmanagedType.BStr)] string bstrDetails);
    }

    /// <summary>
    /// Configuration service (SVC_CONFIGURATION).
    /// </summary>
    [ComImport, Guid("80B7FA48-4E73-42A4-9180-633F5C80810E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxConfigurationService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        void RefreshConfiguration();
        /// <summary>
        /// The server's time as a VARIANT; the caller uses it only when it holds a date.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDratefenTime();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserInformation([In, MarshalAs(UnmanagedType.BStr)] string bstrKeyName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUILinkURL([In, MarshalAs(UnmanagedType.BStr)] string bstrKeyName, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDynamicMenuLinkURL([In, MarshalAs(UnmanagedType.BStr)] string bstrKeyName, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}
