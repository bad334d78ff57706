/*
 * The scan queue's "Barcodes Only" import. The user picks a text file of scanned codes, one code
 * per line (blank lines are skipped). Each code is written to StockTakeQ as a first-count scan of
 * the period, the way a scan on the queue screen writes it: a code already queued, unprocessed, in
 * the same bin and warehouse adds 1 to that line's Qty, any other code adds a line with Qty 1. A
 * code that is a stocktake bin sets the bin of the codes after it; codes before the first bin, and
 * codes no item matches, are not written and are listed instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixDataLib;
using melvinix;

namespace QuateLin
{
    public partial class frmImportBarcodes : XtraForm
    {
        /// <summary>
        /// The period name (the master's); stored on each line, cut to its 10 characters.
        /// </summary>
        public string StocktakePeriod = string.Empty;

        /// <summary>
        /// The stocktake master whose queue the lines join.
        /// </summary>
        public int MasterID = 0;

        public frmImportBarcodes()
        {
            InitializeComponent();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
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
                XtraMessageBox.Show("Please select the file to import!", "Import Barcodes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            List<string> notImported = ImportBarcodes(txtFile.Text);

            lbNotImported.Items.Clear();
            lbNotImported.Items.AddRange(notImported.ToArray());

            XtraMessageBox.Show(notImported.Count == 0 ? "All barcodes imported." : notImported.Count + " barcode(s) not imported: see the list.",
                "Import Barcodes", MessageBoxButtons.OK, notImported.Count == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the codes of the file as queue lines of MasterID and returns the codes not
        /// written, each as "code: reason".
        /// </summary>
        public List<string> ImportBarcodes(string fileName)
        {
            List<string> notImported = new List<string>();
            string bin = null;
            string userName = PubClass.PUserName;
            string warehouse = PubClass.PMyDefaultWH;
            string period = StocktakePeriod.Length > 10 ? StocktakePeriod.Substring(0, 10) : StocktakePeriod;

            using (STDataContext STDB = new STDataContext())
            {
                foreach (string code in File.ReadAllLines(fileName).Select(x => x.Trim()).Where(x => x.Length > 0))
                {
                    if (Stocktake.IsBarcodeABinLocation(code))
                    {
                        bin = code;
                        continue;
                    }
                    if (bin == null)
                    {
                        notImported.Add(code + ": no bin scanned before it");
                        continue;
                    }

                    string message;
                    InventoryDLLINQ.ItemScannedLine Line = Stocktake.GetItemFromQ(code, warehouse, out message);
                    if (message != "")
                    {
                        notImported.Add(code + ": " + message);
                        continue;
                    }

                    string itemWarehouse = (Line.ItemWarehouse ?? "").ToUpper().Trim();
                    StockTakeQ STLine = STDB.StockTakeQs.FirstOrDefault(x => x.MasterID == MasterID && !x.Processed &&
                        x.Barcode == code && x.Warehouse == itemWarehouse && x.Location == bin);

                    if (STLine != null)
                    {
                        STLine.Qty += 1;
                    }
                    else
                    {
                        STLine = new StockTakeQ();
                        STLine.Barcode = code;
                        STLine.FirstScanUser = userName;
                        STLine.IsAlias = Line.IsAlias || Line.IsAliasOnly;
                        STLine.IsSecondCount = false;
                        STLine.IsSerialItem = Line.IsSerialItem;
                        STLine.Location = bin;
                        STLine.MasterID = MasterID;
                        STLine.Qty = 1;
                        STLine.SCQty = 0;
                        STLine.SecondScanUser = "NONE";
                        STLine.SerialNumber = "NONE";
                        STLine.SerialStatus = "NONE";
                        STLine.STDate = DateTime.Now;
                        STLine.Warehouse = itemWarehouse;
                        STLine.StockTakePeriod = period;
                        STLine.Processed = false;
                        STLine.SecCountDate = DateTime.Now;
                        STLine.SecCountProcessed = false;
                        STLine.SecCountSerialStatus = "NONE";
                        STLine.Description = Line.Description ?? "";
                        STLine.Bin = bin;
                        STLine.ScannedItemcode = Line.ItemCode;

                        STDB.StockTakeQs.InsertOnSubmit(STLine);
                    }

                    STDB.SubmitChanges();
                }
            }

            return notImported;
        }
    }
}
