/*
 * Exports the backup-preference window to MEF under a string contract as a Window, creating a new
 * instance for each import.
 */
namespace Dratefen.QUATEZO.Modules.Backup.Views
{
    using System.Windows;
    using System.ComponentModel.Composition;
    using System.Windows.Controls;


    using Dratefen.QUATEZO.Modules.Backup.ViewModels;
    using Dratefen.QUATEZO.Modules.Backup.Views;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Backup.Views.BackupPreferenceView", typeof(Window))]
    public partial class BackupPreferenceView : Window
    {
        /// <summary>
        /// MEF supplies the BackupPreferenceViewModel here; composition fails if that import cannot
        /// be satisfied.
        /// </summary>
        [ImportingConstructor]
        public BackupPreferenceView(BackupPreferenceViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
