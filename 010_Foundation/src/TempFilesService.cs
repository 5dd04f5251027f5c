/*
 * Manages one scratch folder per instance under the system temp path. CreateTempFolder picks and
 * creates a randomly named folder, GenTempFileNameWithExtension returns unique file paths inside
 * it, and RemoveTempFolderAndFiles deletes it with its contents. CreateTempFolder must be called
 * first, because the other methods use the stored path.
 */
using System;
using System.IO;
using System.Reflection;
using Foundation.Contracts;
using log4net;

namespace Foundation
{
	public class TempFilesService : ITempFilesService
	{
		private string _tempFolderName;
		static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		public void CreateTempFolder()
		{
			// Each call replaces the stored path with a new folder, leaving any earlier folder on
			// disk.
			_tempFolderName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			if (!Directory.Exists(_tempFolderName))
			{
				Directory.CreateDirectory(_tempFolderName);
			}
		}

		public string GetTempFolderPath()
		{
			return _tempFolderName;
		}

		/// <summary>
		/// Only a path is produced; no file is created. For example, the extension png gives
		/// &lt;folder&gt;\&lt;32 hex digits&gt;.png.
		/// </summary>
		public string GenTempFileNameWithExtension(string extension)
		{
			// Recreates the folder if it is missing, for example after RemoveTempFolderAndFiles.
			if (!Directory.Exists(_tempFolderName))
			{
				Directory.CreateDirectory(_tempFolderName);
			}

			var tempName = Guid.NewGuid().ToString("N");

			return Path.ChangeExtension(Path.Combine(_tempFolderName, tempName), extension);
		}

		public void RemoveTempFolderAndFiles()
		{
			// Failures such as locked files are logged and swallowed, so cleanup does not
			// interrupt the caller.
			try
			{
				Directory.Delete(_tempFolderName, true);
			}
			catch (Exception ex)
			{
				Logger.Error("Error occurred while deleting temp folder: " + _tempFolderName + " Error :" + ex);
			}
		}
	}
}
