/*
 * Stand-in for the maker's MelvinixCore.clsFormView: opens the ERP's screens. The ERP's inventory
 * screen is a host program, not rebuilt: ViewInventory opens a plain window that shows the item's
 * inventory record (its dbo.Inventory row, field by field) and its warehouse rows
 * (dbo.InventoryWarehouse).
 */
using System.Linq;
using System.Windows.Forms;
using MelvinixDataLib;

namespace MelvinixCore
{
    /// <summary>Opens the ERP's screens.</summary>
    public static class clsFormView
    {
        /// <summary>Shows the item's inventory record; as a dialog (the caller waits) when asDialog.</summary>
        public static void ViewInventory(string itemCode, bool asDialog = false)
        {
            Inventory item;
            object[] warehouses;
            using (var db = new MelvinixDataContext())
            {
                item = db.Inventories.FirstOrDefault(x => x.PartNumber == itemCode);
                warehouses = db.InventoryWarehouses.Where(x => x.PartNumber == itemCode).ToList()
                    .Select(x => new { x.WareHouse, OnHandQty = x.OnHandQty ?? 0, x.ConsOHQty }).ToArray();
            }
            var form = new Form { Name = "frmInventoryView", Text = "Inventory - " + itemCode, Width = 520, Height = 560, StartPosition = FormStartPosition.CenterParent };
            var fields = new DataGridView { Name = "grdInventory", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            fields.Columns.Add("Field", "Field");
            fields.Columns.Add("Value", "Value");
            if (item == null)
            {
                fields.Rows.Add("PartNumber", itemCode + " is not in the inventory");
            }
            else
            {
                foreach (var p in typeof(Inventory).GetProperties())
                {
                    fields.Rows.Add(p.Name, p.GetValue(item));
                }
            }
            var stock = new DataGridView { Name = "grdWarehouses", Dock = DockStyle.Bottom, Height = 150, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = warehouses };
            form.Controls.Add(fields);
            form.Controls.Add(stock);
            if (asDialog)
            {
                form.ShowDialog();
                form.Dispose();
            }
            else
            {
                form.Show();
            }
        }
    }
}
