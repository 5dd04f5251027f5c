/*
 * Collects the theme font names of the presentation open in a running PowerPoint instance. It
 * attaches to PowerPoint through COM and saves a copy of the active presentation as a .pptx in the
 * temp folder. It then opens that copy with Aspose.Slides and reads the Latin, East Asian and
 * complex script fonts of the major and minor font schemes. Failures while getting the active
 * presentation, saving or reading are logged and give an empty list. The temporary file is deleted
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Aspose.Slides;
using log4net;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;

namespace LORBEREL.Common
{
    public static class PresentationThemeFontsReader
    {
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IEnumerable<string> ReadFonts()
        {
            List<string> result = new List<string>();

            // Getting the current powerpoint presentation
            object powerPoint = Marshal.GetActiveObject("PowerPoint.Application");
            var app = new NetOffice.PowerPointApi.Application(null, powerPoint);

            NetOffice.PowerPointApi.Presentation powerPointPresentation;

            try
            {
                powerPointPresentation = app.ActivePresentation;
            }
            catch (Exception ex)
            {
                Logger.Debug("ReadFonts: skipping theme fonts - no active presentation or not accessible.", ex);
                return result;
            }

            if (powerPointPresentation == null)
            {
                return result;
            }

            // The live presentation is saved under a random temp name so Aspose.Slides can read it
            // from disk without touching the open document.
            var powerPointTempFileName =
                    Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pptx");
            try
            {
                powerPointPresentation.SaveCopyAs(powerPointTempFileName, PpSaveAsFileType.ppSaveAsOpenXMLPresentation);
            }
            catch (Exception ex)
            {
                Logger.Error("SaveCopyAs - Error saving the copy of the ppt presentation" + ex);
                return result;
            }

            try
            {
                using (Aspose.Slides.Presentation p = new Aspose.Slides.Presentation(powerPointTempFileName))
                {
                    var fonts = new List<string>
                    {
                        p.MasterTheme.FontScheme.Minor.LatinFont?.FontName,
                        p.MasterTheme.FontScheme.Major.LatinFont?.FontName,
                        p.MasterTheme.FontScheme.Minor.EastAsianFont?.FontName,
                        p.MasterTheme.FontScheme.Major.EastAsianFont?.FontName,
                        p.MasterTheme.FontScheme.Minor.ComplexScriptFont?.FontName,
                        p.MasterTheme.FontScheme.Major.ComplexScriptFont?.FontName
                    };

                    // Null and blank names are dropped and duplicates removed. A theme that uses
                    // one font for both major and minor Latin yields that name once.
                    result = fonts.Where(name => !string.IsNullOrWhiteSpace(name)).Distinct().ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error reading fonts from the presentation" + ex);
            }
            finally
            {
                // Deletion errors are caught and only logged, so the fonts already read are still
                // returned.
                try
                {
                    if (File.Exists(powerPointTempFileName))
                    {
                        File.Delete(powerPointTempFileName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Error deleting the temporary file" + ex);   
                }
            }

            return result;
        }
    }
}
