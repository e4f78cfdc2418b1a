using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The application properties by name: get the ones stored under a name (null when none are),
    /// and save (insert or replace by Name).
    /// </summary>
    public interface IApplicationStorageService :
        IService<string, ApplicationProperties>,
        IService<ApplicationProperties, bool>
    {
    }
}
