using System.ComponentModel.Composition;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.About.ViewModels
{
    /// <summary>
    /// The About window's view model. The window shows fixed content and binds nothing yet; MEF
    /// hands a new one to each window.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AboutViewModel : ObservableObject
    {
    }
}
