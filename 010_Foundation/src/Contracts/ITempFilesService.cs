/*
 * Manages a temporary folder: create it, get its path, make file names by extension, and remove it
 * with its files.
 */
namespace Foundation.Contracts
{
    public interface ITempFilesService
    {
        void CreateTempFolder();

        string GetTempFolderPath();

        string GenTempFileNameWithExtension(string extension);

        void RemoveTempFolderAndFiles();
    }
}
