namespace LORBEREL.Common.PasteFromClipboard
{
  /// <summary>
  /// Declares a contract for a copy paste data manager used to get a data representing an 
  /// instance or a data and services contract matching the instance. Support must be provided 
  /// for Clipboard
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public interface ICopyPasteDataManager<T>
  {
    /// <summary>
    /// Converts a clipboard data to an instance of type T
    /// </summary>
    /// <returns>T</returns>
    T ProcessData();
  }
}
