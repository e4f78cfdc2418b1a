/*
 * Carries a preference name, key and value. The empty constructor leaves all three null, so they
 * must be set through the properties.
 */
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class PreferenceRequest
    {
        public PreferenceRequest()
        {
        }

        public PreferenceRequest(string preferenceName, string key, string value)
        {
            this.PreferenceName = preferenceName;
            this.Key = key;
            this.Value = value;
        }

        public string PreferenceName { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
