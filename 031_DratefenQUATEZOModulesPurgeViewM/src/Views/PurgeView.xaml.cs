using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Purge.ViewModels;

namespace Dratefen.QUATEZO.Modules.Purge.Views
{
    /// <summary>
    /// Interaction logic for PurgeView.xaml: the dialog that purges history or closed accounts.
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Purge", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PurgeView : Window
    {
        [ImportingConstructor]
        public PurgeView(PurgeViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public PurgeViewModel ViewModel { get; private set; }

        /// <summary>
        /// Hands each change of the account selection to the view model.
        /// </summary>
        private void OnAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModel.SelectionChangedCommand.Execute(e);
        }
    }
}
