namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.Views
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using Dratefen.QUATEZO.Modules.Legacy.WatchList.ViewModels;

    /// <summary> 
    /// Interaction logic for WatchListView.xaml
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.WatchList", typeof(UserControl))]
    public partial class WatchListView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WatchListView"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        [ImportingConstructor]
        public WatchListView(WatchListViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
