/*
 * Defines the callback type for UI link results and the request type for UI link configuration
 * lookups.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Services;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public delegate void UILinkInvokeCompleted(string param);
    public class ConfigUILinkRequest : BaseUILinkRequest
    {
        public ConfigUILinkRequest(string keyName, Dictionary<string, string> dict) : base(keyName, dict) { }
        /// <summary>
        /// The key-only form leaves InputDictionary null, so consumers must check it before
        /// reading.
        /// </summary>
        public ConfigUILinkRequest(string keyName) : base(keyName, null) { }
    }
}
