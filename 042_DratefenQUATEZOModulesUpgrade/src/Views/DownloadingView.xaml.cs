using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Upgrade.Services;

// ReSharper disable once CheckNamespace

namespace Dratefen.QUATEZO.Modules.Upgrade.Views
{
    /// <summary>
    /// Interaction logic for DownloadingView.xaml.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadingView",typeof(Window))]
    public partial class DownloadingView
    {
        /// <summary>
        /// The _upgrade service
        /// </summary>
        private readonly IUpgradeService _upgradeService;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadingView" /> class.
        /// </summary>
        /// <param name="upgradeService">The upgrade service.</param>
        [ImportingConstructor]
        public DownloadingView(IUpgradeService upgradeService)
        {
            // The view subscribes in its constructor and never unsubscribes, so the service keeps
            // a reference to every window created for the lifetime of the service.
            InitializeComponent();
            _upgradeService = upgradeService;
            // Subscription happens before the window is shown; if the download completes before
            // ShowDialog runs, setting DialogResult can throw because the window is not yet modal.
            _upgradeService.DownloadCompletedEvent += DownloadCompletedEvent;
        }

        /// <summary>
        /// Downloads the completed event.
        /// </summary>
        private void DownloadCompletedEvent()
        {
            // Setting DialogResult on a modal window closes it and makes ShowDialog return true;
            // the explicit Close also ends the window if it was shown without ShowDialog.
            DialogResult = true;
            Close();
        }
    }
}
