namespace Tellevex.Kali.Common.Services {
    using System.Collections.Generic;

    using Tellevex.Kali.Common.Abstractions;

    /// <summary>
    /// Fetches the application settings from the configuration endpoint.
    /// </summary>
    public interface IConfigurationService : IService<object, Dictionary<string, ConfigurationDictionary>> {
    }
}
