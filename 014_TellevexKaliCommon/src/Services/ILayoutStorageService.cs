using System.Collections.Generic;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;

namespace Tellevex.Kali.Common.Services
{
    /// <summary>
    /// The layouts by name: list the names, delete, rename (old name to new), get a copy, save.
    /// </summary>
    public interface ILayoutStorageService :
        IService<IList<string>, bool>,
        IService<string, bool>,
        IService<KeyValuePair<string, string>, bool>,
        IService<string, LayoutProperties>,
        IService<LayoutProperties, bool>
    {
    }
}
