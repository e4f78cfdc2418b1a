namespace Dratefen.QUATEZO.Modules.Login.Views
{
    using System.Windows.Controls;

    /// <summary>
    ///  Code behind for view AddUser
    /// </summary>
    public partial class AddUser : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddUser" />class
        /// </summary>
        public AddUser()
        {
            // Loads AddUser.xaml and assigns the named fields such as txtPin and btnAddUser.
            this.InitializeComponent();
        }
    }
}
