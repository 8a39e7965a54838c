/*
 * WPF binding converter that turns a byte count into one-way display text, scaled by powers of
 * 1024 to B, KB, MB or GB, with one decimal place and spaces between digit groups.
 */
using System;
using System.Windows.Data;

namespace Utils
{
    public class BytesSizeToStringNiceConverter : IValueConverter
    {
        public string NullValue { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null size shows NullValue, which stays null where it was never set.
            if (value == null)
                return NullValue;

            double size;

            // Any other type, such as short or decimal, falls through to 0 and shows "0.0 B".
            if (value is int)
                size = (int)value;
            else if (value is uint)
                size = (uint)value;
            else if (value is UInt64)
                size = (UInt64)value;
            else if (value is long)
                size = (long)value;
            else if (value is double)
                size = (double)value;
            else if (value is float)
                size = (float)value;
            else
                size = 0;

            var suffixes = new[] { "B", "KB", "MB", "GB" };
            int i = 0;
            // Stops at GB, so bigger sizes keep growing there: 1536 gives "1.5 KB", and 2·1024⁴
            // gives "2 048.0 GB". Negative sizes never divide.
            while (size >= 1024 && i + 1 < suffixes.Length)
            {
                size /= 1024;
                i++;
            }

            // A new NumberFormatInfo uses invariant settings, so the decimal point is "." and the
            // culture argument is ignored.
            var nfi = new System.Globalization.NumberFormatInfo { NumberGroupSeparator = " " };
            var num = string.Format(nfi, "{0:#,0.0}", size);

            return string.Format(nfi, "{0} {1}", num, suffixes[i]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings using this converter must be one-way.
            throw new NotSupportedException();
        }

        #endregion
    }
}
