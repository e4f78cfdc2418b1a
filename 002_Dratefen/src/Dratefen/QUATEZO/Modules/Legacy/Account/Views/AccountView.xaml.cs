/*
 * Code-behind for the account view: MEF creates a new instance for each import under the module's
 * contract name and injects the accounts view model, which becomes the data context for the XAML
 * bindings.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Dratefen.QUATEZO.Modules.Legacy.Account.ViewModels;
using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Views
{
    /// <summary>
    /// Interaction logic for AccountView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Legacy.Account", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]    
    public partial class AccountView
    {

        [ImportingConstructor]
        public AccountView(AccountsViewModel viewModel)
        {
            InitializeComponent();
            // This is set after InitializeComponent, so the XAML elements already exist when the
            // bindings first evaluate.
            DataContext = viewModel;
        }
    }
}
