// Stand-in for NetOffice's PowerPoint API (NetOffice.PowerPointApi): PowerPoint is a host program that is not
// rebuilt. An in-memory model: an application wrapping another application object (the "COM proxy"), its active
// presentation, and a presentation saved as a copy.
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using NetOffice.PowerPointApi.Enums;

namespace NetOffice.PowerPointApi
{
    public class Application
    {
        private readonly Application _proxied;
        private Presentation _activePresentation;

        public Application()
        {
        }

        // NetOffice wraps a COM proxy; here the proxy is another stand-in Application (or null for a fresh one).
        public Application(object parentObject, object comProxy)
        {
            _proxied = comProxy as Application;
        }

        // PowerPoint raises a COM error when no presentation is open.
        public Presentation ActivePresentation
        {
            get
            {
                var active = _proxied != null ? _proxied.ActivePresentation : _activePresentation;
                if (active == null)
                    throw new COMException("Application.ActivePresentation: no presentation is open.");
                return active;
            }
            set
            {
                if (_proxied != null) _proxied.ActivePresentation = value;
                else _activePresentation = value;
            }
        }
    }

    public partial class Presentation
    {
        public string MajorLatinFont { get; set; } = "Calibri Light";
        public string MinorLatinFont { get; set; } = "Calibri";

        // Writes the presentation as an Open XML package holding its theme (the part this model keeps).
        public void SaveCopyAs(string fileName, PpSaveAsFileType fileFormat)
        {
            if (fileFormat != PpSaveAsFileType.ppSaveAsOpenXMLPresentation && fileFormat != PpSaveAsFileType.ppSaveAsDefault)
                throw new COMException("Presentation.SaveCopyAs: format " + fileFormat + " is not supported here.");
            if (File.Exists(fileName)) File.Delete(fileName);
            using (var zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                Write(zip, "[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Override PartName=\"/ppt/theme/theme1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.theme+xml\"/></Types>");
                Write(zip, "ppt/theme/theme1.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?><a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"Theme\"><a:themeElements>" +
                    "<a:fontScheme name=\"Theme\"><a:majorFont><a:latin typeface=\"" + Escape(MajorLatinFont) + "\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont>" +
                    "<a:minorFont><a:latin typeface=\"" + Escape(MinorLatinFont) + "\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>" +
                    "</a:themeElements></a:theme>");
            }
        }

        private static string Escape(string s) => System.Security.SecurityElement.Escape(s ?? string.Empty);

        private static void Write(ZipArchive zip, string name, string text)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                writer.Write(text);
        }
    }
}

namespace NetOffice.PowerPointApi.Enums
{
    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1,
        ppSaveAsDefault = 11,
        ppSaveAsOpenXMLPresentation = 24
    }
}
