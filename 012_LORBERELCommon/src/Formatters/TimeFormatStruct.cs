/*
 * Holds a formatted time string, the format string it came from, and a flag for trimming it on the
 * time scale.
 */
namespace LORBEREL.Common.Formatters
{
    public class TimeFormatStruct
    {
        private readonly string _formattedValue;

        public string FormatString { get; }

        public string FormattedValue => _formattedValue;

        /// <summary>
        /// Replace drops every ":00", so "3:00 PM" shows as "3 PM".
        /// </summary>
        public string FormattedValueTimeScale => Trimm00Minutes ? _formattedValue.Replace(":00", "") : _formattedValue;

        public bool Trimm00Minutes { get; }

        public TimeFormatStruct(string formattedValue, string formatString, bool trimm00Minutes)
        {
            _formattedValue = formattedValue;
            FormatString = formatString;
            Trimm00Minutes = trimm00Minutes;
        }
    }
}
