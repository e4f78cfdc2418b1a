using System.Net;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    public static class UrlHelper
    {
        /// <summary>
        /// Decodes a URL-encoded text: "%XX" escapes and '+' become the characters they stand for.
        /// A null text gives null.
        /// </summary>
        public static void DecodeUrl(string url, out string decodedUrl)
        {
            decodedUrl = WebUtility.UrlDecode(url);
        }
    }
}
