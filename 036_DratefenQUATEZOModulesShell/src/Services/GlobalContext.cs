using System.ComponentModel.Composition;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Shell.Services
{
    /// <summary>
    /// The one Context every part imports: the shell's current symbol and layout seed.
    /// </summary>
    [Export(typeof(Context))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GlobalContext : Context
    {
    }
}
