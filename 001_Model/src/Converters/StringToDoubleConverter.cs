using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Model.Converters
{
    public class StringToDoubleConverter : Converter
    {
        private double? StringToDouble(object cellValue)
        {
            var stringValue = (string)cellValue;

            if (string.IsNullOrEmpty(stringValue))
                return null;

            Regex numValidator = new Regex(@"^(([+|-]{0,1}[0-9]+([.|,][0-9]{3})*)([.|,]{0,1}[0-9]+){0,1})");
            var numberFound = numValidator.Match(stringValue).Value;
            numberFound = ProcessDecimalAndThousandsSeparators(numberFound);

            if (double.TryParse(numberFound, NumberStyles.Float, CultureInfo.CurrentCulture, out double result))
                return result;

            // One separator before three digits is a thousands group ("1,234"); any other one is the decimal point.
            if (Regex.IsMatch(numberFound, @"[.,][0-9]{3}$") && double.TryParse(numberFound, out result))
                return result;

            if (double.TryParse(numberFound.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return result;

            return null;
        }

        private static string ProcessDecimalAndThousandsSeparators(string stringNumber)
        {
            var commaAppearances = stringNumber.Count(x => x == ',');
            var dotAppearances = stringNumber.Count(x => x == '.');
            var lastCommaIndex = stringNumber.LastIndexOf(',');
            var lastDotIndex = stringNumber.LastIndexOf('.');

            //case1: no separators -> Does nothing
            if (commaAppearances == 0 && dotAppearances == 0)
            {
                return stringNumber;
            }

            if (commaAppearances >= 1 && dotAppearances == 1 && lastDotIndex > lastCommaIndex)
            {
                //case2: thousands comma and decimal dot -> converts to C#'s double type (comma out, dot to .NET separator)
                stringNumber = stringNumber.Replace(",", string.Empty);
                var decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                stringNumber = stringNumber.Replace(".", decimalSeparator);
            }

            if (dotAppearances >= 1 && commaAppearances == 1 && lastCommaIndex > lastDotIndex)
            {
                //case3: thousands dot and decimal comma-> converts to C#'s double type (dot out, comma to .NET separator)
                stringNumber = stringNumber.Replace(".", string.Empty);
                var decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                stringNumber = stringNumber.Replace(",", decimalSeparator);
            }

            //case4: only thousands commas -> comma out (in C#'s double type, comma equals .)
            if (dotAppearances == 0 && commaAppearances > 1)
            {
                stringNumber = stringNumber.Replace(",", string.Empty);
            }
            //case5: only thousands dots -> dot out (in C#'s double type dot equals .)
            if (commaAppearances == 0 && dotAppearances > 1)
            {
                stringNumber = stringNumber.Replace(".", string.Empty);
            }

            //other uncontemplated cases: does nothing

            return stringNumber;
        }


        public override T Invoke<T>(object value)
        {
            double? result = StringToDouble(value);
            return result == null ? default : (T)Convert.ChangeType(result, Type.GetTypeCode(typeof(T)));
        }
    }
}
