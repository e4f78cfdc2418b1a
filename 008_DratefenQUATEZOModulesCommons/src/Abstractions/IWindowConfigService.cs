using Dratefen.QUATEZO.Modules.Commons.Metadata;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// The window settings by name: those the configuration holds and those added at run time.
    /// </summary>
    public interface IWindowConfigService
    {
        /// <summary>
        /// A copy of the named window's settings, or null when none are known.
        /// </summary>
        WindowPropertyElement GetProperty(string compositionName);

        /// <summary>
        /// Adds the settings under the name, replacing any kept before.
        /// </summary>
        void AddProperty(string name, WindowPropertyElement element);
    }
}
