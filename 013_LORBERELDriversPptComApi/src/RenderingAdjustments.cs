/*
 * Brings a PowerPoint shape's rotation and adjustment handles to fixed targets chosen by its
 * VisualShapeType. Each setter reads the current value, compares it with the target through
 * SafeEquals with 4 as the second argument, and writes only when they differ, so matching values
 * are left alone. SetAdjustments reads adjustment 1, and adjustment 2 when exactly two exist, then
 * picks targets per type. SetModernElapsedTimeAdjustment also uses the shape's width. The
 * Adjustments wrapper is disposed on every path after it is obtained, except when it is null.
 */
using NetOffice.PowerPointApi;
using LORBEREL.Common;
using LORBEREL.Common.Utility;
using Shape = NetOffice.PowerPointApi.Shape;

namespace LORBEREL.Drivers.PptComApi
{
    public static class RenderingAdjustments
    {
        /// <summary>
        /// The rotation is read once and passed down, so UpdateRotation compares against the value
        /// that held before this call.
        /// </summary>
        public static void UpdateShapeRotation(Shape shape, VisualShapeType shapeType)
        {
            var shapeRotation = shape.Rotation;

            switch (shapeType)
            {
                case VisualShapeType.DataBoxLabelsConnectorComplexLineRightToLeft:
                    UpdateRotation(shape, shapeRotation, (float) ShapeRotationValues.Rotation270Degrees);
                    break;

                case VisualShapeType.DataBoxLabelsConnectorComplexLineLeftToRight:
                    UpdateRotation(shape, shapeRotation, (float) ShapeRotationValues.Rotation90Degrees);
                    break;

                // Every type not listed here, including ones not named anywhere in this class, is
                // driven back to NoRotation.
                default:
                    UpdateRotation(shape, shapeRotation, (float) ShapeRotationValues.NoRotation);
                    break;
            }
        }

        /// <summary>
        /// Writes Rotation only when SafeEquals reports that the current value and the target
        /// differ.
        /// </summary>
        public static void UpdateRotation(Shape shape, float shapeRotation, float expectedRotation)
        {
            if (!shapeRotation.SafeEquals(expectedRotation, 4))
            {
                shape.Rotation = expectedRotation;
            }
        }

        public static void SetAdjustments(Shape shape, VisualShapeType shapeType)
        {
            var adjustments = shape.Adjustments;
            if (adjustments == null)
            {
                return;
            }

            // Shapes with no adjustment handles have nothing to set, so the wrapper is released
            // and the method returns.
            if (adjustments.Count <= 0)
            {
                adjustments?.Dispose();
                return;
            }

            try
            {
                float shapeAdjustment1 = adjustments[1];
                // -1 is what the comparison sees for adjustment 2 when the shape does not have
                // exactly two adjustments. Any second-adjustment target other than -1 therefore
                // causes a write to index 2.
                float shapeAdjustment2 = -1f;
                if (adjustments.Count == 2)
                {
                    shapeAdjustment2 = adjustments[2];
                }

                // Types not listed in this switch keep their adjustments unchanged. Only Can,
                // FlowchartOnlineStorage, ModernElapsedTime and the two
                // TriangleRightPointerTimeline types touch adjustment 2.
                switch (shapeType)
                {
                    //ADJUSTMENT1 = 1.0000 = 100.00%
                    case VisualShapeType.Oval:
                    case VisualShapeType.Cross:
                    case VisualShapeType.DataBoxLabelsConnectorStraightLine:
                    case VisualShapeType.DataBoxLabelsConnectorComplexLine:
                    case VisualShapeType.DataBoxLabelsConnectorEx62Line:
                    case VisualShapeType.DataBoxLabelsConnectorEx70Line:
                    case VisualShapeType.DataBoxLabelsConnectorEx79Line:
                    case VisualShapeType.DataBoxLabelsConnectorEx85Line:
                    case VisualShapeType.DataBoxRenderingEx10:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment1F);
                        break;

                    //ADJUSTMENT1 = 75.00% (0.75) 
                    case VisualShapeType.Entity6:
                    case VisualShapeType.Entity7:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment075F);
                        break;

                    case VisualShapeType.PointMaskAdjustPoint:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment03F);
                        break;

                    //ADJUSTMENT1 = 25.00% (0.25)
                    case VisualShapeType.PentagonPointAtLower:
                    case VisualShapeType.PointMaskClassic:
                    case VisualShapeType.PointMaskSimple:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment025F);
                        break;

                    case VisualShapeType.EraDivider:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment100F);
                        break;

                    //ADJUSTMENT1 = 37.5% = 0.375
                    case VisualShapeType.BandDivider:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment0375F);
                        break;

                    //ADJUSTMENT1 = 1.0000 = 100
                    case VisualShapeType.ModernElapsedTime:
                        SetModernElapsedTimeAdjustment(adjustments, shape, shapeAdjustment1, shapeAdjustment2);
                        break;

                    //ADJUSTMENT1 = 50.00% (0.5)
                    case VisualShapeType.NotchedRightArrow:
                    case VisualShapeType.TextBox:
                    case VisualShapeType.DataBoxCallout:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment05F);
                        break;

                    //ADJUSTMENT1 = 50.00% (0.5) && ADJUSTMENT2 = 50.00% (0.5)
                    case VisualShapeType.Can:
                    case VisualShapeType.FlowchartOnlineStorage:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment05F);
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment2, (float)ShapeAdjustmentsValues.Adjustment05F, 2);
                        break;

                    //ADJUSTMENT1 = 16.67% (0.1667)
                    case VisualShapeType.TriangleLeftTime0:
                    case VisualShapeType.TriangleLeftTime25:
                    case VisualShapeType.TriangleLeftTime50:
                    case VisualShapeType.TriangleLeftTime75:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment016667F);
                        break;

                    //ADJUSTMENT1 = 16.67% (0.1667) && ADJUSTMENT2 = 0.00
                    case VisualShapeType.TriangleRightPointerTimelineStart:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, (float)ShapeAdjustmentsValues.Adjustment016667F);
                        // Both starting values were read before either write, so setting
                        // adjustment 1 does not affect the value compared for adjustment 2.
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment2, 0f, 2);
                        break;

                    //ADJUSTMENT1 = 0.00 && ADJUSTMENT2 = 16.67% (0.1667)
                    case VisualShapeType.TriangleRightPointerTimelineEnd:
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment1, 0f);
                        SetShapeAdjustmentValue(adjustments, shapeAdjustment2, (float)ShapeAdjustmentsValues.Adjustment016667F, 2);
                        break;
                }
            }
            finally
            {
                // Runs even when an indexed write throws, so the wrapper is released and the
                // exception still propagates.
                adjustments?.Dispose();
            }
        }

        /// <summary>
        /// Adjustment 1 always targets 1. Adjustment 2 depends on width: below 20 it targets 0.3,
        /// from 20 up to below 30 it targets 0.25, and at 30 or more it is left as is. For example,
        /// a width of 25 fails the first test and passes the second, giving 0.25.
        /// </summary>
        private static void SetModernElapsedTimeAdjustment(
            NetOffice.PowerPointApi.Adjustments adjustments,
            NetOffice.PowerPointApi.Shape shape,
            float shapeAdjustment1,
            float shapeAdjustment2)
        {
            SetShapeAdjustmentValue(adjustments, shapeAdjustment1, 1f);

            if (shape.Width < 20)
            {
                SetShapeAdjustmentValue(adjustments, shapeAdjustment2, 0.3f, 2);
            }
            else if (shape.Width < 30)
            {
                SetShapeAdjustmentValue(adjustments, shapeAdjustment2, 0.25f, 2);
            }
        }

        /// <summary>
        /// Compares the value read earlier rather than reading the handle again. For example, a
        /// stored 0.5 with target 0.5 leads to no write, while -1 with target 0.5 writes 0.5 at the
        /// given index, which defaults to 1.
        /// </summary>
        private static void SetShapeAdjustmentValue(NetOffice.PowerPointApi.Adjustments adjustments, float shapesAdjustment, float adjustmentReferenceValue, int adjustmentIndex = 1)
        {
            if (!shapesAdjustment.SafeEquals(adjustmentReferenceValue, 4))
            {
                adjustments[adjustmentIndex] = adjustmentReferenceValue;
            }
        }
    }
}
