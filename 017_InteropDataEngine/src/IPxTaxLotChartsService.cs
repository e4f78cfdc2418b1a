namespace Interop.DataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of FPxTaxLotChartsServiceClass, with the two methods that class declares.
    /// Its IID is not known, so it is declared without [ComImport] and claims none.
    /// </summary>
    public interface IPxTaxLotChartsService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}
