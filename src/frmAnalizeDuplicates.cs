/*
 * Shows the stocktake duplicate records returned by Stocktake.GetSTDuplicates for the master ID
 * and period the caller sets, and lets the user delete checked rows. Find Duplicates replaces the
 * list ST and binds it to the grid. Remove Selected, after a Yes confirmation, deletes each
 * checked row from the StockTake table by its ID, then removes the same objects from ST and
 * refreshes the grid without querying again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuateLin
{
    public partial class frmAnalizeDuplicates : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set these two before Find Duplicates is clicked; otherwise 0 and an empty period are
        /// passed.
        /// </summary>
        public int StocktakeMasterID = 0;
        public string StocktakePeriod = "";
        List<Stocktake.StocktakeAnalysis> ST = new List<Stocktake.StocktakeAnalysis>();
        List<Stocktake.StocktakeAnalysis> SelectedST = new List<Stocktake.StocktakeAnalysis>();
        #region cscor
        public frmAnalizeDuplicates()
        {
            InitializeComponent();
        }
        #endregion 
        private void frmAnalizeDuplicates_Load(object sender, EventArgs e)
        {
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnFindDuplicates_Click(object sender, EventArgs e)
        {
            ST = Stocktake.GetSTDuplicates(StocktakeMasterID,StocktakePeriod);
            bsStockTake.DataSource = ST;
        }

        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to remove selected items?", "Stocktake", MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                SelectedST = new List<Stocktake.StocktakeAnalysis>();
                if (gvCountSheet.SelectedRowsCount == 0)
                {
                    XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Row handles of the rows ticked in the check box column.
                    int[] SelectedItemList = gvCountSheet.GetSelectedRows();
                    for (int i = 0; i < SelectedItemList.Length; i++)
                    {
                        int rowindex = SelectedItemList[i];
                        int ID = (int)gvCountSheet.GetRowCellValue(rowindex, colID);
                        SelectedST.Add((Stocktake.StocktakeAnalysis)gvCountSheet.GetRow(rowindex));

                        // Each row gets its own context and its own DELETE, with ID passed as the
                        // {0} parameter.
                        using (STDataContext db = new STDataContext())
                        {
                            db.ExecuteCommand("DELETE FROM StockTake where ID = {0}", ID);
                        }

                    }
                    // Rows leave ST only after the loop, so the row handles read above stay valid
                    // while it runs.
                    foreach (Stocktake.StocktakeAnalysis item in SelectedST)
                        ST.Remove(item);
                    // List<T> sends no change notices, so the binding is reset to make the grid
                    // show the shorter list.
                    bsStockTake.ResetBindings(false);
                    gvCountSheet.RefreshData();
                }
            }
               
        }
    }
}
