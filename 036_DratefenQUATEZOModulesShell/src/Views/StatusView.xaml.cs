using System.Windows;
using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Shell.Views
{
    /// <summary>
    /// Interaction logic for StatusView.xaml
    /// </summary>
    public partial class StatusView : UserControl
    {
        /// <summary>
        /// Hosts StatusPanel, which ShellView fills with the alert, ticker and quick balance
        /// controls.
        /// </summary>
        public StatusView()
        {
            InitializeComponent();
        }
    }
}
