using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Upgrade.ViewModels;

// ReSharper disable once CheckNamespace

namespace Dratefen.QUATEZO.Modules.Upgrade.Views
{
    /// <summary>
    /// Interaction logic for DownloadInfoView.xaml.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Upgrade.Views.DownloadInfoView", typeof (Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DownloadInfoView
    {
        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public DownloadInfoViewModel ViewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadInfoView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        [ImportingConstructor]
        public DownloadInfoView(DownloadInfoViewModel viewModel)
        {
            // InitializeComponent must run before the view model is attached, so the named radio
            // buttons and combo box exist when bindings resolve. NonShared creation means each
            // import builds a fresh window and view model.
            InitializeComponent();
            // ViewModel and DataContext refer to the same instance, so code using either sees the
            // same state.
            ViewModel = viewModel;
            DataContext = viewModel;
        }
    }
}
