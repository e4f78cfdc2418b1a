/*
 * Shows the ticker view model in a WPF user control exported through MEF. Both parts are
 * non-shared, so each view gets its own view model and disposes it when the view itself is
 * disposed.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.Ticker.Views
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using Dratefen.QUATEZO.Modules.Legacy.Ticker.ViewModels;

    /// <summary>
    /// Ticker View to wrap the old pst view
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.Ticker", typeof(UserControl))]
    public partial class TickerView : UserControl, IDisposable
    {
        [ImportingConstructor]
        public TickerView(TickerViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }

        public void Dispose()
        {
            // The cast yields null once DataContext has been cleared, so a second Dispose does
            // nothing.
            TickerViewModel ticker = this.DataContext as TickerViewModel;
            if (ticker != null)
            {
                ticker.Dispose();
            }
            this.DataContext = null;
        }
    }
}
