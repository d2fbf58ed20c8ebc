/*
 * Reads an Excel workbook (.xls or .xlsx, through NPOI) for the table editor: the sheet names, and
 * a sheet as text with a tab between cells and a line break between rows, the form the table
 * pastes. One workbook is open at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NPOI.SS.UserModel;

namespace simpleledecs
{
    public static class ExcelHelper
    {
        private static IWorkbook workbook;

        /// <summary>
        /// Opens the workbook at path; false, with the reason in err, when it cannot be read.
        /// </summary>
        public static bool OpenExcel(string path, out string err)
        {
            err = string.Empty;
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    workbook = WorkbookFactory.Create(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                workbook = null;
                err = ex.Message;
                return false;
            }
        }

        public static List<string> GetSheetNames()
        {
            List<string> names = new List<string>();
            for (int i = 0; workbook != null && i < workbook.NumberOfSheets; i++)
            {
                names.Add(workbook.GetSheetName(i));
            }
            return names;
        }

        public static ISheet GetSheet(string name)
        {
            return workbook == null ? null : workbook.GetSheet(name);
        }

        /// <summary>
        /// The sheet's cells as they display (formulas by their values), from the first row to the
        /// last and from column A to each row's last cell; empty for a sheet without rows.
        /// </summary>
        public static string GetSheetStringContent(string name)
        {
            ISheet sheet = GetSheet(name);
            if (sheet == null || sheet.PhysicalNumberOfRows == 0)
                return string.Empty;
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            StringBuilder sb = new StringBuilder();
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                if (r > sheet.FirstRowNum)
                    sb.Append("\r\n");
                IRow row = sheet.GetRow(r);
                for (int c = 0; row != null && c < row.LastCellNum; c++)
                {
                    if (c > 0)
                        sb.Append('\t');
                    ICell cell = row.GetCell(c);
                    if (cell != null)
                        sb.Append(formatter.FormatCellValue(cell, evaluator));
                }
            }
            return sb.ToString();
        }
    }
}
