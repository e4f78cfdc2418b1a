using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.ViewModels
{
    /// <summary>
    /// View model of the accounts tool (balances, positions, history); the native window is hosted
    /// through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AccountsViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string AccountsID = "8A141C57-4C84-4a30-9582-09B57439C9EA:ACCOUNTS";

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsViewModel"/> class.
        /// </summary>
        public AccountsViewModel()
            : base(AccountsID)
        {
        }
    }
}
