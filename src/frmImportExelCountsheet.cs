/*
 * The scan queue's "Complex" import: an Excel count sheet (.xlsx, read through ClosedXML). Each
 * worksheet has its column names in its first used row (case and spaces ignored, any order, missing
 * columns read as blank or 0):
 * - worksheet 1, the count lines: the fields of Stocktake.StockTakeQImport (Warehouse, Bin,
 *   Barcode, Description, Itemcode, SerialNumber, CountQty, OnHand, Cost, FinalCountQty, IsAlias,
 *   IsSerial, SerialStatus, ...) and the queue column ConsOnHand;
 * - worksheet 2 (optional), the on-hand list: the fields of Stocktake.StockTakeQImportOH (Itemcode,
 *   Barcode, Description, OnHand, Cost, TotalOHCost, CountQty2, Cost2).
 * Rows without an Itemcode are skipped; a blank Barcode is the Itemcode. Every count line becomes a
 * first-count StockTakeQ line of the period marked IsImport, carrying its own OnHand, ConsOnHand and
 * LRCost (= Cost); a blank Bin is NA and a blank Warehouse the user's default. The differences
 * between the two lists (Stocktake.GenerateVarianceReport) are shown in the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using melvinix;

namespace QuateLin
{
    public partial class frmImportExelCountsheet : XtraForm
    {
        /// <summary>
        /// The period name (the master's); stored on each line, cut to its 10 characters.
        /// </summary>
        public string StocktakePeriod = string.Empty;

        /// <summary>
        /// The stocktake master whose queue the lines join.
        /// </summary>
        public int MasterID = 0;

        public frmImportExelCountsheet()
        {
            InitializeComponent();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Excel workbooks (*.xlsx)|*.xlsx";
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = ofd.FileName;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtFile.Text))
            {
                XtraMessageBox.Show("Please select the count sheet to import!", "Import Count Sheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                bsVariance.DataSource = ImportCountsheet(txtFile.Text);
                XtraMessageBox.Show("Count sheet imported. The grid lists the differences between the on-hand and count lists.",
                    "Import Count Sheet", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("The count sheet could not be imported: " + ex.Message, "Import Count Sheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the count lines of the workbook as imported queue lines of MasterID and returns
        /// the differences between its on-hand and count lists.
        /// </summary>
        public List<Stocktake.StockTakeQImportOHToCountVar> ImportCountsheet(string fileName)
        {
            List<Stocktake.StockTakeQImport> countList = new List<Stocktake.StockTakeQImport>();
            List<Stocktake.StockTakeQImportOH> ohList = new List<Stocktake.StockTakeQImportOH>();
            List<StockTakeQ> lines = new List<StockTakeQ>();
            string period = StocktakePeriod.Length > 10 ? StocktakePeriod.Substring(0, 10) : StocktakePeriod;

            using (XLWorkbook wb = new XLWorkbook(fileName))
            {
                foreach (Dictionary<string, IXLCell> row in ReadRows(wb.Worksheet(1)))
                {
                    Stocktake.StockTakeQImport r = Fill<Stocktake.StockTakeQImport>(row);
                    if (string.IsNullOrEmpty(r.Itemcode))
                        continue;
                    r.Barcode = string.IsNullOrEmpty(r.Barcode) ? r.Itemcode : r.Barcode;
                    r.IsImport = true;
                    countList.Add(r);

                    IXLCell consCell;
                    lines.Add(new StockTakeQ
                    {
                        StockTakePeriod = period,
                        Barcode = r.Barcode,
                        Qty = r.CountQty,
                        Location = string.IsNullOrEmpty(r.Bin) ? "NA" : r.Bin,
                        STDate = DateTime.Now,
                        Warehouse = (string.IsNullOrEmpty(r.Warehouse) ? PubClass.PMyDefaultWH ?? "" : r.Warehouse).ToUpper().Trim(),
                        IsSecondCount = false,
                        SCQty = 0,
                        FirstScanUser = PubClass.PUserName,
                        SecondScanUser = "NONE",
                        IsSerialItem = r.IsSerial,
                        SerialNumber = r.IsSerial ? r.SerialNumber : "NONE",
                        SerialStatus = !r.IsSerial ? "NONE" : string.IsNullOrEmpty(r.SerialStatus) ? Stocktake.GetSerialNumberStatus(r.SerialNumber ?? "") : r.SerialStatus,
                        MasterID = MasterID,
                        IsAlias = r.IsAlias,
                        Processed = false,
                        SecCountDate = DateTime.Now,
                        SecCountProcessed = false,
                        SecCountSerialStatus = "NONE",
                        Description = r.Description ?? "",
                        Bin = string.IsNullOrEmpty(r.Bin) ? "NA" : r.Bin,
                        ScannedItemcode = r.Itemcode,
                        OnHand = r.OnHand,
                        ConsOnHand = row.TryGetValue("ConsOnHand", out consCell) ? (double)CellValue(consCell, typeof(double)) : 0,
                        IsImport = true,
                        LRCost = r.Cost
                    });
                }

                if (wb.Worksheets.Count > 1)
                {
                    foreach (Dictionary<string, IXLCell> row in ReadRows(wb.Worksheet(2)))
                    {
                        Stocktake.StockTakeQImportOH oh = Fill<Stocktake.StockTakeQImportOH>(row);
                        if (string.IsNullOrEmpty(oh.Itemcode))
                            continue;
                        oh.Barcode = string.IsNullOrEmpty(oh.Barcode) ? oh.Itemcode : oh.Barcode;
                        ohList.Add(oh);
                    }
                }
            }

            using (STDataContext STDB = new STDataContext())
            {
                STDB.StockTakeQs.InsertAllOnSubmit(lines);
                STDB.SubmitChanges();
            }

            return Stocktake.GenerateVarianceReport(ohList, countList);
        }

        /// <summary>
        /// The rows under the first used row of a worksheet, each as its cells by column name.
        /// </summary>
        private static List<Dictionary<string, IXLCell>> ReadRows(IXLWorksheet ws)
        {
            List<Dictionary<string, IXLCell>> rows = new List<Dictionary<string, IXLCell>>();
            IXLRow header = ws.FirstRowUsed();
            if (header == null)
                return rows;

            Dictionary<string, int> columns = header.CellsUsed()
                .ToDictionary(c => c.GetString().Replace(" ", ""), c => c.Address.ColumnNumber, StringComparer.OrdinalIgnoreCase);
            foreach (IXLRow row in ws.RowsUsed().Where(x => x.RowNumber() > header.RowNumber()))
            {
                rows.Add(columns.ToDictionary(c => c.Key, c => row.Cell(c.Value), StringComparer.OrdinalIgnoreCase));
            }
            return rows;
        }

        /// <summary>
        /// A new T whose string, double and bool properties take the cells of the same name.
        /// </summary>
        private static T Fill<T>(Dictionary<string, IXLCell> row) where T : new()
        {
            T item = new T();
            IXLCell cell;
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (row.TryGetValue(p.Name, out cell))
                    p.SetValue(item, CellValue(cell, p.PropertyType));
            }
            return item;
        }

        /// <summary>
        /// A cell as string (trimmed), double (0 unless a number) or bool (TRUE, 1, Y or YES).
        /// </summary>
        private static object CellValue(IXLCell cell, Type type)
        {
            if (type == typeof(double))
            {
                double d;
                return cell.TryGetValue(out d) ? d : 0d;
            }
            string s = cell.GetString().Trim();
            if (type == typeof(bool))
                return new[] { "TRUE", "1", "Y", "YES" }.Contains(s.ToUpper());
            return s;
        }
    }
}
