/*
 * Downloads a campaign image to a temporary .png file and checks that it loads as an image. Read
 * returns the local path with true only when both the download and the load succeed. Any failure
 * is logged and gives an empty path with false.
 */
using Monitor.Framework.Contracts;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using log4net;

namespace Monitor.Notifications
{
    internal class NotificationContentReader : INotificationContentReader
    {
        public static ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public (string localImageFilePath, bool isSucceeded) Read(Uri uri)
        {
            try
            {
                // GetTempFileName creates an empty file, which is deleted before the extension is
                // switched to png. The download therefore goes to a fresh path ending in .png.
                var fileLocalPath = Path.GetTempFileName();
                File.Delete(fileLocalPath);
                fileLocalPath = Path.ChangeExtension(fileLocalPath, "png");
                using (var webClient = new WebClient())
                {
                    Logger.Info($"Downloading image for ui definition...");
                    webClient.DownloadFile(uri, fileLocalPath);
                    return IsValidImage(fileLocalPath);
                }
            }
            catch (Exception )
            {
                Logger.Info($"Failed to download image.");
                return (string.Empty, false);
            }
        }

        private (string localPath, bool isValid) IsValidImage(string localPath)
        {
            try
            {
                // Disposing the loaded image at once releases the file, which System.Drawing keeps
                // open while an Image made by FromFile is alive.
                using (Image.FromFile(localPath))
                {
                    //do nothing we just check if image was loaded successfully
                }
            }
            catch (Exception)
            {
                Logger.Info($"Invalid image format.");
                return (string.Empty, false);
            }

            return (localPath, true);
        }
    }
}
