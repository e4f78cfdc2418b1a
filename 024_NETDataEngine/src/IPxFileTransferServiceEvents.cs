/*
 * Declares the callback interface that reports the end of a file download or upload. Each callback
 * carries a FileTransferStatus value and a path string, and the interface is imported with a fixed
 * GUID and a fixed member order.
 */
namespace NETDataEngine
{
    /// <summary>
    /// Events:
    /// DownloadFileComplete, UploadFileComplete
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("7E1CF46F-A459-4F2A-89C6-6EAAB418FF70")]
    public interface IPxFileTransferServiceEvents
    {
        /// <summary>
        /// The status is marshaled as the FileTransferStatus enum, and the path arrives as a BSTR
        /// converted to a managed string.
        /// </summary>
        void DownloadFileComplete([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.FileTransferStatus")] NETDataEngine.FileTransferStatus status, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileDownloadPath);
        /// <summary>
        /// The signature is identical to the download callback, including the name of the path
        /// parameter.
        /// </summary>
        void UploadFileComplete([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.ComAliasName("NETDataEngine.FileTransferStatus")] NETDataEngine.FileTransferStatus status, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileDownloadPath);
    }
}
