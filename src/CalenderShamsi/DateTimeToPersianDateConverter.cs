/*
 * Converts between DateTime and PersianDate for WPF bindings in both directions; null passes
 * through unchanged, and any other value is unboxed or cast directly, so a value of the wrong type
 * throws InvalidCastException.
 */
using System;
using System.Windows.Data;

namespace WpfApp1.CalenderShamsi
{
    [ValueConversion(typeof(DateTime), typeof(PersianDate))]
    public class DateTimeToPersianDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            return new PersianDate((DateTime)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            return ((PersianDate)value).ToDateTime();
        }
    }
}
