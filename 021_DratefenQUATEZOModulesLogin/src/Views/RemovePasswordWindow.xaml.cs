/*
 * Shows the remove-password dialog, exported to MEF under a string contract as a Window with a new
 * instance for each request.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.RemovePasswordWindow", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class RemovePasswordWindow
    {
        public RemovePasswordViewModel ViewModel;

        [ImportingConstructor]
        public RemovePasswordWindow(RemovePasswordViewModel viewModel)
        {
            InitializeComponent();
            // The view model is both the binding source and kept in the public ViewModel field.
            DataContext = this.ViewModel = viewModel; 
        }
    }
}
