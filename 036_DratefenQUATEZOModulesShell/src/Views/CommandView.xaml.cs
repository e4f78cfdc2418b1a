#region

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Infragistics.Windows.Ribbon;

#endregion

namespace Dratefen.QUATEZO.Modules.Shell.Views {
    public partial class CommandView : UserControl {
        #region ToSort

        /// <summary>
        /// Code-behind for the ribbon view; it has no logic of its own and takes its controls,
        /// including btnWlp and btnOtp, from the XAML.
        /// </summary>
        public CommandView() {
            // Must run first so the named XAML elements exist before any code touches them.
            InitializeComponent();
        }

        #endregion
    }
}
