namespace Dratefen.QUATEZO.Modules.SendLogFiles.Views
{
    using System;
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

            // The view model closes the dialog by setting its DialogResult; the upload reports
            // back on the engine's thread.
            viewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "DialogResult")
                    Dispatcher.BeginInvoke((Action)(() => DialogResult = viewModel.DialogResult));
            };
        }

        /// <summary>
        /// Gets the view model
        /// </summary>
        public SendLogFilesViewModel ViewModel { get; private set; }
    }
}
