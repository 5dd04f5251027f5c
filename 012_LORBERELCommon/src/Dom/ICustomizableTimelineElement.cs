namespace LORBEREL.Common.Dom
{
    /// <summary>Marks a timeline element whose look the user can customize (base of the ICustomizable*, IHidable*, IPositionable* and IFormattable* views).</summary>
    public interface ICustomizableTimelineElement
    {
    }
}
