/*
 * Shows the stocktake scan queue for one MasterID, adds scanned items to it, and posts the rows
 * the user checks to countsheets. Rows are read through STDB into STQ and bound to gvQueue.
 * Filters come from the user and bin lookups, the two "All" boxes and the processed check boxes. A
 * scan finishes when ISL disables its text box. txtScanLine_EnabledChanged then posts it through
 * AddCounted at once (Auto) or leaves it for btnAddStock (Manual), and AddCounted inserts or
 * updates a row, submits and reloads. LoadSTQ replaces STDB and STQ on every call. Processing
 * copies the checked row IDs into RecordIds, then bgwProcessQueue runs ProcessList and sends
 * progress back to the UI thread with BeginInvoke. MasterID and MasterPeriodName are read in the
 * Load handler, so callers set them before showing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using MelvinixDataLib;
using MelvinixCore.UserControls;
using melvinix;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace QuateLin
{
    public partial class frmScanQue : XtraForm
    {
        /// <summary>
        /// Chooses which count a scan feeds. FirstCount fills Qty and FirstScanUser; SecondCount
        /// fills SCQty, SecondScanUser and the second-count fields. The values match rgOptions item
        /// indexes 0 and 1.
        /// </summary>
        private enum CountOption
        {
            FirstCount = 0,
            SecondCount = 1
        }

        /// <summary>
        /// Chooses which import form btnImport opens. The values match the indexes of the rgGroups
        /// items "Barcodes Only" and "Complex".
        /// </summary>
        public enum ImportOption
        {
            BarcodesOnly = 0,
            Complex = 1
        }

        /// <summary>
        /// Auto posts each scan as soon as it completes. Manual shows seManualAdjust and
        /// btnAddStock and posts only on Add, using the spin value as the quantity for non-serial
        /// items. The values match rgAM indexes.
        /// </summary>
        private enum AutoManual
        {
            Auto = 0,
            Manual = 1
        }

        /// <summary>
        /// Row handle of the grid row most recently focused, clicked or right-clicked;
        /// gvQueue_MouseUp reads the ID cell from it.
        /// </summary>
        private int SelectedRow = 0;

        /// <summary>
        /// Stocktake master key: every query in this form filters on it and every new queue row is
        /// stamped with it.
        /// </summary>
        public int MasterID = 0;
        /// <summary>
        /// Shown in txtPeriod and passed to the import forms and the report; new rows store at most
        /// its first 10 characters as StockTakePeriod.
        /// </summary>
        public string MasterPeriodName = string.Empty;

        /// <summary>
        /// Scan-line control docked into pnlScanLine at load; it is created here so the constructor
        /// can hook its events.
        /// </summary>
        ctrlItemScanLine ISL = new ctrlItemScanLine();
        /// <summary>
        /// Last resolved scan copied from ISL, kept so btnAddStock can post it later in Manual
        /// mode.
        /// </summary>
        InventoryDLLINQ.ItemScannedLine ISCLine = new InventoryDLLINQ.ItemScannedLine();

        /// <summary>
        /// Changed only by rgOptions_SelectedIndexChanged.
        /// </summary>
        private CountOption CO = CountOption.FirstCount;
        /// <summary>
        /// Changed only by rgAM_SelectedIndexChanged.
        /// </summary>
        private AutoManual AM = AutoManual.Auto;

        /// <summary>
        /// Shared data context; LoadSTQ swaps in a new one on every reload, and AddCounted, the
        /// remove menu and the firearm check all go through whichever instance is current.
        /// </summary>
        STDataContext STDB = new STDataContext();
        /// <summary>
        /// Row last inserted or matched by AddCounted or taken from the grid's current row; after
        /// SubmitChanges AddCounted finds its ID in the reloaded STQ to refocus the grid.
        /// </summary>
        StockTakeQ STLine = new StockTakeQ();

        /// <summary>
        /// Rows currently bound to the grid, and the data printed by btnPrint.
        /// </summary>
        List<StockTakeQ> STQ = new List<StockTakeQ>();

        /// <summary>
        /// Login name from PubClass, stamped as first or second scan user on counted rows.
        /// </summary>
        public string UserName = "";
        public string UserDefaultWH = "";
        /// <summary>
        /// Display text of luDivsSBDivs; AddCounted compares it with the scanned item's warehouse
        /// when matching existing rows.
        /// </summary>
        public string SelectedWarehouse = "*";
        /// <summary>
        /// Set to ISL.NotFoundItem while ISL's not-found box is checked, otherwise empty.
        /// </summary>
        string NotFoundString = string.Empty;
        /// <summary>
        /// Bin used by LoadSTQ when chkAllLocations is unchecked; compared with row Location
        /// ignoring case and surrounding spaces.
        /// </summary>
        public string SelectedLocation = "NA";
        /// <summary>
        /// User used by LoadSTQ when chkAll is unchecked; a row matches if this user did either its
        /// first or its second scan.
        /// </summary>
        public string SelectedUser = "NA";

        /// <summary>
        /// Required value of the row's Processed flag in LoadSTQ unless IgnoreProccess is true.
        /// </summary>
        bool Processed = false;
        /// <summary>
        /// Required value of the row's SecCountProcessed flag in LoadSTQ unless IgnoreProccess is
        /// true.
        /// </summary>
        bool SCProcessed = false;
        bool NotFound = false;

        /// <summary>
        /// Countsheet options for Groups, Types and Brands; public so a caller can preset them,
        /// copied into chkG, chkT and chkB at load and kept in step by their handlers.
        /// </summary>
        public bool G = false;
        public bool T = false;
        public bool B = false;

        /// <summary>
        /// True when any queue row of this MasterID was imported; set at the end of the Load
        /// handler.
        /// </summary>
        bool IsImport = false;

        /// <summary>
        /// Every StocktakeLocation ordered by Location; it feeds luLocations and is the list a bin
        /// must appear in before a scan or a typed bin is accepted.
        /// </summary>
        List<StocktakeLocation> stLocations = new List<StocktakeLocation>();

        /// <summary>
        /// IDs of the checked rows captured when processing starts; ProcessList removes from it the
        /// IDs of rows that share an alias item code.
        /// </summary>
        List<int> RecordIds = new List<int>();

        ImportOption importOption = ImportOption.BarcodesOnly;

        /// <summary>
        /// Hooks ISL's scan-line events once, after the designer controls exist.
        /// </summary>
        public frmScanQue()
        {
            InitializeComponent();

            ISL.txtScanLine.EnabledChanged += new EventHandler(txtScanLine_EnabledChanged);
            ISL.chkNotFound.CheckedChanged += new EventHandler(chkNotFound_CheckedChanged);
        }

        /// <summary>
        /// Runs once when the form loads: selects the user's default warehouse, hosts ISL, loads
        /// the user and bin lists, then loads the queue with the processed filters applied.
        /// </summary>
        private void frmScanQue_Load(object sender, EventArgs e)
        {
            UserName = PubClass.PUserName;
            UserDefaultWH = Users.GetUserDefaultWarehouse(UserName);

            bsWarehouseList.DataSource = Stocktake.GetWarehouseList();

            // Matches the default warehouse ignoring case and outer spaces, moving both the
            // binding source and the lookup to it; if nothing matches, the lookup keeps its
            // initial value.
            foreach (var s in bsWarehouseList.List)
            {
                if (((Stocktake.WarehouseList)s).Warehouse.ToUpper().Trim() == UserDefaultWH.ToUpper().Trim())
                {
                    bsWarehouseList.Position = bsWarehouseList.List.IndexOf(s);
                    luDivsSBDivs.ItemIndex = bsWarehouseList.List.IndexOf(s);
                    break;
                }
            }

            txtPeriod.Text = MasterPeriodName;

            pnlScanLine.Visible = true;
            for (int i = 0; i < pnlScanLine.Controls.Count; i++)
                pnlScanLine.Controls.RemoveAt(i);

            // ISL is set up for stocktake use, not wholesale, before being docked so its first
            // scan already behaves that way.
            ISL.Dock = DockStyle.Fill;
            ISL.IsWholesale = false;
            ISL.IsStocktake = true;
            ISL.EnableSearchButton = false;
            pnlScanLine.Controls.Add(ISL);
            ISL.txtScanLine.Focus();

            STDB = new STDataContext();

            bsUserList.DataSource = Users.GetUserList(true,false);

            // The bins are loaded once per form; bins added elsewhere after loading are not
            // accepted until the form is reopened.
            stLocations = STDB.StocktakeLocations.OrderBy(x => x.Location).ToList();

            bsStocktakeLocation.DataSource = stLocations;

            // The lookup starts on the logged-in user, and SelectedUser is set directly so the
            // filter does not depend on the change event.
            luUsers.EditValue = UserName;
            SelectedUser = UserName;

            // Posting to countsheets is offered only when PubClass.AdvancedInventory is true.
            btnProcessQueue.Enabled = PubClass.AdvancedInventory;

            // Processed and SCProcessed both start false, so the first load shows only rows where
            // neither count has been posted.
            LoadSTQ(false);

            // Setting the check boxes raises their CheckedChanged handlers, which write the same
            // values back to G, T and B.
            chkG.Checked = G;
            chkT.Checked = T;
            chkB.Checked = B;

            IsImport = STDB.StockTakeQs.Any(x => x.MasterID == MasterID && x.IsImport == true);
        }
        /// <summary>
        /// Rebuilds STQ from one of eight queries chosen by three switches: chkAll (any user, or
        /// SelectedUser as first or second scanner), chkAllLocations (any bin, or
        /// SelectedLocation), and IgnoreProccess (skip, or apply, the Processed and
        /// SecCountProcessed filters). Every query filters on MasterID and orders by
        /// ScannedItemcode. For example, with both boxes unchecked, IgnoreProccess false and both
        /// flags false, only this user's scans in the chosen bin with neither count posted are
        /// shown.
        /// </summary>
        private void LoadSTQ(bool IgnoreProccess)
        {
            try
            {
                // A new context is made on each reload, so the entities bound to the grid are
                // tracked by the context later used to change and save them.
                STDB = new STDataContext();

                STQ.Clear();
                STQ = new List<StockTakeQ>();

                if (chkAll.Checked)
                {
                    if (chkAllLocations.Checked)
                    {
                        if (IgnoreProccess)
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                        else
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            x.Processed == Processed &&
                            x.SecCountProcessed == SCProcessed).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                       
                    }
                    else
                    {
                        if (IgnoreProccess)
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            x.Location.ToUpper().Trim() == SelectedLocation.ToUpper().Trim()).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                        else
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            x.Location.ToUpper().Trim() == SelectedLocation.ToUpper().Trim() &&
                            x.Processed == Processed &&
                            x.SecCountProcessed == SCProcessed).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                       
                    }
                }
                else
                {
                    if (chkAllLocations.Checked)
                    {
                        if (IgnoreProccess)
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            (x.FirstScanUser == SelectedUser || x.SecondScanUser == SelectedUser)).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                        else
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            (x.FirstScanUser == SelectedUser || x.SecondScanUser == SelectedUser) &&
                            x.Processed == Processed &&
                            x.SecCountProcessed == SCProcessed).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                        
                    }
                    else
                    {
                        if(IgnoreProccess)
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            (x.FirstScanUser == SelectedUser || x.SecondScanUser == SelectedUser) &&
                            x.Location.ToUpper().Trim() == SelectedLocation.ToUpper().Trim()).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                        else
                        {
                            STQ = STDB.StockTakeQs.Where(x =>
                            x.MasterID == MasterID &&
                            (x.FirstScanUser == SelectedUser || x.SecondScanUser == SelectedUser) &&
                            x.Location.ToUpper().Trim() == SelectedLocation.ToUpper().Trim() &&
                            x.Processed == Processed &&
                            x.SecCountProcessed == SCProcessed).OrderBy(x => x.ScannedItemcode).ToList();
                        }
                       
                    }
                }

                // The new list replaces the binding source's data and the view is refreshed so
                // summaries and format rules are recalculated.
                bsStockTakeQ.List.Clear();
                bsStockTakeQ.DataSource = STQ;
                gvQueue.RefreshData();
            }
            catch (Exception ex)
            {
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Maps the "1st Count"/"2nd Count" radio index to CO; any other index leaves CO unchanged.
        /// </summary>
        private void rgOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup rgCount = sender as RadioGroup;
            if (rgCount == null)
                return;
            switch (rgCount.SelectedIndex)
            {
                case 0:
                    CO = CountOption.FirstCount;
                    break;
                case 1:
                    CO = CountOption.SecondCount;
                    break;
            }
        }
        /// <summary>
        /// Besides setting AM, shows the quantity spin and Add button only in Manual mode.
        /// </summary>
        private void rgAM_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup rgAM = sender as RadioGroup;
            if (rgAM == null)
                return;
            switch (rgAM.SelectedIndex)
            {
                case 0:
                    AM = AutoManual.Auto;
                    seManualAdjust.Visible = false;
                    btnAddStock.Visible = false;
                    break;
                case 1:
                    AM = AutoManual.Manual;
                    seManualAdjust.Visible = true;
                    btnAddStock.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Copies ISL's not-found state into this form's fields whenever its check box changes.
        /// </summary>
        private void chkNotFound_CheckedChanged(object sender, EventArgs e)
        {
            NotFoundString = ISL.chkNotFound.Checked ? ISL.NotFoundItem : "";
            NotFound = ISL.chkNotFound.Checked;
        }
        /// <summary>
        /// ISL disables its text box when a scan is resolved, so only the change to disabled is
        /// handled here. Re-enabling the box at the end raises this handler again with Enabled
        /// true, which does nothing.
        /// </summary>
        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {
            if (ISL.txtScanLine.Enabled == false)
            {
                ISL.CustVatable = true;
                ISL.IsWholesale = false;
                ISL.AllowSerialItemSelect = false;
                ISL.IsStocktake = true;
                ISL.ThisWarehouse = PubClass.PMyDefaultWH;

                // Copies the resolved line so Manual mode can post it later through btnAddStock.
                ISCLine = ISL.ISCLine;

                // Auto posts now and keeps Add disabled; Manual only enables Add and leaves the
                // line waiting.
                if (AM == AutoManual.Auto)
                {
                    btnAddStock.Enabled = false;

                    AddCounted(ISCLine);
                }
                else
                {
                    btnAddStock.Enabled = true;
                }
                ISL.txtScanLine.Enabled = true;
                ISL.txtScanLine.Focus();
            }
        }
        /// <summary>
        /// Adds one scan to the queue. The bin in txtLocation must exactly match a loaded location.
        /// Non-serial items are matched by barcode and warehouse among the loaded rows and are
        /// inserted or incremented. Serial items are matched by serial number and warehouse and are
        /// inserted once or second-counted. Every message path returns or sets SerialExist, which
        /// skips the save. Otherwise the changes are submitted, the queue reloads and the saved row
        /// is focused.
        /// </summary>
        private void AddCounted(InventoryDLLINQ.ItemScannedLine Line)
        {
            bool SerialExist = false;

            if (stLocations.Any(x => x.Location == txtLocation.Text))
            {
                if (!Line.IsSerialItem)
                {
                    // For a non-serial line the code stored and matched as Barcode is
                    // Line.Serialnumber.
                    string Barcode = Line.Serialnumber;
                    StockTakeQ SerialSTQ = new StockTakeQ();
                    int SerialSTQIndex = 0;

                    if (SelectedWarehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
                    {
                        SerialSTQ = bsStockTakeQ.List
                        .OfType<StockTakeQ>()
                        .ToList()
                        .Find(f => f.Barcode.ToUpper().Trim() == Barcode.ToUpper().Trim() && f.Warehouse.ToUpper().Trim() == SelectedWarehouse.ToUpper().Trim());
                    }
                    else
                    {
                        SerialSTQ = bsStockTakeQ.List
                        .OfType<StockTakeQ>()
                        .ToList()
                        .Find(f => f.Barcode.ToUpper().Trim() == Barcode.ToUpper().Trim() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                    }

                    // IndexOf gives -1 when Find returned null, which selects the insert branch.
                    SerialSTQIndex = bsStockTakeQ.IndexOf(SerialSTQ);

                    if (SerialSTQIndex == -1)
                    {
                        // Casting the spin's decimal value to int drops any fraction, so 2.5
                        // becomes 2.
                        int QtyAdj = (int)seManualAdjust.Value;

                        STLine = new StockTakeQ();
                        STLine.Barcode = Barcode;
                        STLine.FirstScanUser = CO == CountOption.FirstCount ? UserName : "NONE";
                        STLine.IsAlias = Line.IsAlias || Line.IsAliasOnly ? true : false;
                        STLine.IsSecondCount = CO == CountOption.SecondCount ? true : false;
                        STLine.IsSerialItem = Line.IsSerialItem;
                        STLine.Location = txtLocation.Text;
                        STLine.MasterID = MasterID;
                        // Nested conditional: a first count gets QtyAdj in Manual or 1 in Auto,
                        // and a second count gets 0 here. SCQty below is the mirror image, so a
                        // new row has quantity only in the count being taken.
                        STLine.Qty = CO == CountOption.FirstCount ? AM == AutoManual.Manual ? QtyAdj : 1 : 0;
                        STLine.SCQty = CO == CountOption.SecondCount ? AM == AutoManual.Manual ? QtyAdj : 1 : 0;
                        STLine.SecondScanUser = CO == CountOption.SecondCount ? UserName : "NONE";
                        STLine.SerialNumber = "NONE";
                        STLine.SerialStatus = "NONE";
                        STLine.STDate = DateTime.Now;
                        STLine.Warehouse = Line.ItemWarehouse.ToUpper().Trim();
                        // Period names over 10 characters are cut, so "QUARTERLY-COUNT" is stored
                        // as "QUARTERLY-".
                        STLine.StockTakePeriod = MasterPeriodName.Length > 10 ? MasterPeriodName.Substring(0, 10) : MasterPeriodName;
                        STLine.Processed = false;
                        STLine.SecCountDate = DateTime.Now;
                        STLine.SecCountProcessed = false;
                        STLine.SecCountSerialStatus = "NONE";
                        STLine.Description = Line.Description;
                        STLine.Bin = txtLocation.Text;
                        STLine.ScannedItemcode = Line.ItemCode;

                        // Queued only; it is written by the SubmitChanges call near the end of
                        // this method.
                        STDB.StockTakeQs.InsertOnSubmit(STLine);
                    }
                    else if (SerialSTQIndex > -1)
                    {
                        // Moving Position makes Current the matched row so it can be read as
                        // STLine.
                        bsStockTakeQ.Position = SerialSTQIndex;

                        STLine = (StockTakeQ)bsStockTakeQ.Current;

                        // Allowed states: a first count only while the first count is unposted
                        // (and not both are posted), and a second count only after the first count
                        // is posted but before the second is. Each rejection returns before
                        // anything is submitted.
                        if (CO == CountOption.FirstCount && STLine.Processed && !STLine.SecCountProcessed)
                        {
                            XtraMessageBox.Show("1st Count already processed! Please select 2nd Count option.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (STLine.Processed && STLine.SecCountProcessed)
                        {
                            XtraMessageBox.Show("1st Count & 2nd Count already processed!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (CO == CountOption.SecondCount && !STLine.Processed)
                        {
                            XtraMessageBox.Show("2nd Count NOT allowed! Please select 1st Count option.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Auto adds one per scan. A second count also stamps the scanning user,
                        // the date and the second serial status.
                        if (AM == AutoManual.Auto)
                        {
                            switch (CO)
                            {
                                case CountOption.FirstCount:
                                    STLine.Qty += 1;
                                    break;
                                case CountOption.SecondCount:
                                    STLine.SCQty += 1;
                                    STLine.IsSecondCount = true;
                                    STLine.SecondScanUser = UserName;
                                    STLine.SecCountDate = DateTime.Now;
                                    STLine.SecCountSerialStatus = "NONE";
                                    break;
                            }
                        }
                        else
                        {
                            // Manual adds the truncated spin value; a negative value reduces the
                            // count.
                            int QtyAdj = (int)seManualAdjust.Value;

                            switch (CO)
                            {
                                case CountOption.FirstCount:
                                    STLine.Qty += QtyAdj;
                                    break;
                                case CountOption.SecondCount:
                                    STLine.SCQty += QtyAdj;
                                    STLine.IsSecondCount = true;
                                    STLine.SecondScanUser = UserName;
                                    STLine.SecCountDate = DateTime.Now;
                                    STLine.SecCountSerialStatus = "NONE";
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Serial items are matched by serial number and warehouse among the loaded
                    // rows, ignoring case and outer spaces.
                    StockTakeQ SerialSTQ = new StockTakeQ();
                    int SerialSTQIndex = 0;

                    if (SelectedWarehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
                    {
                        SerialSTQ = bsStockTakeQ.List
                        .OfType<StockTakeQ>()
                        .ToList()
                        .Find(f => f.SerialNumber.ToUpper().Trim() == Line.Serialnumber.ToUpper().Trim() &&
                                   f.Warehouse.ToUpper().Trim() == SelectedWarehouse.ToUpper().Trim());
                    }
                    else
                    {
                        SerialSTQ = bsStockTakeQ.List
                        .OfType<StockTakeQ>()
                        .ToList()
                        .Find(f => f.SerialNumber.ToUpper().Trim() == Line.Serialnumber.ToUpper().Trim() &&
                                   f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                    }

                    SerialSTQIndex = bsStockTakeQ.IndexOf(SerialSTQ);

                    if (SerialSTQIndex == -1)
                    {
                        // A serial not in the loaded rows is also looked up in every queue row of
                        // this MasterID, whatever its user, bin or warehouse, so rows hidden by
                        // the filters still block a duplicate first count.
                        if (STDB.StockTakeQs.Any(x => x.SerialNumber.ToUpper().Trim() == Line.Serialnumber.ToUpper().Trim() && x.MasterID == MasterID))
                        {
                            SerialExist = true;
                            MelvinixDataLib.General.soundItemNotFound();
                            XtraMessageBox.Show("This serial item is already counted by another user!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            STLine = new StockTakeQ();
                            // A line without a barcode stores its item code as the barcode.
                            STLine.Barcode = Line.Barcode == null ? Line.ItemCode : Line.Barcode;
                            STLine.FirstScanUser = CO == CountOption.FirstCount ? UserName : "NONE";
                            STLine.IsAlias = Line.IsAlias || Line.IsAliasOnly ? true : false;
                            STLine.IsSecondCount = CO == CountOption.SecondCount ? true : false;
                            STLine.IsSerialItem = Line.IsSerialItem;
                            STLine.Location = txtLocation.Text;
                            STLine.MasterID = MasterID;
                            // A serial row always holds quantity 1 in the count being taken, even
                            // in Manual mode.
                            STLine.Qty = CO == CountOption.FirstCount ? 1 : 0;
                            STLine.SCQty = CO == CountOption.SecondCount ? 1 : 0;
                            STLine.SecondScanUser = CO == CountOption.SecondCount ? UserName : "NONE";
                            STLine.SerialNumber = Line.Serialnumber;
                            STLine.SerialStatus = Stocktake.GetSerialNumberStatus(Line.Serialnumber);
                            STLine.STDate = DateTime.Now;
                            STLine.Warehouse = Line.ItemWarehouse.ToUpper().Trim();
                            STLine.StockTakePeriod = MasterPeriodName.Length > 10 ? MasterPeriodName.Substring(0, 10) : MasterPeriodName;
                            STLine.Processed = false;
                            STLine.SecCountDate = DateTime.Now;
                            STLine.SecCountSerialStatus = CO == CountOption.SecondCount ? Stocktake.GetSerialNumberStatus(Line.Serialnumber) : "NONE";
                            STLine.SecCountProcessed = false;
                            STLine.Description = Line.Description;
                            STLine.Bin = txtLocation.Text;
                            STLine.ScannedItemcode = Line.ItemCode;

                            STDB.StockTakeQs.InsertOnSubmit(STLine);
                        }
                    }
                    else if (SerialSTQIndex > -1)
                    {
                        // A serial already in the grid may only be second-counted. SCQty is set to
                        // 1 rather than incremented, so repeat second scans leave it at 1; a
                        // repeated first count is refused.
                        if (CO == CountOption.SecondCount)
                        {
                            bsStockTakeQ.Position = SerialSTQIndex;

                            STLine = (StockTakeQ)bsStockTakeQ.Current;

                            STLine.SCQty = 1;
                            STLine.IsSecondCount = true;
                            STLine.SecondScanUser = UserName;
                            STLine.SecCountDate = DateTime.Now;
                            STLine.SecCountSerialStatus = Stocktake.GetSerialNumberStatus(Line.Serialnumber);
                        }
                        else
                        {
                            SerialExist = true;
                            MelvinixDataLib.General.soundItemNotFound();
                            XtraMessageBox.Show("This serial item is already counted!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                XtraMessageBox.Show("Please scan or enter the Stocktake Location!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The reload ignores the processed filters so the row just saved is shown even if the
            // filters would otherwise hide it.
            if (!SerialExist)
            {
                STDB.SubmitChanges();

                LoadSTQ(true);

                // FindIndex gives the list position of the saved row and GetRowHandle turns it
                // into a grid handle so the row can be focused and checked.
                int rowIndex = STQ.FindIndex(x => x.ID == STLine.ID);
                int rowHandle = gvQueue.GetRowHandle(rowIndex);
                gvQueue.ClearSelection();
                gvQueue.FocusedRowHandle = rowHandle;

                gvQueue.SelectRow(rowHandle);
                gvQueue.RefreshData();

                MelvinixDataLib.General.soundItemAcceptance();
            }



        }
        /// <summary>
        /// Stores the display text, which AddCounted compares with the item's warehouse.
        /// </summary>
        private void luDivsSBDivs_EditValueChanged(object sender, EventArgs e)
        {
            SelectedWarehouse = luDivsSBDivs.Text;
        }
        /// <summary>
        /// Disables Add before posting so the stored line cannot be posted twice; the next
        /// completed scan in Manual mode enables it again.
        /// </summary>
        private void btnAddStock_Click(object sender, EventArgs e)
        {
            btnAddStock.Enabled = false;

            AddCounted(ISCLine);
        }
        /// <summary>
        /// Reloads with the processed filters applied.
        /// </summary>
        private void btnRefreshQueue_Click(object sender, EventArgs e)
        {
            LoadSTQ(false);
        }
        /// <summary>
        /// Keeps G in step with the box; ProcessList reads the check boxes themselves.
        /// </summary>
        private void chkG_CheckedChanged(object sender, EventArgs e)
        {
            G = chkG.Checked;
        }
        private void chkT_CheckedChanged(object sender, EventArgs e)
        {
            T = chkT.Checked;
        }
        private void chkB_CheckedChanged(object sender, EventArgs e)
        {
            B = chkB.Checked;
        }
        /// <summary>
        /// Mirrors the chosen bin into txtLocation, the value AddCounted checks and stamps on new
        /// rows, and reloads only when the queue is filtered by bin.
        /// </summary>
        private void luLocations_EditValueChanged(object sender, EventArgs e)
        {
            SelectedLocation = luLocations.Text;
            txtLocation.Text = SelectedLocation;
            if(!chkAllLocations.Checked)
            {
                LoadSTQ(true);
            }
        }
        /// <summary>
        /// Reloads only when the queue is filtered by user.
        /// </summary>
        private void luUsers_EditValueChanged(object sender, EventArgs e)
        {
            SelectedUser = luUsers.Text;
            if (!chkAll.Checked)
            {
                LoadSTQ(true);
            }
        }
        /// <summary>
        /// Reloads with the new Processed filter value.
        /// </summary>
        private void chkProcessed_CheckedChanged(object sender, EventArgs e)
        {
            Processed = chkProcessed.Checked;
            LoadSTQ(false);
        }


        /// <summary>
        /// On Enter, key code 13, accepts a typed or scanned bin: it must exactly match a loaded
        /// location after trimming, otherwise an error is shown.
        /// </summary>
        private void txtLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                try
                {
                    SelectedLocation = txtLocation.Text.Trim();

                    if (stLocations.Any(x => x.Location == SelectedLocation))
                    {
                        StocktakeLocation STLocation = stLocations.Where(x => x.Location == SelectedLocation).FirstOrDefault();
                        int Index = stLocations.IndexOf(STLocation);
                        // When the index changes, this also raises luLocations_EditValueChanged,
                        // which copies the bin back into txtLocation.
                        luLocations.ItemIndex = Index;

                        if (!chkAllLocations.Checked)
                        {
                            LoadSTQ(true);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Stocktake Location is not valid!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from ProcessList to show "n of total".
        /// </summary>
        private void CounterOH(string Counted)
        {
            lblCount.Text = Counted;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from ProcessList; the progress maximum is the
        /// number of captured IDs.
        /// </summary>
        private void PBValueImport(double PBValue)
        {
            pgbProcess.EditValue = PBValue;
        }
        /// <summary>
        /// After confirmation and at least one checked row, reads each checked row's ID into a new
        /// RecordIds and starts the worker. The process button stays disabled until the worker
        /// completes, and a click while the worker is busy does nothing.
        /// </summary>
        private void btnProcessQueue_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to process selected items?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                if (gvQueue.SelectedRowsCount == 0)
                {
                    XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    int[] selectedRows = gvQueue.GetSelectedRows();
                    RecordIds = new List<int>();
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        int selectedRow = selectedRows[i];
                        // The ID cell is unboxed straight to int.
                        int STQId = (int)gvQueue.GetRowCellValue(selectedRow, "ID");
                        RecordIds.Add(STQId);
                    }

                    if (!bgwProcessQueue.IsBusy)
                    {
                        pgbProcess.Visible = true;
                        lblCount.Visible = true;
                        pgbProcess.Properties.Maximum = RecordIds.Count;
                        pgbProcess.EditValue = 0;
                        btnProcessQueue.Enabled = false;
                        pgpProcessStock.Visible = true;
                        bgwProcessQueue.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Reloads with the new SecCountProcessed filter value.
        /// </summary>
        private void chkSCProcessed_CheckedChanged(object sender, EventArgs e)
        {
            SCProcessed = chkSCProcessed.Checked;
            LoadSTQ(false);
        }
        private void gvQueue_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
        }
        /// <summary>
        /// On a right click over a data cell, records the row handle and shows the remove menu only
        /// when the binding source's current row has not had its first count posted.
        /// </summary>
        private void gvQueue_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hit = gvQueue.CalcHitInfo(e.Location);
                if (hit.HitTest == GridHitTest.RowCell)
                {
                    SelectedRow = hit.RowHandle;
                    int STQId = (int)gvQueue.GetRowCellValue(SelectedRow, "ID");

                    STLine = (StockTakeQ)bsStockTakeQ.Current;
                    if (!STLine.Processed)
                    {
                        pmST.ShowPopup(MousePosition);
                    }
                }
            }
        }

        private void gvQueue_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        private void gvQueue_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// After confirmation, deletes the current row straight in the database by ID;
        /// ExecuteCommand sends {0} as a query parameter. The reload then drops it from the grid.
        /// </summary>
        private void bbtnRemoveSelectedRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                STLine = (StockTakeQ)bsStockTakeQ.Current;
                STDB.ExecuteCommand("DELETE from StockTakeQ where ID = {0}", STLine.ID);
                LoadSTQ(false);
            }
        }
        /// <summary>
        /// Runs on the worker thread; its result is passed to RunWorkerCompleted.
        /// </summary>
        private void bgwProcessQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            e.Result = ProcessList(worker, e);
        }
        /// <summary>
        /// Posts each captured row to a countsheet in order, looking it up in the bound list by ID;
        /// IDs no longer in the list are skipped without counting. The loop walks a copy because
        /// RecordIds is changed inside it. Cancellation is checked once, before the loop.
        /// </summary>
        private Int64 ProcessList(System.ComponentModel.BackgroundWorker worker, DoWorkEventArgs e)
        {
            Int64 nFiles = 0;
            int idx = 0;
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                int Counter = 0;
                try
                {
                    List<int> workingRecordIds = new List<int>(RecordIds);
                    HashSet<string> processedAliases = new HashSet<string>();

                    foreach (int recordID in workingRecordIds)
                    {
                        // The delegate reads Counter when it runs on the UI thread, which can be
                        // after later increments.
                        lblCount.BeginInvoke((MethodInvoker)(() => { CounterOH(Counter.ToString() + " of " + workingRecordIds.Count.ToString()); }));
                        StockTakeQ STLine = bsStockTakeQ.List.OfType<StockTakeQ>().FirstOrDefault(f => f.ID == recordID);

                        if (STLine == null)
                        {
                            continue;
                        }

                        // Alias processing
                        if (STLine.IsImport && STLine.IsAlias)
                        {
                            if (processedAliases.Contains(STLine.ScannedItemcode))
                            {
                                RecordIds.Remove(recordID);
                                continue;
                            }

                            processedAliases.Add(STLine.ScannedItemcode);

                            // Collects every other loaded row with the same item code, alias or
                            // not, and removes their IDs from RecordIds.
                            var duplicateIDs = bsStockTakeQ.List.OfType<StockTakeQ>()
                                .Where(f => f.ScannedItemcode == STLine.ScannedItemcode && f.ID != recordID)
                                .Select(f => f.ID)
                                .ToList();

                            foreach (var id in duplicateIDs)
                            {
                                RecordIds.Remove(id);
                            }
                        }

                        // Processing
                        System.Threading.Thread.Sleep(10);
                        // Posts the row using the Groups, Types and Brands options, the master,
                        // the import flag and the row's on-hand value.
                        Stocktake.PostToCountsheet(STLine, chkG.Checked, chkT.Checked, chkB.Checked, MasterID, STLine.IsImport,STLine.OnHand);

                        Counter++;
                        pgbProcess.BeginInvoke((MethodInvoker)(() => { PBValueImport(Counter); }));
                    }
                }
                catch (Exception ex)
                {
                    // Rethrowing ends the loop; the worker hands the exception to
                    // RunWorkerCompleted as e.Error, and rows posted before it are not undone
                    // here.
                    throw;
                }
            }

            return nFiles;
        }
        /// <summary>
        /// Runs on the UI thread: hides progress, re-enables processing, reports any error, then
        /// reloads with the filters so posted rows drop out of the default view.
        /// </summary>
        private void bgwProcessQueue_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pgbProcess.Visible = false;
            lblCount.Visible = false;
            btnProcessQueue.Enabled = true;

            pgpProcessStock.Visible = false;
            if (e.Error != null)
            {
                XtraMessageBox.Show("Processing stopped with an error. The items processed before it are saved.\r\n\r\n" + e.Error.Message,
                    "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            LoadSTQ(false);
        }

        /// <summary>
        /// Opens the import form for the chosen option as a modal dialog, passing the period and
        /// master. After it closes, whatever the dialog result, the queue reloads with the
        /// processed filters ignored.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            switch (importOption)
            {
                case ImportOption.BarcodesOnly:
                    frmImportBarcodes importBarcodesForm = new frmImportBarcodes();
                    importBarcodesForm.StocktakePeriod = MasterPeriodName;
                    importBarcodesForm.MasterID = MasterID;
                    importBarcodesForm.ShowDialog();
                    break;

                case ImportOption.Complex:
                    frmImportExelCountsheet importComplexForm = new frmImportExelCountsheet();
                    importComplexForm.StocktakePeriod = MasterPeriodName;
                    importComplexForm.MasterID = MasterID;
                    importComplexForm.ShowDialog();
                    break;
            }

            LoadSTQ(true);
        }
        /// <summary>
        /// Shows the flyout holding rgGroups beside the Import button unless it is already open; it
        /// is called on mouse enter so the option can be picked before clicking.
        /// </summary>
        private void EnsureShowBeakForm()
        {
            if (flyoutPanel.FlyoutPanelState.IsActive)
                return;
            flyoutPanel.ShowBeakForm(GetHotPoint());
        }

        /// <summary>
        /// Top centre of btnImport in screen coordinates; at its designed width of 97 that is
        /// client point (48, 0).
        /// </summary>
        private Point GetHotPoint()
        {
            Point pnt = new Point(btnImport.Width / 2, 0);
            return btnImport.PointToScreen(pnt);
        }
        /// <summary>
        /// Prints the rows currently in STQ, so the report follows the same filters as the grid.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Reports.rptSTScanQueue rptSTQ = new Reports.rptSTScanQueue();
            rptSTQ.bsData.DataSource = STQ;
            rptSTQ.Parameters["StocktakePeriod"].Value = MasterPeriodName;
            DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(rptSTQ);
            printTool.ShowPreview();
        }
        /// <summary>
        /// For each distinct item code in this master that is a serial item, converts rows whose
        /// Barcode differs from ScannedItemcode, ignoring case and outer spaces. The old barcode
        /// becomes the serial number, the barcode becomes the item code, and the serial status is
        /// looked up. For example, Barcode "ABC" on item "XYZ" becomes SerialNumber "ABC", Barcode
        /// "XYZ". Each converted row is saved at once.
        /// </summary>
        private void btnCheckFirearms_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to Check Firearms?", "Firearm Check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                List<string> items = new List<string>();

                items = STDB.StockTakeQs.Where(x => x.MasterID == MasterID).Select(x => x.ScannedItemcode).Distinct().ToList();
                foreach (string item in items)
                {
                    if (InventoryDLLINQ.IsSerialInvItem(item))
                    {
                        List<StockTakeQ> uSTQ = STDB.StockTakeQs.Where(x => x.MasterID == MasterID && x.ScannedItemcode == item).ToList();
                        foreach (StockTakeQ searchSTQ in uSTQ)
                        {
                            if (searchSTQ.Barcode.ToUpper().Trim() != searchSTQ.ScannedItemcode.ToUpper().Trim())
                            {
                                searchSTQ.SerialNumber = searchSTQ.Barcode;
                                searchSTQ.IsSerialItem = true;
                                searchSTQ.Barcode = searchSTQ.ScannedItemcode;
                                searchSTQ.SerialStatus = Stocktake.GetSerialNumberStatus(searchSTQ.SerialNumber);
                                STDB.SubmitChanges();
                            }
                        }
                    }
                }

                LoadSTQ(false);
            }
        }

        /// <summary>
        /// Maps the flyout's radio index to importOption; any other index leaves it unchanged.
        /// </summary>
        private void rgGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup rgG = sender as RadioGroup;
            if (rgG == null)
                return;
            switch (rgG.SelectedIndex)
            {
                case 0:
                    importOption = ImportOption.BarcodesOnly;
                    break;
                case 1:
                    importOption = ImportOption.Complex;
                    break;
            }
        }

        /// <summary>
        /// Hovering over Import opens the option flyout.
        /// </summary>
        private void btnImport_MouseEnter(object sender, EventArgs e)
        {
            EnsureShowBeakForm();
        }
    }
}
