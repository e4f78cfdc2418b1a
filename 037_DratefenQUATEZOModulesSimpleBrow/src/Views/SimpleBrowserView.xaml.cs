namespace Dratefen.QUATEZO.Modules.SimpleBrowser.Views
{
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using Dratefen.QUATEZO.Modules.SimpleBrowser.ViewModels;

    /// <summary>
    /// Interaction logic for SimpleBrowserView.xaml: shows the page its view model's context names.
    /// The research links and the other web links that the login loads open here.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.SimpleBrowser", typeof(UserControl))]
    [Export("Dratefen.QUATEZO.Modules.ResearchBrowser", typeof(UserControl))]
    [Export("Dratefen.QUATEZO.Modules.ComplexBrowser", typeof(UserControl))]
    public partial class SimpleBrowserView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleBrowserView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        [ImportingConstructor]
        public SimpleBrowserView(SimpleBrowserViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
