/*
 * Exports the about window to MEF under the module's contract name, creating a new instance per
 * import; the importing constructor loads the XAML, then binds the supplied view model as data
 * context, and two handlers let the user drag the window with the left button or close it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.About.ViewModels;

namespace Dratefen.QUATEZO.Modules.About.Views
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.About", typeof(Window))]
    public partial class AboutView : Window
    {
        public AboutView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() loads the XAML before the DataContext is set.
        /// </summary>
        [ImportingConstructor]
        public AboutView(AboutViewModel viewModel)
            : this()
        {
            this.ViewModel = viewModel;
            this.DataContext = viewModel;
        }

        private AboutViewModel ViewModel { get; set; }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be pressed, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void OnCloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
