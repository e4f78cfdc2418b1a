using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Shell.ViewModels;
using Tellevex.Kali.Common.Util;

namespace Dratefen.QUATEZO.Modules.Shell
{
    /// <summary>
    /// The Application that Launcher runs under the setting ShellContract. On start it shows the
    /// shell as the main window, and once the shell is loaded runs its setup: the start-up
    /// sequence with the login, then the layouts. The shell ends the application itself
    /// (ShellViewModel.ShellClose), so closing the last window does not; the login dialogs may be
    /// the only windows open.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Shell.ShellApplication", typeof(object))]
    public class ShellApplication : Application
    {
        public ShellApplication()
        {
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            IShell shell = ClassFactory.CreateInstance<IShell>();
            Window shellWindow = (Window)shell;
            // Dialogs take the main window as their owner.
            MainWindow = shellWindow;

            ShellViewModel viewModel = (ShellViewModel)shellWindow.DataContext;
            shellWindow.Loaded += (sender, args) => viewModel.ShellLoadedCommand.Execute(null);
            shell.DisplayShell();
        }
    }
}
