/*
 * A WPF user control exported through MEF under a named contract; each import builds a new
 * instance whose data context is the injected view model.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.Views
{
    using Dratefen.QUATEZO.Modules.QuickBalances.ViewModels;
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;

    [Export("Dratefen.QUATEZO.Modules.QuickBalances", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QuickBalanceView : UserControl, IDisposable
    {
        [ImportingConstructor]
        public QuickBalanceView(QuickBalanceViewModel viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }

        public void Dispose()
        {
            // The cast yields null once DataContext is cleared or holds another type, so a
            // repeated Dispose does not dispose the view model twice.
            var viewModel = this.DataContext as QuickBalanceViewModel;

            if (viewModel != null)
            {
                viewModel.Dispose();
            }

            // Clearing DataContext leaves the control's bindings with no source object.
            this.DataContext = null;
        }
    }
}
