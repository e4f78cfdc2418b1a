/*
 * Exports the user agreement view to MEF under a string contract as a Window, with a new instance
 * for each request and the injected view model as its data context.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Login.Support;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.UserAgreementView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class UserAgreementView
    {
        [ImportingConstructor]
        public UserAgreementView(UserAgreementViewModel viewModel)  
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
