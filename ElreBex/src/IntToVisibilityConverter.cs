/*
 * Maps an integer bound value to an element's visibility, for one-way WPF bindings.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ElreBex
{
    /// <summary>
    /// A count above zero is Visible, anything else Collapsed.
    /// </summary>
    public class IntToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-int value, including null or a boxed long, is Collapsed, and so are zero and
            // negative counts.
            return value is int count && count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A two-way binding that writes back through this converter throws here.
            throw new NotSupportedException();
        }
    }
}
