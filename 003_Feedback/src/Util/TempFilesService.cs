/*
 * Owns one uniquely named folder under the user's temp path for the files of a session.
 * CreateTempFolder must be called first. Each call picks a new 32-character hex GUID name, so
 * calling it again switches to a fresh folder and leaves the old one where it is. Later calls
 * build paths inside whichever folder was created last, and RemoveTempFolderAndFiles deletes that
 * folder recursively.
 */
using System;
using System.IO;

namespace Feedback.Util
{
    /// <summary>
    /// Service for managing temporary files and folders.
    /// </summary>
    public class TempFilesService : ITempFilesService
    {
        private string? _tempFolderName;

        /// <summary>
        /// Creates a temporary folder for storing files.
        /// </summary>
        public void CreateTempFolder()
        {
            this._tempFolderName = Path.Combine(Path.GetTempPath(),
                Guid.NewGuid().ToString("N"));

            if (!Directory.Exists(this._tempFolderName))
            {
                Directory.CreateDirectory(this._tempFolderName);
            }
        }

        /// <summary>
        /// Gets the path of the temporary folder.
        /// </summary>
        /// <returns>The path of the temporary folder.</returns>
        public string GetTempFolderPath()
        {
            // Precondition: CreateTempFolder has already run, because until then the field is
            // null.
            return this._tempFolderName!;
        }

        /// <summary>
        /// Generates a temporary file name with the specified extension.
        /// </summary>
        /// <param name="extension">The extension of the file.</param>
        /// <returns>The generated temporary file name.</returns>
        public string GenTempFileNameWithExtension(string extension)
        {
            // Recreates the folder if it was deleted in the meantime, so the directory of the
            // returned path exists.
            if (!Directory.Exists(this._tempFolderName))
            {
                Directory.CreateDirectory(this._tempFolderName!);
            }

            var filename = Guid.NewGuid().ToString("N");

            // ChangeExtension accepts the extension with or without a leading dot, so "png" and
            // ".png" both give <folder>\<guid>.png.
            return Path.ChangeExtension(Path.Combine(this._tempFolderName!, filename),
                extension);
        }

        /// <summary>
        /// Removes the temporary folder and all files within it.
        /// </summary>
        public void RemoveTempFolderAndFiles()
        {
            // Failures such as files still being locked are swallowed, so cleanup never throws.
            try
            {
                if (!string.IsNullOrEmpty(this._tempFolderName) && Directory.Exists(this._tempFolderName))
                {
                    Directory.Delete(this._tempFolderName, true);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
