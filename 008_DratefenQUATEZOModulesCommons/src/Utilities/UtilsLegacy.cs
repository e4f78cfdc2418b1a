namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Helpers for the seeds the legacy tools exchange: "KEY=value" pairs joined by '&amp;', or the
    /// same text URL-encoded.
    /// </summary>
    public static class UtilsLegacy
    {
        private const string SYMBOL_TAG = "SYMBOL";

        /// <summary>
        /// Reads the SYMBOL entry of a seed. A seed without '=' is URL-decoded first. Returns false,
        /// with an empty symbol, when the seed has no SYMBOL entry or it is empty.
        /// </summary>
        public static bool GetSymbolFromSeedString(this string seedString, out string symbol)
        {
            symbol = string.Empty;
            if (string.IsNullOrEmpty(seedString))
                return false;

            string seed = seedString;
            if (!seed.Contains("="))
                UrlHelper.DecodeUrl(seedString, out seed);

            foreach (string pair in seed.Split('&'))
            {
                int split = pair.IndexOf('=');
                if (split > 0 && pair.Substring(0, split) == SYMBOL_TAG)
                {
                    symbol = pair.Substring(split + 1);
                    return symbol.Length > 0;
                }
            }
            return false;
        }
    }
}
