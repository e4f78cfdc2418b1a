using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Configuration;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;

namespace Dratefen.QUATEZO.Modules.Commons.Metadata
{
    /// <summary>
    /// The window settings of the "window" configuration section, by name, and those added at run
    /// time.
    /// </summary>
    [Export(typeof(IWindowConfigService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WindowConfigService : IWindowConfigService
    {
        private const string SectionName = "window";

        private readonly Dictionary<string, WindowPropertyElement> _properties = new Dictionary<string, WindowPropertyElement>();

        public WindowConfigService()
        {
            WindowInfoSection section = ConfigurationManager.GetSection(SectionName) as WindowInfoSection;
            if (section != null)
            {
                foreach (WindowPropertyElement element in section.WindowProperties)
                    _properties[element.Name] = element;
            }
        }

        public WindowPropertyElement GetProperty(string compositionName)
        {
            WindowPropertyElement element;
            lock (_properties)
            {
                if (compositionName == null || !_properties.TryGetValue(compositionName, out element))
                    return null;
            }
            return new WindowPropertyElement(element);
        }

        public void AddProperty(string name, WindowPropertyElement element)
        {
            lock (_properties)
            {
                _properties[name] = element;
            }
        }
    }
}
