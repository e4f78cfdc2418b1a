using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Dratefen.QUATEZO.Modules.Login.Support
{
    /// <summary>
    /// Attached property that lets a PasswordBox take part in data binding, since its Password is
    /// no dependency property. Bound (two-way by default) to a view model's string, it carries each
    /// change of the box to the view model and each value set on the view model to the box.
    /// </summary>
    public static class PasswordBoxHelper
    {
        #region public DependencyProperties
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached(
            "Password", typeof(string), typeof(PasswordBoxHelper),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PasswordPropertyChanged));
        #endregion DependencyProperties

        static PasswordBoxHelper()
        {
            // A class handler, so typing reaches the binding even when the view model's first
            // value equals the default and no change callback has run.
            EventManager.RegisterClassHandler(typeof(PasswordBox), PasswordBox.PasswordChangedEvent, new RoutedEventHandler(PasswordBoxPasswordChanged));
        }

        #region get/set dependency properties
        public static string GetPassword(DependencyObject obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }
        public static void SetPassword(DependencyObject obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }
        #endregion get/set dependency properties

        #region dependencyproperties change events
        private static void PasswordPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventargs)
        {
            var passwordBox = dependencyObject as PasswordBox;
            var password = (string)eventargs.NewValue ?? string.Empty;
            if (passwordBox != null && passwordBox.Password != password)
            {
                passwordBox.Password = password;
            }
        }

        /// <summary>
        /// Acts only on boxes whose Password here is bound, and only on a new text.
        /// </summary>
        private static void PasswordBoxPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            if (BindingOperations.IsDataBound(passwordBox, PasswordProperty) && GetPassword(passwordBox) != passwordBox.Password)
            {
                SetPassword(passwordBox, passwordBox.Password);
            }
        }
        #endregion dependencyproperties change events
    }
}
