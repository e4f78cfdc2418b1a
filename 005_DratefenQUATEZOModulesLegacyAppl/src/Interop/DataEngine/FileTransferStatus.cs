/*
 * Lists the outcomes a file transfer can report: a download or upload that failed or succeeded.
 * The declaration order fixes their numeric values at 0 through 3.
 */
namespace Interop.DataEngine
{
	using System.Runtime.InteropServices;
    [TypeIdentifier("C44C8B31-8049-11D5-95FB-0050DAB76BC5", "Interop.DataEngine.FileTransferStatus")]
	public enum FileTransferStatus
	{
		FT_FILE_DOWNLOAD_FAILED,
		FT_FILE_DOWNLOAD_SUCCESS,
		FT_FILE_UPLOAD_FAILED,
		FT_FILE_UPLOAD_SUCCESS,
	}
}
