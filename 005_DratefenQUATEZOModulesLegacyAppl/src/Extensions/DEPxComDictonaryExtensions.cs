using System;
using System.Collections.Generic;
using Interop.DataEngine;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Extensions
{
    public static class DEPxComDictonaryExtensions
    {
        // <summary>
        /// Returns a flattened Dictonary
        /// </summary>
        /// <param name="comDict">The <see cref="IPxComDictionary"/> </param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDictionary(this IPxComDictionary comDict)
        {
            // Keys come from the text before each '=' and values from the text after it, so
            // "a=1&b=2" gives {a:1, b:2}.
            Dictionary<string, string> newDict = new Dictionary<string, string>();

            try
            {
                // get all the key values as a pair sepearted by an ampersand 
                string flattenedData = comDict.get_flattened(null);

                // An empty flattened string still yields one empty entry, which has no '=' and
                // is skipped like any other entry without '='.
                foreach (var kvp in flattenedData.Split('&'))
                {
                    // Only the first two parts are kept, so "a=1=2" stores "1" for "a".
                    var keyAndValue = kvp.Split( '=');
                    if (keyAndValue.Length < 2)
                        continue;
                    // take the split and split it on the = sign again 
                    newDict.Add(keyAndValue[0], keyAndValue[1]);
                }

            }
            catch (Exception ex)
            {
                // Every failure propagates, including a repeated key rejected by Add.
                throw ex;
            }

            return newDict;
        }
    }
}
