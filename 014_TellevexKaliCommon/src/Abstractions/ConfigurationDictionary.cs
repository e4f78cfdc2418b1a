/*
 * A string-to-string dictionary that can read one entry as a list by splitting its value on a
 * separator character.
 */
using System;
using System.Collections.Generic;

namespace Tellevex.Kali.Common.Abstractions
{
    public class ConfigurationDictionary:Dictionary<string,string>
    {
        public bool TryGetArray(string key, out string[] values, char separator = ',')
        {
            bool result = false;
            string val;
            if (this.TryGetValue(key, out val))
            {
                // Split keeps empty parts, so "a,,b" gives three items and an empty value gives
                // one empty string.
                values = val.Split(separator);
                result = true;
            }
            else
            {
                values = null;
            }
            return result;
        }
    }
}
