using LORBEREL.Common.Dom.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class TimebandScales
    {
        public TimebandScales()
        {
            TopScaleLayer = new ScaleLayer();
            MiddleScaleLayer = new ScaleLayer();
            BottomScaleLayer = new ScaleLayer();
        }
        public ScaleLayer TopScaleLayer{ get; set; }
        public ScaleLayer MiddleScaleLayer{ get; set; }
        public ScaleLayer BottomScaleLayer{ get; set; } 
    }

    public static class BrabetroDateFormatQueries
    {
        /// <summary>
        /// Finds the common format for the given sequence. If there is no single common format,
        /// the common format of the fallback sequence is used; if that has none either,
        /// the format of the first element of the main sequence is returned
        /// </summary>
        public static BrabetroDateFormat GetCommonValue(this IEnumerable<BrabetroDateFormat> mainSequence, IEnumerable<BrabetroDateFormat> fallbackSequence)
        {
            var mainValues = mainSequence.Distinct();
            if (mainValues.Count() == 1) { return mainValues.First().Clone(); }
            var fallbackValues = fallbackSequence.Distinct();
            if (fallbackValues.Count() == 1) { return fallbackValues.First().Clone(); }
            return mainValues.First().Clone();
        }
    }

}
