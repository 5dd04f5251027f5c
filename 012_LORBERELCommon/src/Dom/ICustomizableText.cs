namespace LORBEREL.Common.Dom
{
  // Common to Formattable texts: Title, Date, Duration
  // The description cannot be overrided and is then ignored here
  public interface ICustomizableText
  {
    Color ForegroundColor { set; }
    IFont Font { get; }
  }
}
