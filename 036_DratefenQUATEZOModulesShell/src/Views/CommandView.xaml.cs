#region

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Shell.ViewModels;
using Infragistics.Controls.Menus;
using Infragistics.Windows.Ribbon;

#endregion

namespace Dratefen.QUATEZO.Modules.Shell.Views {
    public partial class CommandView : UserControl {
        #region ToSort

        /// <summary>
        /// Code-behind for the ribbon view; it takes its controls, including btnWlp and btnOtp,
        /// from the XAML, whose tools bind to the shell's commands.
        /// </summary>
        public CommandView() {
            // Must run first so the named XAML elements exist before any code touches them.
            InitializeComponent();
        }

        /// <summary>
        /// A click on a tool in use runs the shell's ToolsInUseClickCommand, which activates that
        /// tool.
        /// </summary>
        private void ToolsInUse_ItemClicked(object sender, ItemClickedEventArgs e) {
            ShellViewModel viewModel = DataContext as ShellViewModel;
            if (viewModel != null) {
                viewModel.ToolsInUseClickCommand.Execute(e);
            }
        }

        #endregion
    }
}
