using System;
using System.Windows;

namespace Dratefen.QUATEZO.Modules.Login.Support
{
    /// <summary>
    /// Attached property that hands a view model's DialogResult to the window holding the element.
    /// Bound to the view model's DialogResult, each true or false set there closes the window with
    /// that result: a modal window through Window.DialogResult, which ShowDialog then returns, any
    /// other window through Close.
    /// </summary>
    public static class DialogResultHelper
    {
        #region public DependencyProperties
        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
            "DialogResult", typeof(bool?), typeof(DialogResultHelper), new PropertyMetadata(null, DialogResultPropertyChanged));
        #endregion DependencyProperties

        #region get/set dependency properties
        public static bool? GetDialogResult(DependencyObject obj)
        {
            return (bool?)obj.GetValue(DialogResultProperty);
        }
        public static void SetDialogResult(DependencyObject obj, bool? value)
        {
            obj.SetValue(DialogResultProperty, value);
        }
        #endregion get/set dependency properties

        #region dependencyproperties change events
        /// <summary>
        /// Null, the view model's value while the dialog is open, leaves the window as it is.
        /// </summary>
        private static void DialogResultPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventargs)
        {
            var window = dependencyObject as Window ?? Window.GetWindow(dependencyObject);
            var result = (bool?)eventargs.NewValue;
            if (window != null && result.HasValue)
            {
                try
                {
                    window.DialogResult = result;
                }
                catch (InvalidOperationException)
                {
                    // Only a window shown with ShowDialog takes a DialogResult.
                    window.Close();
                }
            }
        }
        #endregion dependencyproperties change events
    }
}
