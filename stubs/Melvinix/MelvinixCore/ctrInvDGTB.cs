/*
 * Stand-in for the maker's MelvinixCore.ctrInvDGTB: the division (warehouse), group, type and
 * brand filter of the ERP's inventory screens. Its worker bgwLoadGTB starts when the control is
 * first shown and reads the lists from the ERP tables (warehouses from dbo.WareHouse; groups,
 * types and brands from dbo.Inventory's InventoryGroup, InventoryType and InventoryCategory); each
 * list starts with "*" (no filter). The combos are filled before the hosts' RunWorkerCompleted
 * handlers run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MelvinixDataLib;

namespace MelvinixCore
{
    /// <summary>Warehouse, group, type and brand lists to filter inventory by.</summary>
    public class ctrInvDGTB : XtraUserControl
    {
        /// <summary>The warehouses (divisions).</summary>
        public ComboBoxEdit cmbDivisions = new ComboBoxEdit { Name = "cmbDivisions" };
        /// <summary>The inventory groups.</summary>
        public ComboBoxEdit cmbGroups = new ComboBoxEdit { Name = "cmbGroups" };
        /// <summary>The inventory types.</summary>
        public ComboBoxEdit cmbTypes = new ComboBoxEdit { Name = "cmbTypes" };
        /// <summary>The brands (the items' InventoryCategory).</summary>
        public ComboBoxEdit cmbBrands = new ComboBoxEdit { Name = "cmbBrands" };

        /// <summary>Loads the four lists; RunWorkerCompleted fires once they are in the combos.</summary>
        public BackgroundWorker bgwLoadGTB = new BackgroundWorker();

        /// <summary>Set inside the ERP's inventory screen; the stocktake clears it. The lists are the same either way.</summary>
        public bool IsInventory { get; set; }

        /// <summary>Lays the four labelled combos out and hooks the worker.</summary>
        public ctrInvDGTB()
        {
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            string[] captions = { "Division", "Group", "Type", "Brand" };
            ComboBoxEdit[] combos = { cmbDivisions, cmbGroups, cmbTypes, cmbBrands };
            for (int i = 0; i < 4; i++)
            {
                combos[i].Dock = DockStyle.Fill;
                combos[i].Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                combos[i].Properties.Items.Add("*");
                combos[i].EditValue = "*";
                grid.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                grid.Controls.Add(combos[i], 1, i);
            }
            Controls.Add(grid);
            Height = 110;
            bgwLoadGTB.DoWork += (s, e) => e.Result = LoadLists();
            bgwLoadGTB.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    return;
                }
                var lists = (List<string>[])e.Result;
                for (int i = 0; i < 4; i++)
                {
                    combos[i].Properties.Items.AddRange(lists[i].ToArray());
                }
            };
        }

        /// <summary>Starts loading the lists the first time the control is shown.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!bgwLoadGTB.IsBusy)
            {
                bgwLoadGTB.RunWorkerAsync();
            }
        }

        private static List<string>[] LoadLists()
        {
            using (var db = new MelvinixDataContext())
            {
                return new[]
                {
                    Distinct(db.WareHouses.Select(x => x.WarehouseShortName)),
                    Distinct(db.Inventories.Select(x => x.InventoryGroup)),
                    Distinct(db.Inventories.Select(x => x.InventoryType)),
                    Distinct(db.Inventories.Select(x => x.InventoryCategory)),
                };
            }
        }

        private static List<string> Distinct(IQueryable<string> values)
        {
            return values.Where(x => x != null && x != "").Distinct().ToList()
                .Select(x => x.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(x => x).ToList();
        }
    }
}
