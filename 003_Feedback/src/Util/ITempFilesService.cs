namespace Feedback.Util
{
    /// <summary>
    /// Creates and locates temporary files.
    /// </summary>
    public interface ITempFilesService
    {
        void CreateTempFolder();

        string GetTempFolderPath();

        /// <summary>
        /// The extension's format, with or without a leading dot, is not set here.
        /// </summary>
        string GenTempFileNameWithExtension(string extension);
    }
}
