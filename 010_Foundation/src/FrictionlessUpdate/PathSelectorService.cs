/*
 * Shows a save-file dialog restricted to .exe files with a preset name and returns the chosen
 * path, or null when the user cancels.
 */
using Microsoft.Win32;
using Foundation.Contracts.FrictionlessUpdate;

namespace Foundation.FrictionlessUpdate
{
    public class PathSelectorService : IPathSelectorService
    {
        public string SelectFilePath()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Executable Files|*.exe",
                Title = "Save TorsavanTimeline.exe",
                FileName = "TorsavanTimeline.exe"
            };

            // ShowDialog returns bool?, so only an explicit true counts; false and null both lead
            // to returning null.
            if (saveFileDialog.ShowDialog() == true)
            {
                return saveFileDialog.FileName;
            }

            return null;
        }

    }
}
