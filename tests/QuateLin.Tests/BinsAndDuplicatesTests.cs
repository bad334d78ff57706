/*
 * Drives the stocktake bins screen and the duplicates screen by filling their editors and clicking
 * their buttons, then checks the stored locations, the StockTake table and the grids. The "db"
 * collection shares one DatabaseFixture, and xUnit does not run tests in the same collection in
 * parallel. Each MessageBoxes is built with a series of dialog results before the form opens. Its
 * Texts are then searched for the message a step should have shown.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The stocktake bins and duplicates screens, driven through their buttons.</summary>
    [Collection("db")]
    public class BinsAndDuplicatesTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so Reset runs once before each test here.
        /// </summary>
        public BinsAndDuplicatesTests(DatabaseFixture db)
        {
            Reset();
        }

        private static string[] Bins()
        {
            // A fresh context per call reads what the form has committed; ordering by name lets
            // the tests compare whole arrays.
            using (var cntx = new STDataContext())
                return cntx.StocktakeLocations.OrderBy(x => x.Location).Select(x => x.Location).ToArray();
        }

        [Fact]
        public void BinsAreCreatedListedRemovedAndPrinted()
        {
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.Yes))
            using (var form = Ui.Show(new frmStocktakeLocations()))
            {
                // Prefix "A", start 100 and a count of 3 yield the names A-100, A-101 and A-102.
                Ui.Get<DevExpress.XtraEditors.TextEdit>(form, "txtPreFix").Text = "A";
                Ui.Get<DevExpress.XtraEditors.TextEdit>(form, "txtStart").Text = "100";
                Ui.Get<DevExpress.XtraEditors.SpinEdit>(form, "seNoOfLocations").Value = 3;
                Ui.Click(form, "btnCreateLocations");
                Assert.Equal(new[] { "A-100", "A-101", "A-102" }, Bins());
                var grid = Ui.Get<GridView>(form, "gvLocations");
                Assert.Equal(3, grid.RowCount);

                // A-100 is used on a count line, so it stays.
                StocktakePeriod sheet = Period("P1");
                Item("P1", "BC1", 5);
                Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
                // Every count line now carries bin A-100, which makes that bin in use.
                Sql("UPDATE StockTake SET Location = 'A-100'");
                // Rows 0 and 1 are A-100 and A-101; only A-101 goes, and a message names A-100 as
                // in use.
                grid.SelectRow(0);
                grid.SelectRow(1);
                Ui.Click(form, "btnRemoveLocations");
                Assert.Equal(new[] { "A-100", "A-102" }, Bins());
                Assert.Contains(boxes.Texts, t => t.Contains("A-100 is in use"));

                // The label printer's stand-in previews the ticked bins' labels.
                Sql("INSERT INTO Parameters (LogoLabels, Label1Width, Label1Height) VALUES (@p0, 100, 50)", new byte[] { 0, 1, 2 });
                // Clearing first leaves only row 0 ticked for printing.
                grid.ClearSelection();
                grid.SelectRow(0);
                Ui.Click(form, "btnPrintLabels");
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Name == "frmLabelPreview" && f.Controls["lblSettings"].Text.Contains("logo 3 bytes"));

                // Creating again from the same start skips the names already there.
                Ui.Get<DevExpress.XtraEditors.SpinEdit>(form, "seNoOfLocations").Value = 1;
                // One name from start 100: A-100 already exists, so A-101 is added back.
                Ui.Click(form, "btnCreateLocations");
                Assert.Equal(new[] { "A-100", "A-101", "A-102" }, Bins());
                Ui.Click(form, "btnClose");
                // Closing disposes the form.
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void DuplicatesAreFoundAndTheTickedOnesRemoved()
        {
            // Adding the same item twice gives two matching lines for the screen to find.
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");

            using (var boxes = new MessageBoxes(DialogResult.Yes))
            using (var form = Ui.Show(new frmAnalizeDuplicates { StocktakeMasterID = sheet.MasterID, StocktakePeriod = "P1" }))
            {
                Ui.Click(form, "btnFindDuplicates");
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                Assert.Equal(2, grid.RowCount);
                // Only the second of the two lines is ticked, so one copy stays in the table and
                // the grid.
                grid.SelectRow(1);
                Ui.Click(form, "btnRemoveSelected");
                Assert.Equal(1, Number("SELECT COUNT(*) FROM StockTake"));
                Assert.Equal(1, grid.RowCount);
                Ui.Click(form, "btnClose");
            }
        }
    }
}
