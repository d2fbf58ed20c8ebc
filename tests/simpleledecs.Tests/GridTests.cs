/*
 * Checks the workbook reader and the table editor. xUnit makes a new instance for every test, so
 * each test gets a fresh temp folder from the constructor, which Dispose removes with its contents
 * afterwards. A workbook built with NPOI must read back as tab and line separated text, and a text
 * file posing as a workbook must fail with a message. The editor must save its table file and
 * bitmap at the panel's size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LEDCommon;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace simpleledecs.Tests
{
    public class GridTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gridtests-" + Guid.NewGuid().ToString("N"));

        public GridTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WorkbookSheetReadsAsTheTextTheTablePastes()
        {
            string path = Path.Combine(dir, "book.xlsx");
            // NPOI writes a real .xlsx file, so the reader opens a genuine workbook.
            using (IWorkbook book = new XSSFWorkbook())
            {
                ISheet prices = book.CreateSheet("Prices");
                IRow head = prices.CreateRow(0);
                head.CreateCell(0).SetCellValue("Item");
                head.CreateCell(1).SetCellValue("Price");
                IRow apple = prices.CreateRow(1);
                apple.CreateCell(0).SetCellValue("Apple");
                apple.CreateCell(1).SetCellValue(3);
                // Row 2 is left out, and row 3 has only a formula in column B: B2 * 2 = 3 * 2 = 6.
                prices.CreateRow(3).CreateCell(1).SetCellFormula("B2*2");
                book.CreateSheet("Notes");
                using (FileStream fs = File.Create(path))
                {
                    book.Write(fs);
                }
            }

            string err;
            Assert.True(ExcelHelper.OpenExcel(path, out err), err);
            Assert.Equal(new[] { "Prices", "Notes" }, ExcelHelper.GetSheetNames());
            // Cells join with tabs and rows with CRLF, so the missing row 2 becomes an empty line.
            // Row 3 starts with an empty cell, the number 3 prints as 3, and the formula prints as
            // its value 6.
            Assert.Equal("Item\tPrice\r\nApple\t3\r\n\r\n\t6", ExcelHelper.GetSheetStringContent("Prices"));
            // An empty sheet gives no text, for which the form shows EmptyExcelSheet.
            Assert.Equal(string.Empty, ExcelHelper.GetSheetStringContent("Notes"));
        }

        [Fact]
        public void FileThatIsNotAWorkbookFailsWithTheFormsMessage()
        {
            string path = Path.Combine(dir, "table.xlsx");
            // Plain text is saved under an .xlsx name.
            File.WriteAllText(path, "Item\tPrice\r\nApple\t3\r\n");

            string err;
            Assert.False(ExcelHelper.OpenExcel(path, out err));
            Assert.NotEmpty(err);
            // After the failure, no sheet names are offered.
            Assert.Empty(ExcelHelper.GetSheetNames());
            Assert.Equal("The file could not be opened", Form1.GetXmlString("OpenFileFail"));
        }

        [Fact]
        public void TableEditorSavesItsTableAndBitmap()
        {
            string bin = Path.Combine(dir, "grid.bin");
            string bmp = Path.Combine(dir, "grid.bmp");
            // The editor opens in New mode with the table and bitmap paths, a 64 by 32 size and RG
            // colours.
            using (FormGrid form = new FormGrid(FormGrid.Mode.New, bin, bmp, new Size(64, 32), ScreenColorType.RG, 1))
            {
                // The form is shown and messages are pumped so the panel is laid out at its real
                // size before saving.
                form.Show();
                Application.DoEvents();
                ToolStrip toolStrip1 = (ToolStrip)form.Controls["toolStrip1"];
                // This toolbar button writes both files.
                toolStrip1.Items["toolStripButton4"].PerformClick();
                Size panel = form.Controls["panelEx1"].Size;

                // The table file starts with GRID followed by the panel's width and height.
                Assert.StartsWith(string.Format("GRID {0} {1}", panel.Width, panel.Height), File.ReadAllText(bin));
                // The bitmap is disposed at once: a Bitmap opened from a file keeps the file
                // locked, and Dispose could not delete the folder otherwise.
                using (Bitmap saved = new Bitmap(bmp))
                {
                    Assert.Equal(panel, saved.Size);
                }
                form.Close();
                Application.DoEvents();
            }
        }
    }
}
