/*
 * Copies a file to a new, uniquely named file in the temp folder and returns that path, with the
 * read-only attribute cleared so the copy can be modified.
 */
using System.IO;

namespace Foundation
{
    public static class WorkingCopy
    {
        public static string Create(string currentFilePath)
        {
            // GetTempFileName already creates an empty file, so the copy below must overwrite it.
            var result = Path.GetTempFileName();

            File.Copy(currentFilePath, result, true);

            File.SetAttributes(result, File.GetAttributes(result) & ~FileAttributes.ReadOnly);

            return result;
        }
    }
}
