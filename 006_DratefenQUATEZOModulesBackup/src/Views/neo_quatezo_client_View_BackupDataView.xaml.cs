/*
 * MEF creates a new backup-data window for each import, found by string contract as a Window and
 * bound to its view model.
 */
namespace Dratefen.QUATEZO.Modules.Backup.Views
{
    using System.Windows;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using Dratefen.QUATEZO.Modules.Backup.ViewModels;
    using Dratefen.QUATEZO.Modules.Backup.Views;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Backup.Views.BackupDataView", typeof(Window))]
    public partial class BackupDataView : Window
    {
        [ImportingConstructor]
        public BackupDataView(BackupDataViewModel viewModel)
        {
            InitializeComponent();
            // XAML bindings that lack an explicit source resolve against this view model.
            this.DataContext = viewModel;
        }

    }
}
