/*
 * Maps a LoginWindowState value to a Visibility, so one view can show either its login panel or
 * its add-user panel; the binding's converter parameter names the panel an element belongs to. The
 * mapping only works one way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Dratefen.QUATEZO.Modules.Login.Enum;

namespace Dratefen.QUATEZO.Modules.Login.Converters
{
    public class LoginStateConverter : IValueConverter
    {
        /// <summary>
        /// Convert a value from LoginWindowState to Visibility.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is LoginWindowState)
            {
                string parameterValue = parameter.ToString();
                LoginWindowState state = (LoginWindowState)value;

                // The parameter must match exactly, so state AddUser with parameter "Login" gives
                // Collapsed, as does any state other than Login or AddUser.
                if (state == LoginWindowState.Login && parameterValue == "Login")
                {
                    return Visibility.Visible;
                }
                else if (state == LoginWindowState.AddUser && parameterValue == "Add User")
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }

            // Any value that is not a LoginWindowState is passed through unchanged.
            return value;
        }

        /// <summary>
        /// Unimplemented method.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
