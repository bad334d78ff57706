/*
 * Manages stocktake bin records: it lists them, creates numbered ones, removes unused ones and
 * prints labels for them. On load, every StocktakeLocations row is read through STDB, sorted by
 * Location, and bound to the grid through bsStocktakeLocation. Create builds names as prefix, dash
 * and number, skips numbers already in the database, and inserts the batch in one submit. Remove
 * and print act only on the rows ticked in the grid's check-box column. Create and remove both end
 * with LoadLocations, so the grid is re-read from the database after each change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Security.Cryptography;
using DevExpress.XtraGrid.Columns;
using MelvinixLabel;

namespace QuateLin
{
    public partial class frmStocktakeLocations : DevExpress.XtraEditors.XtraForm
    {


        /// <summary>
        /// Replaced by each LoadLocations call and bound to the grid, so it always holds the last
        /// rows read.
        /// </summary>
        List<StocktakeLocation> stLocations = new List<StocktakeLocation>();
        /// <summary>
        /// Holds only the batch being created; each create click starts a new list.
        /// </summary>
        List<StocktakeLocation> stLocationsTemp = new List<StocktakeLocation>();

        /// <summary>
        /// One data context is shared by loading, creating and removing for the whole life of the
        /// form.
        /// </summary>
        STDataContext STDB = new STDataContext();

        public frmStocktakeLocations()
        {
            InitializeComponent();
        }

        private void frmStocktakeLocations_Load(object sender, EventArgs e)
        {
            LoadLocations();
        }

        private void LoadLocations()
        {
             // Sorting is on the Location text, so STL-100 comes before STL-99.
             stLocations = STDB.StocktakeLocations.OrderBy(x => x.Location).ToList();
             this.bsStocktakeLocation.DataSource = stLocations;

        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCreateLocations_Click(object sender, EventArgs e)
        {

            DialogResult iRes = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to create stocktake locations?", "Create Locations", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (iRes == DialogResult.Yes)
            {
                stLocationsTemp = new List<StocktakeLocation>();

                // The designer forces upper case and a maximum of 9 characters; an empty prefix
                // gives names such as "-100".
                string prefix = ((TextEdit)this.txtPreFix).Text;
                int start;
                // If the start text does not parse, the method returns before anything is built or
                // saved.
                if (!int.TryParse(((TextEdit)this.txtStart).Text.Trim(), out start))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Please enter a valid start number.", "Create Locations", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The spin edit is limited to 1–100, so the loop runs between 1 and 100 times.
                int iNoLocations = Convert.ToInt32(seNoOfLocations.Value);

                for (int i = 0; i < iNoLocations; i++)
                {

                    string newLocation = prefix + "-" + start;
                    // Each candidate name is checked against the database. With start 100, three
                    // bins and STL-101 already stored, this yields STL-100, STL-102 and STL-103.
                    while (STDB.StocktakeLocations.Any(x => x.Location == newLocation))
                    {
                        start++;
                        newLocation = prefix + "-" + start;
                    }
                    // Steps past the number just used so the next bin in this batch cannot repeat
                    // it, because unsaved names are not found by the query above.
                    start++;

                    StocktakeLocation stl = new StocktakeLocation();
                    stl.Location = (newLocation);

                    stLocationsTemp.Add(stl); 
                
                }
                
                // Nothing is written until SubmitChanges, which inserts the whole batch together.
                STDB.StocktakeLocations.InsertAllOnSubmit(stLocationsTemp);
                STDB.SubmitChanges();

                LoadLocations();     
            }
        }

        private void btnRemoveLocations_Click(object sender, EventArgs e)
        {
            

            DialogResult iRes = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to remove selected locations?", "Remove Locations", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (iRes == DialogResult.Yes)
            {

                //Check if any rows are selected
                if (gvLocations.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // Handles of the ticked rows only.
                int[] selectedRowHandles = gvLocations.GetSelectedRows();

                for (int i = 0; i < selectedRowHandles.Length; i++)
                {
                    int selectedRowHandle = selectedRowHandles[i];

                    // ID comes from a hidden grid column and is the key used by the delete below.
                    int ID = Convert.ToInt32(gvLocations.GetRowCellValue(selectedRowHandle, "ID"));
                    string STLocation = gvLocations.GetRowCellValue(selectedRowHandle, "Location").ToString();

                    // The bin counts as in use if any StockTakes row has the same location,
                    // ignoring case and surrounding spaces. A bin in use gets its own warning and
                    // is skipped, and the loop continues.
                    bool iLocCheck = STDB.StockTakes.Any(x => x.Location.ToUpper().Trim() == STLocation.ToUpper().Trim());
                    if (iLocCheck)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Stocktake Location - " + STLocation + " is in use and cannot be deleted.", "Locations", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    else
                    {
                        // Runs straight away against the database, outside SubmitChanges; {0} is
                        // passed as a command parameter.
                        STDB.ExecuteCommand(@"DELETE FROM StocktakeLocations where ID = {0}", ID);
                    }


                }

                // Re-read so that deleted bins leave the grid.
                LoadLocations();
            }
        }

        private void btnPrintLabels_Click(object sender, EventArgs e)
        {
            DialogResult iRes = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to print selected location labels?", "Print Locations", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (iRes == DialogResult.Yes)
            {

                //Check if any rows are selected
                if (gvLocations.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                int[] selectedRowHandles = gvLocations.GetSelectedRows();

                Parameter P = new Parameter();
                // Label settings come from the first Parameters row of a separate labels data
                // context, which is disposed once that row is read.
                using (var FL = new LINQLabelsDataContext())
                {
                    P = FL.Parameters.Select(x => x).FirstOrDefault();
                }
                
                var StocktakeLocationLabels = new List<FALabels.StocktakeLocationLabel>();

                for (int i = 0; i < selectedRowHandles.Length; i++)
                {
                    int selectedRowHandle = selectedRowHandles[i];

                    int ID = Convert.ToInt32(gvLocations.GetRowCellValue(selectedRowHandle, "ID"));
                    string STLocation = gvLocations.GetRowCellValue(selectedRowHandle, "Location").ToString();


                    var iLabel = new FALabels.StocktakeLocationLabel();
                    {
                        // The logo is left empty on each label; logo bytes go to the print call
                        // separately.
                        iLabel.Logo = (Image)null;
                        iLabel.Location = STLocation;

                        StocktakeLocationLabels.Add(iLabel);

                    }

                }

                // Prints every label in one call, in selected-row order, with the width and height
                // from the parameters row converted to whole numbers.
                FALabels.PrintStocktakelocationlabel(StocktakeLocationLabels, P.LogoLabels.ToArray(), Convert.ToInt32(P.Label1Width), Convert.ToInt32(P.Label1Height));
            }

        }
    }
}
