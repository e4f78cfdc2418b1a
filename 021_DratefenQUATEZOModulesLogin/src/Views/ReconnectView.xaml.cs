/*
 * Shows the reconnect window, exported to MEF as a Window with a new instance for each request.
 * Its data context is the injected view model, and pressing the left mouse button drags the
 * window.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.ReconnectView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ReconnectView
    {
        [ImportingConstructor]
        public ReconnectView(ReconnectViewModel reconnectVM)
        {
            InitializeComponent();
            DataContext = reconnectVM;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
    }
}
