namespace Dratefen.QUATEZO.Modules.SendLogFiles.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;

    using ViewModels;

    /// <summary>
    /// Interaction logic for SendLogFilesView.xaml: the dialog that sends the chosen log files.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.SendLogFiles", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SendLogFilesView : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendLogFilesView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model the dialog binds</param>
        [ImportingConstructor]
        public SendLogFilesView(SendLogFilesViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        /// <summary>
        /// Gets the view model
        /// </summary>
        public SendLogFilesViewModel ViewModel { get; private set; }
    }
}
