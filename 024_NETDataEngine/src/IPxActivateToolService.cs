namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The activate tool service: opens a helper tool of the host (QUOTES, TRADE, CHARTS, ...)
    /// seeded from a dictionary. Its IID is not known, so it is declared without [ComImport] and
    /// claims none.
    /// </summary>
    public interface IPxActivateToolService
    {
        void InvokeHelperTool([In, MarshalAs(UnmanagedType.BStr)] string bszHelperID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bInNewWindow);
    }
}
