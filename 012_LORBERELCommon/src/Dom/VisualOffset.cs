using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class VisualOffset
    {
        /// <summary>
        /// The ratio of the axis position and the canvas height.
        /// </summary>
        public double Ratio { get; set; }

        /// <summary>
        /// Whether the axis position is default or user-defined.
        /// </summary>
        public bool IsCustom { get; set; }

        public double GetAbsoluteOffset(double canvasHeight) { return canvasHeight * Ratio; }
        public void SetRatio(double canvasHeight, double offset)
        {
            Ratio = offset / canvasHeight;
            IsCustom = true;
        }
        public void SetRatio(double canvasHeight, double topPosition, double referenceElementTopPosition)
        {
            double offset = referenceElementTopPosition - topPosition;
            SetRatio(canvasHeight, offset);
        }
    }
}
