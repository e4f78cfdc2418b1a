/*
 * A login view whose constructor builds its markup-defined content and which, once its panel
 * loads, moves keyboard focus to the PIN box.
 */
namespace Dratefen.QUATEZO.Modules.Login.Views {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// Login
    /// </summary>
    public partial class Login : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Login Constructor
        /// </summary>
        public Login() {
            // Creates the named elements, including txtPin, so it must run before any handler uses
            // them.
            this.InitializeComponent();
        }

        private void StackPanel_Loaded(object sender, RoutedEventArgs e) {
            // Running on Loaded means the box is in the visual tree and can take focus, so the
            // user can type the PIN without clicking first.
            Keyboard.Focus(this.txtPin);
        }
    }
}
