using System.ComponentModel.Composition;

namespace Dratefen.QUATEZO.Modules.Design.ViewModels
{
    /// <summary>
    /// The design module. Launcher creates it before the shell runs, which loads this assembly so
    /// that its images (pack://application:,,,/Design;component/Images/...) resolve.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Design.ViewModels.DesignStartupViewModel", typeof(object))]
    public class DesignStartupViewModel
    {
    }
}
