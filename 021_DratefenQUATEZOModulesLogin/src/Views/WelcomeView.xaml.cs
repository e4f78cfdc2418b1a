/*
 * Shows the welcome window: MEF creates a new instance for each import and injects its view model
 * as the data context, and the user can drag the window with the left mouse button.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    /// <summary>
    /// Interaction logic for WelcomeView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Login.Views.WelcomeView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class WelcomeView : Window
    {
        [ImportingConstructor]
        public WelcomeView(WelcomeViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is held down, so presses of other buttons
            // are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
