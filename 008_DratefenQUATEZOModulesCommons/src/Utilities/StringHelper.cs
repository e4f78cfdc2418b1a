using System.Collections.Generic;
using System.Linq;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    public static class StringHelper
    {
        /// <summary>
        /// Doubles each single quote, so the text can stand inside a quoted SQL string.
        /// </summary>
        public static string ConvertToTableString(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The trimmed, non-empty parts of the text between the separators.
        /// </summary>
        public static IList<string> SplitString(string value, char separator)
        {
            if (value == null)
                return new List<string>();
            return value.Split(separator).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }
    }
}
