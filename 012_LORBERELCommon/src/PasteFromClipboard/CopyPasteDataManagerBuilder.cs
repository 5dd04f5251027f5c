/*
 * Builds a DataTable copy-paste manager from clipboard text that is read when GetCopyPasteManager
 * is called, so any paste failure is thrown from that call.
 */
using System.Data;

namespace LORBEREL.Common.PasteFromClipboard
{
    public class CopyPasteDataManagerBuilder
    {
        private readonly IClipboardDataReader _dataReader;

        public CopyPasteDataManagerBuilder()
        {
            _dataReader = new ClipboardDataReader();
        }

        public ICopyPasteDataManager<DataTable> GetCopyPasteManager()
            => new CopyPasteDataTableManager(_dataReader.GetStringData());
    }
}
