/*
 * Chooses the brush for a streaming value by comparing it with a previous value. The result is
 * green when the value rose and red when it fell. It is white when the value is unchanged, not
 * streaming or not comparable. values[0] is expected to be a QBTField and values[1] the earlier
 * value.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Dratefen.QUATEZO.Modules.QuickBalances.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.QuickBalances.Converters
{
    public class StreamingToColorConverter : IMultiValueConverter
    {
        #region Methods
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // New brushes are built on each call, and white stays the result unless a strict rise
            // or fall is found.
            Brush lResultColor = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            Brush lIncreaseColor = new SolidColorBrush(Color.FromArgb(255, 91, 192, 0));
            Brush lDecreaseColor = new SolidColorBrush(Color.FromArgb(255, 241, 17, 17));

            QBTField lField = null;

            if (values != null && values.Length >= 2 && values[0] is QBTField)
            {
                lField = values[0] as QBTField;
                if (lField != null && lField.IsStreaming)
                {
                    double lNewValue;
                    // A failed parse leaves 0, so an unparseable value compares as zero. Commas
                    // are removed so 1,234.50 reads as 1234.5.
                    double.TryParse((lField.FieldValue ?? string.Empty).Replace(",", ""), out lNewValue);                    

                    double lOldValue;
                    double.TryParse(values[1].ToString(), out lOldValue);

                    // For a new value of 1234.5 against an old one of 1200, the difference is
                    // 34.5, giving green. Equal values give 0 and keep white.
                    double lCompare = lNewValue - lOldValue;
                    if (lCompare > 0)
                    {
                        lResultColor = lIncreaseColor;
                    }
                    else if (lCompare < 0)
                    {
                        lResultColor = lDecreaseColor;
                    }
                }
            }
            return lResultColor;
        }

        // No need to implement converting back on a one-way binding 
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
