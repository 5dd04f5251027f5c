/*
 * Three text sizing modes with aliases. Both WordWrapPlusAdjustWidthToFitText and
 * TextResizesInsideShape equal AutoSizeTextToFitShape, value one.
 */
namespace LORBEREL.Common
{
    public enum TextAutoSize
    {
        AutoSizeShapeToFitText = 0,
        AutoSizeTextToFitShape = 1, 
        AutoSizeNone = 2,
        WordWrapPlusAdjustSpacingToFitShape = AutoSizeShapeToFitText,
        WordWrapPlusAdjustWidthToFitText = AutoSizeTextToFitShape,
        WordWrapPlusAdjustShapeToFitText = AutoSizeNone,
        TextResizesInsideShape = AutoSizeTextToFitShape
    }
}
