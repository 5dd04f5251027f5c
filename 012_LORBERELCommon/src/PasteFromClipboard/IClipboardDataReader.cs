namespace LORBEREL.Common.PasteFromClipboard
{
  /// <summary>
  /// Abstraction of the ClipboardDataReader in order to make mocking easier
  /// </summary>
  public interface IClipboardDataReader
  {
    /// <summary>
    /// Returns the string data stored in the clipboard.
    /// If unsupported data is stored in clipboard, the method 
    /// will return null instead;
    /// </summary>
    /// <returns></returns>
    string GetStringData();
  }
}
