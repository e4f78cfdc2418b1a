/*
 * Converts between a nullable boolean source and a checked state, where the converter parameter
 * ("True" or "False") names the value the bound control stands for.
 */
using System;
using System.Windows.Data;

namespace Tellevex.Kali.Common.Converters
{
    [ValueConversion(typeof(bool?), typeof(bool))]
    public class BooleanRadioConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            bool paramterValue = Boolean.Parse(parameter.ToString());

            if (value == null)
                return false;

            // Not-XOR is equality: value true with parameter "False" gives false, so that control
            // is unchecked; a null source gives false for every parameter.
            return !((bool)value ^ paramterValue);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            bool paramterValue = Boolean.Parse(parameter.ToString());

            // Returns the parameter when the control reports true and its negation when it reports
            // false.
            return !((bool)value ^ paramterValue);
        }
    }
}
