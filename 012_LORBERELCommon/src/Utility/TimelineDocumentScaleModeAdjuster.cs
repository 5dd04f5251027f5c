using LORBEREL.Common.Dom;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.Utility
{
    /// <summary>
    /// Used to set the document shape style (multiple- or single-tier)
    /// for changing its single-tier mode
    /// </summary>
    public class TimelineDocumentScaleModeAdjuster
    {
        /// <summary>
        /// When switching from one calendar scale mode to another, adjust the shape styes to match
        /// </summary>
        /// <param name="document">The document to adjust</param>
        /// <param name="oldScaleModeWasMultipleScale">Whether the previous scale mode was multiple-scale</param>
        /// <param name="newScaleModeIsMultipleScale">Whether the new scale mode is multiple-scale</param>
        public bool Adjust(TimelineDocument document, bool oldScaleModeWasMultipleScale, bool newScaleModeIsMultipleScale)
        {
            var canApplyScaleSingleTierModeChange = !oldScaleModeWasMultipleScale & newScaleModeIsMultipleScale;
            var canApplyScaleMultipleTierModeChange = oldScaleModeWasMultipleScale && !newScaleModeIsMultipleScale;
            if (canApplyScaleSingleTierModeChange)
            {
                document.Style.TimebandStyle.SingleScaleShapeStyle.Shape = document.GetPrimaryScaleStyle().Shape;
                document.Style.TimebandStyle.SingleScaleShapeStyle.Height = document.GetPrimaryShapeStyle().Height;
                document.Style.TimebandStyle.TopTierScaleStyle.Shape = TimebandShapes.RectangleTimeband;
                document.Style.TimebandStyle.MiddleTierScaleStyle.Shape = TimebandShapes.RectangleTimeband;
                document.Style.TimebandStyle.BottomTierScaleStyle.Shape = TimebandShapes.RectangleTimeband;
                document.Style.TimebandStyle.TopTierShapeStyle.Height = 14.4f;
                document.Style.TimebandStyle.MiddleTierShapeStyle.Height = 14.4f;
                document.Style.TimebandStyle.BottomTierShapeStyle.Height = 14.4f;
                document.ScaleV2.AutoScaleType = false;
                return true;
            }
            if (canApplyScaleMultipleTierModeChange)
            {
                var shape = document.Style.TimebandStyle.SingleScaleShapeStyle.Shape;
                double height = document.Style.TimebandStyle.SingleScaleShapeStyle.Height;
                document.Style.TimebandStyle.TopTierScaleStyle.Shape = shape;
                document.Style.TimebandStyle.MiddleTierScaleStyle.Shape = shape;
                document.Style.TimebandStyle.BottomTierScaleStyle.Shape = shape;
                document.Style.TimebandStyle.TopTierShapeStyle.Height = height;
                document.Style.TimebandStyle.MiddleTierShapeStyle.Height = height;
                document.Style.TimebandStyle.BottomTierShapeStyle.Height = height;
                return true;
            }
            return false;
        }
    }
}
