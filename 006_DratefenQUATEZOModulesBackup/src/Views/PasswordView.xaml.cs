namespace Dratefen.QUATEZO.Modules.Backup.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using Dratefen.QUATEZO.Modules.Backup.ViewModels;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Backup.Views.PasswordView", typeof(Window))]
    public partial class PasswordView : Window
    {
        /// <summary>
        /// Importing constructor: composition supplies the view model, which checks the password
        /// against the archived database and reads its path from the context it is shown with.
        /// </summary>
        [ImportingConstructor]
        public PasswordView(PasswordViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
