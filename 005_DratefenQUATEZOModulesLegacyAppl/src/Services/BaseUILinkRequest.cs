/*
 * Holds a link key name and a string dictionary of inputs. Both UI link request types derive from
 * it and pass both values through unchanged.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class BaseUILinkRequest
    {
        /// <summary>
        /// Stores the caller's dictionary reference itself, so later changes the caller makes show
        /// through InputDictionary.
        /// </summary>
        public BaseUILinkRequest(string keyName, Dictionary<string, string> dict)
        {
            this.KeyName = keyName;
            this.InputDictionary = dict;
        }

        public string KeyName { get; set; }

        public Dictionary<string, string> InputDictionary { get; set; }
    }
}
