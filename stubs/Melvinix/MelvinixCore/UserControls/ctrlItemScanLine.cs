/*
 * Stand-in for the maker's MelvinixCore.UserControls.ctrlItemScanLine: the scan line of the ERP's
 * screens. A code scanned or typed into txtScanLine (Enter) is looked up as a part number,
 * barcode, alias, alias barcode or serial number (InventoryDLLINQ, dbo.InventorySerialNumber) for
 * the warehouse ThisWarehouse. A found code fills a new ISCLine and disables txtScanLine: that is
 * the host's signal, and the host enables the box again. An unknown code is shown in the control
 * (with the not-found sound) and ticks chkNotFound, with the code in NotFoundItem.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;

namespace MelvinixCore.UserControls
{
    /// <summary>Looks a scanned code up and hands the host the scanned line.</summary>
    public class ctrlItemScanLine : XtraUserControl
    {
        /// <summary>The scanned or typed code; disabled once ISCLine holds a new line.</summary>
        public TextEdit txtScanLine = new ScanTextEdit { Name = "txtScanLine", Dock = DockStyle.Fill };

        /// <summary>Ticked when the last code was not found (NotFoundItem holds it).</summary>
        public CheckEdit chkNotFound = new CheckEdit { Name = "chkNotFound", Dock = DockStyle.Right, Width = 90 };

        private readonly SimpleButton btnSearch = new SimpleButton { Name = "btnSearch", Text = "Search", Dock = DockStyle.Right, Width = 60 };
        private readonly Label lblMessage = new Label { Name = "lblMessage", Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.Firebrick };

        /// <summary>Makes the scan line: text box, search button, not-found tick and message, in one row.</summary>
        public ctrlItemScanLine()
        {
            Height = 24;
            chkNotFound.Properties.Caption = "Not found";
            chkNotFound.Properties.EndInit();
            Controls.Add(txtScanLine);
            Controls.Add(btnSearch);
            Controls.Add(chkNotFound);
            Controls.Add(lblMessage);
            txtScanLine.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    Scan(txtScanLine.Text);
                }
            };
            btnSearch.Click += (s, e) => Scan(txtScanLine.Text);
        }

        /// <summary>The line of the last code found.</summary>
        public ItemScannedLine ISCLine { get; private set; } = new ItemScannedLine();

        /// <summary>The last code that was not found.</summary>
        public string NotFoundItem { get; private set; } = "";

        /// <summary>The warehouse to count in; "*" or empty for the first one that stocks the item.</summary>
        public string ThisWarehouse { get; set; }

        /// <summary>Stocktake look-up (the hosts always set it; prices are not used).</summary>
        public bool IsStocktake { get; set; }

        /// <summary>Wholesale pricing (the hosts always clear it).</summary>
        public bool IsWholesale { get; set; }

        /// <summary>The customer pays tax (the hosts always set it).</summary>
        public bool CustVatable { get; set; }

        /// <summary>When false, a serialised item must be scanned by its serial number.</summary>
        public bool AllowSerialItemSelect { get; set; }

        /// <summary>Shows the search button, which looks the typed code up as Enter does.</summary>
        public bool EnableSearchButton
        {
            get { return btnSearch.Visible; }
            set { btnSearch.Visible = value; }
        }

        /// <summary>Looks up a code the host hands in, as if it had been scanned.</summary>
        public void EnterFromExternal(string code)
        {
            txtScanLine.Text = code;
            Scan(code);
        }

        private void Scan(string code)
        {
            code = (code ?? "").Trim();
            if (code == "")
            {
                return;
            }
            string message;
            ItemScannedLine line = Lookup(code, out message);
            lblMessage.Text = message;
            if (line == null)
            {
                General.soundItemNotFound();
                chkNotFound.Checked = false;
                NotFoundItem = code;
                chkNotFound.Checked = true;
                return;
            }
            chkNotFound.Checked = false;
            NotFoundItem = "";
            ISCLine = line;
            txtScanLine.Text = "";
            txtScanLine.Enabled = false;
        }

        /// <summary>The line for the code, or null with the reason in message.</summary>
        private ItemScannedLine Lookup(string code, out string message)
        {
            message = "";
            ItemLookup found = GetItemCode(code);
            string itemCode = found.IsAlias ? Inventories.GetAliasInventoryItemCode(found.ItemCode) : found.ItemCode;
            if (string.IsNullOrEmpty(itemCode) || (IsSerialInvItem(itemCode) && !AllowSerialItemSelect))
            {
                InventorySerialNumber serial;
                using (var db = new MelvinixDataContext())
                    serial = db.InventorySerialNumbers.Where(x => x.SerialNumber == code).OrderByDescending(x => x.ISID).FirstOrDefault();
                if (serial != null && IsSerialInvItem(serial.PartNumber))
                {
                    var inv = GetInventoryItem(serial.PartNumber);
                    return new ItemScannedLine
                    {
                        ItemCode = serial.PartNumber,
                        Serialnumber = serial.SerialNumber.Trim(),
                        IsSerialItem = true,
                        Barcode = inv.Barcode,
                        Description = GetItemDescription(serial.PartNumber),
                        ItemWarehouse = Warehouse(serial.PartNumber, ref message),
                        InventoryType = inv.InventoryType ?? "",
                        FARegID = serial.FARegID?.ToString() ?? "0",
                        AliasItemCode = "NA",
                        AccType = "GEN",
                        Notes = "",
                    };
                }
                message = string.IsNullOrEmpty(itemCode) ? "Item not found: " + code : itemCode + " is a serialised item: scan its serial number.";
                return null;
            }
            InventoryS item = GetInventoryItem(itemCode);
            if (item == null)
            {
                message = itemCode + " is not in the inventory.";
                return null;
            }
            string warehouse = Warehouse(itemCode, ref message);
            ItemPriceAndCost prices = GetItemPriceAndCosts(itemCode, IsWholesale, false, 0, 0, melvinix.PubClass.MyTaxTypes, CustVatable, "");
            double onHand = InventoryDL.GetInventoryWHOHQty(itemCode, warehouse);
            double consOnHand = InventoryDL.GetInventoryWHOHQtyCons(itemCode, warehouse);
            return new ItemScannedLine
            {
                ItemCode = itemCode,
                Serialnumber = code,
                Barcode = item.Barcode,
                Description = prices.Description,
                ItemWarehouse = warehouse,
                InventoryType = item.InventoryType ?? "",
                IsAlias = item.IsAlias,
                IsAliasOnly = found.IsAlias,
                AliasItemCode = found.IsAlias ? found.ItemCode : "NA",
                NotTally = item.NotTally,
                OnHandQty = onHand,
                ConsOHQty = consOnHand,
                IsConsignment = onHand <= 0 && consOnHand > 0,
                UnitPrice = prices.UnitPrice,
                IntUnitPrice = prices.IntUnitPrice,
                SDCost = prices.SDCost,
                LRCost = prices.LRCost,
                TaxPercentage = prices.TaxPercentage,
                Units = prices.Units,
                FARegID = "0",
                AccType = "GEN",
                Notes = "",
            };
        }

        /// <summary>
        /// ThisWarehouse when the item is stocked there; otherwise the first warehouse that stocks
        /// it, within the user's default branch when branches are enabled. With none, ThisWarehouse
        /// is kept and message says so.
        /// </summary>
        private string Warehouse(string itemCode, ref string message)
        {
            string wanted = (ThisWarehouse ?? "").Trim();
            if (wanted != "" && wanted != "*" && IsItemInWarehouse(itemCode, wanted))
            {
                return wanted;
            }
            string other = IsBranchesEnabled()
                ? Classes.LookupLists.GetDivisionsByBranchList(Classes.LookupLists.GetUserDefaultBranchCode()).Select(x => x.Warehouse).FirstOrDefault(w => IsItemInWarehouse(itemCode, w))
                : GetListItemWarehouses(itemCode)?.Select(x => x.Warehouse).FirstOrDefault();
            if (other == null)
            {
                message = itemCode + " is not in a warehouse.";
                return wanted;
            }
            return other.Trim().ToUpper();
        }

        /// <summary>
        /// The scan box raises EnabledChanged only for its own Enabled, not while its form is
        /// disabled: Mono disables the owner of a modal dialog through Enabled (Windows does not), which
        /// the hosts would take for a finished scan.
        /// </summary>
        private class ScanTextEdit : TextEdit
        {
            protected override void OnEnabledChanged(EventArgs e)
            {
                if (Parent == null || Parent.Enabled)
                {
                    base.OnEnabledChanged(e);
                }
            }
        }
    }
}
