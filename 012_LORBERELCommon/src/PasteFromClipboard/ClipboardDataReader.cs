/*
 * Reads the current clipboard as plain text through WPF's Clipboard. It throws a generic exception
 * when the clipboard holds nothing or offers no text format.
 */
using System.Linq;
using System.Windows;

namespace LORBEREL.Common.PasteFromClipboard
{
    public class ClipboardDataReader : IClipboardDataReader
    {
        public string GetStringData()
        {
            var textFormat = DataFormats.Text;
            var clipboardData = Clipboard.GetDataObject();

            if (clipboardData == null)
            {
                throw new System.Exception("PasteFailedException");
            }

            if (!clipboardData.GetFormats().Contains(textFormat))
            {
                throw new System.Exception("PasteFailedException");
            }   

            var stringData = clipboardData.GetData(textFormat);

            // A text-format payload that is not a string gives null here, not an exception.
            return stringData as string;
        }
    }
}
