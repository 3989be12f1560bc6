/*
 * Event data that carries one export format, Excel or JSON, fixed when the args are constructed.
 */
using System;

namespace PriroTro
{
    public enum ExportFileType { EXCEL, JSON }

    public class ExportFileTypeEventArgs : EventArgs
    {
        public ExportFileTypeEventArgs(ExportFileType exportFileType)
        {
            ExportFileType = exportFileType;
        }

        public ExportFileType ExportFileType { get; }
    }
}
