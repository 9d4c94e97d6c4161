using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace VELTALIX.Shop.Common
{
    /// <summary>
    /// Fills a copy of an .xls template (its first sheet) and writes it to the output file, through NPOI.
    /// </summary>
    public class ExcelHelper
    {
        private readonly string outPutPath;
        private readonly HSSFWorkbook workbook;
        private readonly ISheet sheet;

        /// <summary>
        /// Reads the template. visible was Excel's window in the Office version; there is no window here,
        /// so it changes nothing. A template path written with "\" is also looked for with "/".
        /// </summary>
        public ExcelHelper(string tempPath, string outPutPath, bool visible)
        {
            string template = tempPath;
            if (!File.Exists(template))
            {
                template = tempPath.Replace('\\', '/');
            }
            if (!File.Exists(template))
            {
                throw new FileNotFoundException("The Excel template was not found.", tempPath);
            }
            this.outPutPath = outPutPath;
            using (FileStream input = new FileStream(template, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                workbook = new HSSFWorkbook(input);
            }
            sheet = workbook.NumberOfSheets > 0 ? workbook.GetSheetAt(0) : workbook.CreateSheet("Sheet1");
        }

        /// <summary>
        /// Writes the text into the cell at the row number ("2") and column letters ("A"), keeping the cell's style.
        /// </summary>
        public void SetCells(string row, string column, string value)
        {
            CellReference reference = new CellReference(column + row);
            IRow sheetRow = sheet.GetRow(reference.Row) ?? sheet.CreateRow(reference.Row);
            ICell cell = sheetRow.GetCell(reference.Col) ?? sheetRow.CreateCell(reference.Col);
            cell.SetCellValue(value ?? string.Empty);
        }

        /// <summary>
        /// Writes the filled workbook to the output path. The only type is "EXCEL" (an .xls file).
        /// </summary>
        public void OutputFile(string type)
        {
            if (!string.Equals(type, "EXCEL", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only EXCEL output is supported, not " + type + ".");
            }
            using (FileStream output = new FileStream(outPutPath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(output);
            }
        }
    }
}
