/*
 * Adds or overwrites a string entry, so a key that is already present takes the new value instead
 * of making Add throw; a null dictionary is ignored.
 */
using System.Collections.Generic;

namespace Dratefen.QUATEZO.Modules.Commons.Extensions
{
    public static class DictionaryExtensions
    {
        public static void SafeAdd(this IDictionary<string, string> dict, string key, string value)
        {
            if (dict != null)
            {
                if (dict.ContainsKey(key))
                {
                    // Favor new value
                    if (dict[key] != value)
                        dict[key] = value; // Update value
                }
                else
                {
                    dict.Add(key, value); // Add value that doesn't exist
                }
            }
        }
    }
}
