using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MelvinixCore.UserControls;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The scan queue screen, opened as the landing screen opens it, and the rules its jobs rest on.</summary>
    [Collection("db")]
    public class ScanQueueTests
    {
        public ScanQueueTests(DatabaseFixture db)
        {
            Reset();
            Sql("INSERT INTO StocktakeLocations (Location) VALUES ('A-1')");
            Sql("INSERT INTO StocktakeLocations (Location) VALUES ('A-2')");
        }

        private static frmScanQue Open(StocktakePeriod sheet, bool g = false)
        {
            return Ui.Show(new frmScanQue { MasterID = sheet.MasterID, MasterPeriodName = "P1", G = g, T = false, B = false });
        }

        /// <summary>Types a bin and presses Enter, as the user chooses the bin.</summary>
        private static void Bin(frmScanQue form, string bin)
        {
            var box = Ui.Get<TextEdit>(form, "txtLocation");
            box.Text = bin;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            Application.DoEvents();
        }

        private static void Scan(frmScanQue form, string code)
        {
            Ui.Get<ctrlItemScanLine>(form, "ISL").EnterFromExternal(code);
            Application.DoEvents();
        }

        private static List<StockTakeQ> Queue()
        {
            using (var cntx = new STDataContext())
                return cntx.StockTakeQs.OrderBy(x => x.ID).ToList();
        }

        private static List<StockTake> Lines()
        {
            using (var cntx = new STDataContext())
                return cntx.StockTakes.OrderBy(x => x.ID).ToList();
        }

        /// <summary>Ticks every row of the queue and processes them (the question must be answered Yes).</summary>
        private static void Process(frmScanQue form)
        {
            var grid = Ui.Get<GridView>(form, "gvQueue");
            for (int i = 0; i < grid.RowCount; i++)
                grid.SelectRow(i);
            Ui.Click(form, "btnProcessQueue");
            Ui.Wait(() => Ui.Get<SimpleButton>(form, "btnProcessQueue").Enabled);
        }

        /// <summary>Runs an action on a screen of type T once it is shown (modally by the screen under test).</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        [Fact]
        public void ScanningCountsItemsIntoTheQueueAtTheChosenBin()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var boxes = new MessageBoxes())
            using (var form = Open(sheet))
            {
                Assert.Equal("WH1", Ui.Get<LookUpEdit>(form, "luDivsSBDivs").Text);
                Assert.Equal(melvinix.PubClass.PUserName, Ui.Get<LookUpEdit>(form, "luUsers").EditValue);

                Bin(form, "A-1");
                Scan(form, "BC1");
                Scan(form, "BC1");
                StockTakeQ line = Queue().Single();
                Assert.Equal(2, line.Qty);
                Assert.Equal("A-1", line.Bin.Trim());
                Assert.Equal("P1", line.ScannedItemcode);
                Assert.Equal(1, Ui.Get<GridView>(form, "gvQueue").RowCount);
                Assert.Empty(boxes.Texts);

                Ui.Click(form, "btnClose");
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void ManualQuantityIsAddedWithTheButton()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Ui.Get<RadioGroup>(form, "rgAM").SelectedIndex = 1;
                Ui.Get<SpinEdit>(form, "seManualAdjust").Value = 4;
                Scan(form, "BC1");
                Assert.Empty(Queue());
                Ui.Click(form, "btnAddStock");
                Assert.Equal(4, Queue().Single().Qty);
            }
        }

        [Fact]
        public void ProcessingPostsTheTickedLinesToSheetsPerGroup()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3, group: "H");
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                Scan(form, "BC2");
                Ui.Get<CheckEdit>(form, "chkG").Checked = true;
                Process(form);

                Assert.Equal(new[] { "G", "H" }, Lines().Select(x => x.InvGroup.Trim()).OrderBy(x => x));
                Assert.Equal(new[] { 1.0, 1.0 }, Lines().Select(x => x.CountQty));
                using (var cntx = new STDataContext())
                    Assert.Equal(2, cntx.StocktakePeriods.Count(x => x.MasterID == sheet.MasterID && x.IsByGTB && x.InvGroup != "*"));
                Assert.All(Queue(), q => Assert.True(q.Processed));
                Assert.Equal(0, Ui.Get<GridView>(form, "gvQueue").RowCount);
            }

            // Without the AdvancedInventory right the queue can't be processed.
            Sql("UPDATE Users SET AdvancedInventory = 0");
            using (var form = Open(sheet))
                Assert.False(Ui.Get<SimpleButton>(form, "btnProcessQueue").Enabled);
        }

        [Fact]
        public void SecondCountIsScannedAfterTheFirstIsProcessedAndVariesAgainstItsOnHand()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.Yes, DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                var count = Ui.Get<RadioGroup>(form, "rgOptions");
                count.SelectedIndex = 1;
                Scan(form, "BC1");
                Assert.Contains("2nd Count NOT allowed! Please select 1st Count option.", boxes.Texts);
                count.SelectedIndex = 0;
                Process(form);
                Assert.Equal(5, Lines().Single().OnHandQty);

                // 3 received after the first count: the second count of 8 matches 5 + 3.
                Sql("DELETE FROM GRVHeader");
                Sql("DELETE FROM GRVLine");
                Sql("INSERT INTO GRVHeader (GRVNumber, DeliveryDate, IsConsignment) VALUES ('GRV1', @p0, 0)", DateTime.Now);
                Sql("INSERT INTO GRVLine (GRVNumber, PartNumber, AliasItemcode, Warehouse, Qty) VALUES ('GRV1', 'P1', 'NA', 'WH1', 3)");
                Sql("UPDATE InventoryWarehouse SET OnHandQty = 8");
                System.Threading.Thread.Sleep(1000);
                Ui.Get<CheckEdit>(form, "chkProcessed").Checked = true;
                Scan(form, "BC1");
                Assert.Contains("1st Count already processed! Please select 2nd Count option.", boxes.Texts);
                count.SelectedIndex = 1;
                Ui.Get<RadioGroup>(form, "rgAM").SelectedIndex = 1;
                Ui.Get<SpinEdit>(form, "seManualAdjust").Value = 7;
                Scan(form, "BC1");
                Ui.Click(form, "btnAddStock");
                Assert.Equal(7, Queue().Single().SCQty);
                Process(form);
            }
            StockTake line = Lines().Single();
            Assert.Equal(7, line.SecCountQty);
            Assert.Equal(-1, line.SecVariance);
            Assert.True(Queue().Single().SecCountProcessed);
        }

        [Fact]
        public void TheQueueIsFilteredByBinUserAndProcessedStateAndReloaded()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            Sql("INSERT INTO Users (UserName, DefaultWarehouse, DefaultBranch, StocktakeFinalise, AdvancedInventory) VALUES ('other', 'WH1', 'B1', 0, 0)");
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvQueue");
                Bin(form, "A-1");
                Scan(form, "BC1");
                Bin(form, "A-2");
                Scan(form, "BC2");
                Assert.Equal(1, grid.RowCount);
                Ui.Get<LookUpEdit>(form, "luLocations").ItemIndex = 0;
                Assert.Equal("P1", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);

                // All bins, then another user's lines only.
                Ui.Get<CheckEdit>(form, "chkAllLocations").Checked = true;
                Ui.Click(form, "btnRefreshQueue");
                Assert.Equal(2, grid.RowCount);
                Sql("UPDATE StockTakeQ SET FirstScanUser = 'other' WHERE ScannedItemcode = 'P2'");
                Ui.Get<CheckEdit>(form, "chkAll").Checked = false;
                Ui.Get<LookUpEdit>(form, "luUsers").EditValue = "other";
                Assert.Equal("P2", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                Assert.Equal(1, grid.RowCount);

                // Processed lines show only with the processed filter.
                Ui.Get<CheckEdit>(form, "chkAll").Checked = true;
                Sql("UPDATE StockTakeQ SET Processed = 1 WHERE ScannedItemcode = 'P2'");
                Ui.Click(form, "btnRefreshQueue");
                Assert.Equal("P1", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                Ui.Get<CheckEdit>(form, "chkProcessed").Checked = true;
                Assert.Equal("P2", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                Sql("UPDATE StockTakeQ SET SecCountProcessed = 1 WHERE ScannedItemcode = 'P2'");
                Ui.Get<CheckEdit>(form, "chkSCProcessed").Checked = true;
                Assert.Equal(1, grid.RowCount);
            }
        }
    }
}
