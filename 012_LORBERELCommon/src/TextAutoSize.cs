namespace LORBEREL.Common
{
    public enum TextAutoSize
    {
        AutoSizeShapeToFitText = 0,
        AutoSizeTextToFitShape = 1, 
        AutoSizeNone = 2,
    }
}
