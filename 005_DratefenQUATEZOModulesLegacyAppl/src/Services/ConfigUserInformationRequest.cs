/*
 * Request object carrying one configuration key name, stored by the only constructor without
 * checks and settable afterwards.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public class ConfigUserInformationRequest
    {
        public ConfigUserInformationRequest(string keyName)
        {
            this.KeyName = keyName;
        }

        public string KeyName { get; set; }
    }
}
