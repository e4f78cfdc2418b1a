/*
 * Shows the login window. The injected view model gets a reference to this window, serves as the
 * binding source, and is deactivated when the window starts closing. A left-button drag moves the
 * window, and each render-size change rebinds the data context and recentres the window in the
 * desktop work area.
 */
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.LoginView", typeof (Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class LoginView
    {
        [ImportingConstructor]
        public LoginView(LoginViewModel viewModel)
        {
            InitializeComponent();
            this.ViewModel = viewModel;
            // The view model receives the window itself, not just bindings.
            this.ViewModel.ParentWnd = this;
            this.DataContext = this.ViewModel;
            this.Closing += this.LoginWindow_Closing;
        }

        private LoginViewModel ViewModel { get; set; }

        private void LoginWindow_Closing(object sender, CancelEventArgs e)
        {
            // Unhooking first makes Deactivate run at most once, even if Closing is raised again
            // after a cancelled close.
            this.Closing -= this.LoginWindow_Closing;
            if (this.ViewModel != null)
            {
                this.ViewModel.Deactivate();
            }
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // Clearing the context before setting it again makes bindings re-evaluate, because
            // assigning the same object again would not refresh them.
            this.DataContext = null;
            this.DataContext = ViewModel;
            // For example, a work area 1920 wide and a window 400 wide give Left = 760.
            base.Left = (SystemParameters.WorkArea.Width - this.Width) / 2;
            base.Top = (SystemParameters.WorkArea.Height - this.Height) / 2;
        }
    }
}
