/*
 * Bundles a download address with a callback that takes System.Net download progress arguments, so
 * both travel to the service as one request object.
 */
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    public class DownloadRequest
    {
        public DownloadRequest(string address, DownloadProgressChangedCallback downloadProgressChangedCallback) 
        {
            Address = address;
            OnDownloadProgressChanged = downloadProgressChangedCallback;
        }

        public string Address {get; set;}
        public DownloadProgressChangedCallback OnDownloadProgressChanged {get; set;}
    }
}
