/*
 * Shows the change-password dialog, exported to MEF under a string contract as a Window with a new
 * instance for each request.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.ChangePasswordWindow", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ChangePasswordWindow : Window
    {
        [ImportingConstructor]
        public ChangePasswordWindow(ChangePasswordViewModel viewModel)
        {
            InitializeComponent();
            // The injected view model is the binding source and is also kept in ViewModel so
            // callers can read it.
            DataContext = ViewModel = viewModel;
        }

        public ChangePasswordViewModel ViewModel { get; set; }
    }
}
