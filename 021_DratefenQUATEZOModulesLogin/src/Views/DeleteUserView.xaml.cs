/*
 * Exports the delete-user view to MEF under a string contract as a Window, with a new instance for
 * each request.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    /// <summary>
    /// Interaction logic for DeleteUserView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Login.Views.DeleteUserView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeleteUserView
    {
        [ImportingConstructor]
        public DeleteUserView(DeleteUserViewModel viewModel)
        {
            InitializeComponent();
            // The injected view model is the binding source only and is not stored elsewhere on
            // the view.
            DataContext = viewModel;
        }
    }
}
