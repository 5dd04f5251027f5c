using System;
using System.Collections.Generic;

namespace Model.Converters
{
    /// <summary>
    /// Defines the <see cref="ExcelPercentageTransformation" />
    /// </summary>
    public class ExcelPercentageTransformation
    {
        /// <summary>
        /// The GetPercentageTransformationFunction
        /// </summary>
        /// <param name="values">The values<see cref="List{double?}"/></param>
        /// <returns>The <see cref="Func{double?, double?}"/></returns>
        public Func<double?, double?> GetPercentageTransformationFunction(List<double?> values)
        {
            return FilterInvalidValuesTransformation;
        }

        /// <summary>
        /// The FilterInvalidValuesTransformation
        /// </summary>
        /// <param name="value">The value<see cref="double?"/></param>
        /// <returns>The <see cref="double?"/></returns>
        private double? FilterInvalidValuesTransformation(double? value)
        {
            if (value == null) return null;
            if (!(value >= 0) ||
                !(value <= 100)) return null;
            return Math.Round((double)value);
        }
    }
}
