/*
 * Shows the create-password dialog, exported to MEF under a string contract as a Window, with a
 * new instance created for each request.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.CreatePasswordWindow", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreatePasswordWindow : Window
    {
        [ImportingConstructor]
        public CreatePasswordWindow(CreatePasswordViewModel viewModel)
        {
            InitializeComponent();
            // The injected view model becomes the binding source and is also stored in ViewModel
            // for callers to use.
            DataContext = ViewModel = viewModel;
        }

        public CreatePasswordViewModel ViewModel { get; set; }
    }
}
