/*
 * Wraps a single string key in a request object; the key stays settable after construction.
 */
namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    public class DownloadUrlRequest
    {
        public DownloadUrlRequest(string downloadUrlKey) 
        {
            DownloadUrlKey = downloadUrlKey;
        }

        public string DownloadUrlKey { get; set; }
    }
}
