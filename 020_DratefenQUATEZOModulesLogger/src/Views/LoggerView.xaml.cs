using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Logger.ViewModels;

namespace Dratefen.QUATEZO.Modules.Logger.Views
{
    /// <summary>
    /// The trace dialog the shell opens with Ctrl+Alt+Shift+T. A new window per request, since a
    /// closed window cannot be shown again.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Logger.View", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LoggerView : Window
    {
        [ImportingConstructor]
        public LoggerView(LoggerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public LoggerViewModel ViewModel { get; set; }
    }
}
