/*
 * Defines the callback type for dynamic link results and the request type for dynamic UI link
 * configuration lookups.
 */
using System.Collections.Generic;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Services;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public delegate void DynamicLinkInvokeCompleted(string param);

    public class ConfigDynamicUILinkRequest : BaseUILinkRequest
    {
        public ConfigDynamicUILinkRequest(string keyName, Dictionary<string, string> dict) : base(keyName, dict) { }
        /// <summary>
        /// The key-only form passes a null dictionary, so readers must allow for no inputs.
        /// </summary>
        public ConfigDynamicUILinkRequest(string keyName) : base(keyName, null) { }
    }
}
