/*
 * Resolves the custom and engineering template folders under the user's Personal special folder
 * and manages extracted template folders there. Each time a custom template's folder is requested,
 * it is extracted again from its .zip archive, and DeleteUnZippedFolder removes it; engineering
 * templates are returned as plain paths.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace LORBEREL.Common.Utility
{
    public class TemplatesUtils
    {

         /// <summary>
         /// Creates the folder on first use; Directory.CreateDirectory also creates any missing
         /// parent folders.
         /// </summary>
         public string GetCustomTemplatesFolderPath()
        {
            var templatesFolder = GetCustomTemplatesLocation();

            if (!Directory.Exists(templatesFolder))
            {
                Directory.CreateDirectory(templatesFolder);
            }

            return templatesFolder;
        }

        public string GetEngineeringTemplatesFolderPath()
        {
            var templatesFolder = GetEngineeringTemplatesLocation();

            if (!Directory.Exists(templatesFolder))
            {
                Directory.CreateDirectory(templatesFolder);
            }

            return templatesFolder;
        }

        public string GetCustomTemplatesRegistryFilePath()
        {
            // Builds the registry path only; unlike the folder getters, it does not create the
            // folder.
            return Path.Combine(GetCustomTemplatesLocation(), "CustomTemplatesRegistry.json");
        }

        public string GetEngineeringTemplatesRegistryFilePath()
        {
            return Path.Combine(GetEngineeringTemplatesLocation(), "Engineering.json");
        }

        private string GetCustomTemplatesLocation()
        {
            var templatesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(templatesPath, "Torsavan Timeline", "Templates", "Custom Templates");
        }

        private string GetEngineeringTemplatesLocation()
        {
            var templatesPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(templatesPath, "TorsavanTimeline", "Templates", "Engineering Templates");
        }

        public string GetTemplateFolderPath(bool isCustomTemplate, string archiveName)
        {
            string templatesFolder;
            if (isCustomTemplate)
            {
                templatesFolder = GetCustomTemplatesLocation();
            }
            else
            {
                templatesFolder = GetEngineeringTemplatesLocation();
            }

            // archiveName is used as the folder name and, with .zip appended, as the archive name,
            // both directly inside the templates folder.
            var folderPath = Path.Combine(templatesFolder, archiveName);
            if (isCustomTemplate)
            {
                // Delete folder if it exists and re-extract
                if (Directory.Exists(folderPath))
                {
                    // Deleting first makes every request a fresh extraction: ExtractToDirectory
                    // throws an IOException when a file it would write already exists.
                    Directory.Delete(folderPath, true);
                }

                ZipFile.ExtractToDirectory(folderPath + ".zip", folderPath);
            }

            return folderPath;
        }

        public void DeleteUnZippedFolder(bool isCustomTemplate, string archiveName)
        {
            string templatesFolder;
            if (isCustomTemplate)
            {
                templatesFolder = GetCustomTemplatesLocation();
            }
            else
            {
                templatesFolder = GetEngineeringTemplatesLocation();
            }
            // Removes only the extracted folder, recursively, and does nothing when it is missing;
            // the .zip archive stays in place.
            var folderPath = Path.Combine(templatesFolder, archiveName);
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }
        }
    }
}
