/*
 * Wraps every database read and write the stock-count screens need in static methods. Each one
 * reloads the connectionStrings section, opens its own SqlConnection, runs one parameterised
 * statement and closes it, so no connection, transaction or state is shared between calls. Scans
 * accumulate per location in StockTakeQ and per item in StockTake; the variance methods then
 * derive differences from stored counts, and the finalise methods stamp the frozen figures and set
 * Finalized to 1, the flag the open and finalized checks split on. Warehouse on-hand and
 * consignment quantities change per warehouse in InventoryWarehouse and are rolled up into
 * Inventory by the FromWarehouse methods. SUM helpers total invoice, receipt (GRV), credit and
 * consignment movements since a date, and the stock-list and order methods record required
 * quantities and write purchase order headers and lines.
 */
using MelvinixDataLib;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace QuateLin
{
    /// <summary>
    /// Every method repeats the same setup: RefreshSection drops the cached connectionStrings
    /// section so the lookup after it rereads the config file, and an edited connection string
    /// takes effect on the next call without a restart. Only SqlException is caught anywhere in the
    /// class, and the handlers are empty. A failed read therefore returns the method's starting
    /// default and a failed write changes nothing, with no sign to the caller. If the named entry
    /// is missing, the indexer returns null and reading ConnectionString throws a
    /// NullReferenceException that reaches the caller.
    /// </summary>
    public static class STDL
    {
        /// <summary>
        /// Returns the warehouse of the first InventoryWarehouse row for the item. The query has no
        /// ORDER BY, so for an item stocked in two warehouses the answer depends on the order the
        /// server returns the rows. "NONE" comes back when no row matches or the query fails. A
        /// NULL WareHouse yields an empty string instead, because DBNull.ToString() returns an
        /// empty string.
        /// </summary>
        public static string GetItemWarehouse(string ItemCode)
        {
            string WareHouse = "NONE";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT WareHouse from InventoryWarehouse where Partnumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    // i counts the rows read so that only the first one sets WareHouse; the loop
                    // still reads and discards the rest.
                    int i = 0;
                    while (myReader.Read())
                    {
                        if (i == 0)
                        {
                            WareHouse = myReader.GetValue(0).ToString();
                        }
                        i++;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return WareHouse;
        }

        /// <summary>
        /// Same first-row pattern as GetItemWarehouse, but it reads InventoryType from Inventory
        /// and starts from an empty string. No row, a failed query and a NULL type therefore all
        /// return the same value.
        /// </summary>
        public static string GetItemType(string ItemCode)
        {
            string ItemType = "";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT InventoryType from Inventory where Partnumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    int i = 0;
                    while (myReader.Read())
                    {
                        if (i == 0)
                        {
                            ItemType = myReader.GetValue(0).ToString();
                        }
                        i++;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return ItemType;
        }

        public static double GetInventoryStandardCost(string ItemCode)
        {
            double StandardCost = 0.00;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT StandardCost from Inventory where Partnumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) != DBNull.Value)
                        {
                            StandardCost = Convert.ToDouble(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return StandardCost;
        }

        /// <summary>
        /// Mirror of GetInventoryStandardCost for the LastReceivedCost column, with the same
        /// last-non-NULL-wins rule and the same 0.00 fallback. Its result fits the LRCost argument
        /// of UpdateStockTakeCost, as the standard cost fits the Cost argument.
        /// </summary>
        public static double GetInventoryLastReceivedCost(string ItemCode)
        {
            double LastReceivedCost = 0.00;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT LastReceivedCost from Inventory where Partnumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) != DBNull.Value)
                        {
                            LastReceivedCost = Convert.ToDouble(myReader.GetValue(0));
                        }
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return LastReceivedCost;
        }

        /// <summary>
        /// Existence test: true once at least one InventoryWarehouse row pairs the part with the
        /// warehouse. Further rows only set true again. A failed query leaves false, so an error
        /// looks the same to the caller as an item that is not stocked there.
        /// </summary>
        public static bool IsItemInWarehouse(string ItemCode, string Warehouse)
        {
            bool IsItemInWarehouse = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT WareHouse from InventoryWarehouse where Partnumber = @ItemCode AND WareHouse = @Warehouse", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        IsItemInWarehouse = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsItemInWarehouse;
        }

        /// <summary>
        /// True when an open StockTake row (Finalized = 0) exists for the barcode, period and
        /// warehouse. UpdateStockTakeFinalized sets the flag to 1, after which this check turns
        /// false and IsFinalizedInStockTake turns true for the same key. UpdateStockTakeQty and the
        /// other update methods only change rows that already exist, so a row must first be created
        /// with InsertStockTake before any scan can be added to it.
        /// </summary>
        public static bool IsInStockTake(string Barcode, string Warehouse, string Period)
        {
            bool IsInStockTake = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    // SELECT * only tests whether a row exists; no column of the result is ever
                    // read.
                    SqlCommand myCommand = new SqlCommand("SELECT * from Stocktake where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 0", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsInStockTake = false;
                    while (myReader.Read())
                    {
                        IsInStockTake = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsInStockTake;
        }

        /// <summary>
        /// Same open-row check keyed by SerialNumber instead of Barcode, for items whose units each
        /// have their own StockTake row. Selecting PartNumber rather than * makes no difference,
        /// since only row existence is tested.
        /// </summary>
        public static bool IsInStockTakeSerial(string SerialNum, string Warehouse, string Period)
        {
            bool IsInStockTake = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber from Stocktake where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 0", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsInStockTake = false;
                    while (myReader.Read())
                    {
                        IsInStockTake = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsInStockTake;
        }

        /// <summary>
        /// Counterpart of IsInStockTake for rows already frozen (Finalized = 1). Both checks use
        /// the same key and differ only on the flag. A key with one open and one finalized row
        /// therefore answers true to both, so the two results are not mutually exclusive.
        /// </summary>
        public static bool IsFinalizedInStockTake(string Barcode, string Warehouse, string Period)
        {
            bool IsInStockTake = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT * from Stocktake where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 1 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsInStockTake = false;
                    while (myReader.Read())
                    {
                        IsInStockTake = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsInStockTake;
        }

        /// <summary>
        /// Serial-number version of IsFinalizedInStockTake. It finds the rows
        /// UpdateStockTakeFinalizedSerialItem marks, one serial at a time.
        /// </summary>
        public static bool IsFinalizedInStockTakeSerial(string SerialNum, string Warehouse, string Period)
        {
            bool IsInStockTake = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber from Stocktake where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 1 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsInStockTake = false;
                    while (myReader.Read())
                    {
                        IsInStockTake = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsInStockTake;
        }

        /// <summary>
        /// Adds a scan to the running totals instead of replacing them. With CountQty 5 and
        /// SecCountQty 2, a call with ThisQty 3 and SecQty 1 leaves 8 and 3. Every row matching
        /// barcode, period and warehouse is incremented. The stored variances are not touched here;
        /// UpdateStockTakeVar has to run afterwards for Variance and SecVariance to reflect the new
        /// counts.
        /// </summary>
        public static void UpdateStockTakeQty(string Barcode, string Warehouse, string Period, double ThisQty, int SecQty)
        {

            // Both handlers rethrow a SqlException, and any other exception reaches the caller
            // too, such as one raised by a missing connection string entry.
            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        // AddWithValue infers the SQL type from the argument, so the double
                        // ThisQty is sent as float and SecQty as int. A fractional ThisQty such as
                        // 0.5 is added as is, and any rounding happens according to the CountQty
                        // column type.
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET [CountQty] = CountQty + @ThisQty,SecCountQty = SecCountQty + @SecQty  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@SecQty", SecQty);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                    throw;
                }




            }

            catch (SqlException SQLEx)
            {
                throw;
            }

        }

        /// <summary>
        /// Adds ThisQty onto FinalizedQty for the key, so 10 plus 2 gives 12, incrementally like
        /// UpdateStockTakeQty does for CountQty. FinalizedVar is left as it was;
        /// UpdateStockTakeFinalVar derives it from FinalizedQty and FinalizedOHQty and must be
        /// called after this for the variance to follow.
        /// </summary>
        public static void UpdateStockTakeFinalQty(string Barcode, string Warehouse, string Period, double ThisQty)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET [FinalizedQty] = FinalizedQty + @ThisQty  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Moves StockTake rows between warehouses by rewriting the Warehouse column for the
        /// barcode and period; only rows currently in NotFoundWarehouse change. Afterwards every
        /// other method here must be given the new warehouse to reach those rows. If the target
        /// warehouse already held a row for the same barcode and period, the two now share a key,
        /// and each later update by barcode changes both together.
        /// </summary>
        public static void UpdateStockTakeWareHouse(string Barcode, string NotFoundWarehouse, string Period, string NewWareHouse)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET Warehouse = @NewWareHouse  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @NotFoundWarehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        // A null target is bound as an empty string, because AddWithValue with a
                        // C# null binds no value at all; the rows are then moved to an empty
                        // warehouse name rather than left in place.
                        myCommand.Parameters.AddWithValue("@NewWareHouse", NewWareHouse ?? "");
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@NotFoundWarehouse", NotFoundWarehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Overwrites CountQty and SecCountQty with the given values instead of adding to them as
        /// UpdateStockTakeQty does. With CountQty 8, a recount of 6 leaves 6, not 14. As with the
        /// additive version, UpdateStockTakeVar has to run afterwards so the variances match the
        /// new counts.
        /// </summary>
        public static void UpdateStockTakeQtyRecount(string Barcode, string Warehouse, string Period, double ThisQty, int SecQty)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET [CountQty] = @ThisQty,SecCountQty =  @SecQty  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@SecQty", SecQty);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Recomputes both variances on the server from values already stored, so it only reflects
        /// counts written before it runs. Each variance is the count minus ordinary and consignment
        /// on-hand: CountQty 12, SecCountQty 11, OnHandQty 10 and ConsOnHandQty 3 give Variance -1
        /// and SecVariance -2. In SQL arithmetic a NULL in any of these columns makes the result
        /// NULL.
        /// </summary>
        public static void UpdateStockTakeVar(string Barcode, string Warehouse, string Period)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET [Variance] = CountQty - OnHandQty - ConsOnHandQty, SecVariance = SecCountQty - OnHandQty - ConsOnHandQty where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Sets FinalizedVar to FinalizedQty minus FinalizedOHQty, for example 12 - 10 = 2. Unlike
        /// UpdateStockTakeVar, no consignment quantity is subtracted here. Run it after
        /// UpdateStockTakeFinalQty so the incremented FinalizedQty is the one used.
        /// </summary>
        public static void UpdateStockTakeFinalVar(string Barcode, string Warehouse, string Period)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET [FinalizedVar] = FinalizedQty - FinalizedOHQty where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Freezes a count in one statement. It writes IN and OUT to QtyINAfter and QtyOUTAfter,
        /// stores Qty, OHQty and Var as FinalizedQty, FinalizedOHQty and FinalizedVar, stamps
        /// FinalizedDate and sets Finalized to 1. Var is stored as passed, not derived from Qty and
        /// OHQty; a caller passing Qty 12 and OHQty 10 must pass Var 2 itself, or run
        /// UpdateStockTakeFinalVar afterwards. From then on IsInStockTake no longer finds the row
        /// and IsFinalizedInStockTake does.
        /// </summary>
        public static void UpdateStockTakeFinalized(string Barcode, string Warehouse, string Period, int IN, int OUT, int Qty, int OHQty, int Var)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        // FinalizedDate comes from GETDATE() on the database server, so it follows
                        // the server's clock and time zone, not the client's.
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET QtyINAfter = @IN, QtyOUTAfter = @OUT,FinalizedDate = GETDATE(), FinalizedQty = @Qty ,FinalizedOHQty = @OHQty, FinalizedVar = @Var, Finalized = 1 where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@IN", IN);
                        myCommand.Parameters.AddWithValue("@OUT", OUT);
                        myCommand.Parameters.AddWithValue("@Qty", Qty);
                        myCommand.Parameters.AddWithValue("@OHQty", OHQty);
                        myCommand.Parameters.AddWithValue("@Var", Var);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Same finalising update as UpdateStockTakeFinalized, but the row is found by SerialNumber
        /// instead of Barcode. Only the unit with that serial in the period and warehouse is
        /// frozen; other serials of the same item keep Finalized 0 until finalised one by one.
        /// </summary>
        public static void UpdateStockTakeFinalizedSerialItem(string SerialNumber, string Warehouse, string Period, int IN, int OUT, int Qty, int OHQty, int Var)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET QtyINAfter = @IN, QtyOUTAfter = @OUT,FinalizedDate = GETDATE(), FinalizedQty = @Qty ,FinalizedOHQty = @OHQty, FinalizedVar = @Var, Finalized = 1 where SerialNumber = @SerialNumber AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@IN", IN);
                        myCommand.Parameters.AddWithValue("@OUT", OUT);
                        myCommand.Parameters.AddWithValue("@Qty", Qty);
                        myCommand.Parameters.AddWithValue("@OHQty", OHQty);
                        myCommand.Parameters.AddWithValue("@Var", Var);
                        myCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {
            }


        }

        /// <summary>
        /// Writes both costs onto every StockTake row for the barcode in the period. There is no
        /// warehouse filter, so rows in all warehouses for that barcode receive the same
        /// StandardCost and LastReceivedCost. GetInventoryStandardCost and
        /// GetInventoryLastReceivedCost supply values of this kind and return 0.00 when an item has
        /// no cost, which this method then stores.
        /// </summary>
        public static void UpdateStockTakeCost(string Barcode, string Period, double Cost, double LRCost)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockTake] SET StandardCost = @Cost, LastReceivedCost = @LRCost where Barcode = @Barcode AND StockTakePeriod = @Period ", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Cost", Cost);
                        myCommand.Parameters.AddWithValue("@LRCost", LRCost);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Removes every per-location scan row in StockTakeQ for the barcode, period and warehouse,
        /// across all locations in one statement. The StockTake summary row and the CountQty
        /// already added to it are left as they are, so those totals stay unless
        /// UpdateStockTakeQtyRecount overwrites them.
        /// </summary>
        public static void DeleteStockTakeQ(string Barcode, string Warehouse, string Period)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("DELETE From [StockTakeQ]  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Serial-number form of DeleteStockTakeQ. It deletes the scan rows holding that serial in
        /// the period and warehouse, whatever their location or barcode.
        /// </summary>
        public static void DeleteStockTakeQSerial(string SerialNum, string Warehouse, string Period)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("DELETE From [StockTakeQ]  where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Adjusts one warehouse's OnHandQty by ThisQty in the direction AddOrMinus names.
        /// Inventory.OnHandQty is not changed by this; UpdateInventoryQtyFromWarehouse re-totals it
        /// from the warehouse rows and has to be called afterwards for the item total to follow.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyOH(string ItemCode, double ThisQty, string Warehouse, string AddOrMinus)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                // The sign is trimmed, so " +" and "- " are accepted; it must then be exactly + or
                // -. Anything else, null included (which ?? turns into ""), returns before the
                // database is touched, so an unrecognised sign changes nothing without any error.
                string sign = (AddOrMinus ?? "").Trim();
                if (sign != "+" && sign != "-")
                {
                    return;
                }

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        // Only the checked sign is concatenated into the SQL text; quantity, part
                        // and warehouse stay parameters. For example, OnHandQty 20 with ThisQty 5
                        // and "-" becomes 15. A NULL OnHandQty stays NULL, since NULL plus or
                        // minus a number is NULL in SQL.
                        SqlCommand myCommand = new SqlCommand("UPDATE [InventoryWarehouse] SET [OnHandQty] = [OnHandQty] " + sign + " @ThisQty WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Overwrites one warehouse's OnHandQty with ThisQty and stamps DateOHUpdated with the
        /// server time. UpdateInventoryWarehouseQtyOH, by contrast, adds or subtracts and leaves
        /// the date alone. As there, the Inventory total has to be rolled up separately with
        /// UpdateInventoryQtyFromWarehouse.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyOHNewQty(string ItemCode, double ThisQty, string Warehouse)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [InventoryWarehouse] SET [OnHandQty] =  @ThisQty, DateOHUpdated = GETDATE() WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {
            }

        }



        /// <summary>
        /// Rolls per-warehouse stock up to the item. It sums OnHandQty over every
        /// InventoryWarehouse row for the part through the LINQ to SQL context, then writes the
        /// total to Inventory.OnHandQty through UpdateInventoryQtyOH. NULL quantities count as
        /// zero, so rows of 4, NULL and 6 give 10, and an item with no warehouse rows gets 0.
        /// </summary>
        public static void UpdateInventoryQtyFromWarehouse(string PartNumber)
        {

            try
            {

                double total_qty;
                using (var ctx = new MelvinixDataContext())
                {
                    // ToList brings the quantities into memory so Enumerable.Sum runs on the
                    // client. A SQL SUM over no rows yields NULL, which LINQ to SQL cannot return
                    // as a non-nullable number, whereas Sum over an empty list returns 0.
                    total_qty = ctx.InventoryWarehouses.Where(x => x.PartNumber == PartNumber).Select(x => x.OnHandQty ?? 0).ToList().Sum();
                }

                // The total is read and written in two separate steps with no transaction between
                // them, so a warehouse change committed in between is not reflected until the next
                // roll-up. The write uses its own SqlConnection after the data context has been
                // disposed.
                UpdateInventoryQtyOH(PartNumber, total_qty);


            }

            catch (SqlException SQLEx)
            {
            }

        }

        /// <summary>
        /// Sets Inventory.OnHandQty outright, not by increment, and stamps LastActionDate.
        /// UpdateInventoryQtyFromWarehouse passes it the warehouse total, so calling it directly
        /// with another figure leaves the item out of step with its warehouse rows until the next
        /// roll-up.
        /// </summary>
        public static void UpdateInventoryQtyOH(string ItemCode, double ThisQty)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [Inventory] SET [OnHandQty] = @ThisQty, LastActionDate = GETDATE() WHERE  PartNumber = @ItemCode", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Consignment twin of UpdateInventoryWarehouseQtyOH. It applies the same + or - guard and
        /// trimming, but to ConsOHQty: ConsOHQty 4 with "+" and 2 becomes 6, and an unrecognised
        /// sign leaves it untouched. Inventory.ConsOHQty follows only after
        /// UpdateInventoryQtyFromWarehouseCons.
        /// </summary>
        public static void UpdateInventoryWarehouseConsQtyOH(string ItemCode, double ThisQty, string Warehouse, string AddOrMinus)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                string sign = (AddOrMinus ?? "").Trim();
                if (sign != "+" && sign != "-")
                {
                    return;
                }

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [InventoryWarehouse] SET [ConsOHQty] = [ConsOHQty] " + sign + " @ThisQty WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Overwrites ConsOHQty for one warehouse and stamps DateOHUpdated, the same column the
        /// ordinary new-quantity method stamps. That date alone therefore does not show whether the
        /// on-hand or the consignment quantity was set last.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyConsOHNewQty(string ItemCode, double ThisQty, string Warehouse)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [InventoryWarehouse] SET [ConsOHQty] =  @ThisQty, DateOHUpdated = GETDATE() WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {
            }

        }

        /// <summary>
        /// Consignment roll-up. It totals ConsOHQty over the part's warehouse rows and writes the
        /// result to Inventory.ConsOHQty through UpdateInventoryQtyOHCons. It uses the same
        /// in-memory ToList().Sum() as the on-hand roll-up, so an item with no warehouse rows gets
        /// 0.
        /// </summary>
        public static void UpdateInventoryQtyFromWarehouseCons(string PartNumber)
        {

            try
            {

                double total_qty;
                using (var ctx = new MelvinixDataContext())
                {
                    // The Sum result is assigned straight to a double without ?? 0, so ConsOHQty
                    // has to map to a non-nullable number in the data context. A nullable property
                    // would make Sum return a nullable value, which does not convert to double
                    // implicitly.
                    total_qty = ctx.InventoryWarehouses.Where(x => x.PartNumber == PartNumber).Select(x => x.ConsOHQty).ToList().Sum();
                }

                UpdateInventoryQtyOHCons(PartNumber, total_qty);


            }

            catch (SqlException SQLEx)
            {
            }

        }

        /// <summary>
        /// Sets Inventory.ConsOHQty outright and stamps LastActionDate; it is the consignment
        /// counterpart of UpdateInventoryQtyOH and is fed the warehouse total by
        /// UpdateInventoryQtyFromWarehouseCons.
        /// </summary>
        public static void UpdateInventoryQtyOHCons(string ItemCode, double ThisQty)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [Inventory] SET [ConsOHQty] = @ThisQty, LastActionDate = GETDATE() WHERE  PartNumber = @ItemCode", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Reads OnHandQty for the item in one warehouse and returns 0 when no row matches, the
        /// value is NULL or the query fails. Convert.ToInt32 rounds a fractional value to the nearest integer, with
        /// halves going to the even neighbour, so 7.5 reads as 8 and 6.5 as 6. If several rows
        /// match, the last one read wins.
        /// </summary>
        public static int GetItemWarehouseOHQty(string ItemCode, string WareHouse)
        {
            int OHQty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT OnHandQty from InventoryWarehouse where Partnumber = @ItemCode And WareHouse = @WareHouse", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        OHQty = myReader.GetValue(0) == DBNull.Value ? 0 : Convert.ToInt32(myReader.GetValue(0));
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return OHQty;
        }

        /// <summary>
        /// Consignment counterpart of GetItemWarehouseOHQty. It reads ConsOHQty with the same
        /// last-row-wins rule, the same rounding of fractional values and the same default of 0.
        /// </summary>
        public static int GetItemWarehouseConsOHQty(string ItemCode, string WareHouse)
        {
            int OHQty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT ConsOHQty from InventoryWarehouse where Partnumber = @ItemCode And WareHouse = @WareHouse", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        OHQty = Convert.ToInt32(myReader.GetValue(0));
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return OHQty;
        }

        /// <summary>
        /// Creates the StockTake summary row for one item, period and warehouse. The INSERT names
        /// no columns, so its 33 values must follow the table's column order exactly: the 18
        /// leading parameters, then literal zeros around a GETDATE() in fixed slots, then the four
        /// serial and consignment parameters, then five more zeros. Adding, removing or reordering
        /// a table column makes this statement fail or misplace values. The float costs are sent by
        /// AddWithValue as SQL real.
        /// </summary>
        public static void InsertStockTake(string StockTakePeriod, string PartNumber, string Barcode, string Description, int OnHandQty, int CountQty, int Variance, string Location, float StandardCost, float LastReceivedCost, DateTime STDate, string Warehouse, string InvGroup, string InvType, string InvBrand, int Finalized, int SecCountQty, int SecVariance, int IsSerialItem, string SerialNumber, string SerialStatus, int ConsOHQty)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO StockTake VALUES (@StockTakePeriod ,@PartNumber,@Barcode, @Description,@OnHandQty ,@CountQty,@Variance ,@Location ,@StandardCost ,@LastReceivedCost , @STDate,@Warehouse ,@InvGroup ,@InvType ,@InvBrand ,@Finalized ,@SecCountQty ,@SecVariance ,0,0,GETDATE(),0,0,0,@IsSerialItem ,@SerialNumber ,@SerialStatus ,@ConsOHQty,0,0,0,0,0)", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@StockTakePeriod", StockTakePeriod);
                    myCommand.Parameters.AddWithValue("@PartNumber", PartNumber);
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@Description", Description);
                    myCommand.Parameters.AddWithValue("@OnHandQty", OnHandQty);
                    myCommand.Parameters.AddWithValue("@CountQty", CountQty);
                    myCommand.Parameters.AddWithValue("@Variance", Variance);
                    myCommand.Parameters.AddWithValue("@Location", Location);
                    myCommand.Parameters.AddWithValue("@StandardCost", StandardCost);
                    myCommand.Parameters.AddWithValue("@LastReceivedCost", LastReceivedCost);
                    myCommand.Parameters.AddWithValue("@STDate", STDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    myCommand.Parameters.AddWithValue("@InvGroup", InvGroup);
                    myCommand.Parameters.AddWithValue("@InvType", InvType);
                    myCommand.Parameters.AddWithValue("@InvBrand", InvBrand);
                    myCommand.Parameters.AddWithValue("@Finalized", Finalized);
                    myCommand.Parameters.AddWithValue("@SecCountQty", SecCountQty);
                    myCommand.Parameters.AddWithValue("@SecVariance", SecVariance);
                    myCommand.Parameters.AddWithValue("@IsSerialItem", IsSerialItem);
                    myCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                    myCommand.Parameters.AddWithValue("@SerialStatus", SerialStatus);
                    myCommand.Parameters.AddWithValue("@ConsOHQty", ConsOHQty);
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {
                throw;
            }

        }

        /// <summary>
        /// Adds one scan record for a barcode at a location. IsFirstCount chooses which positional
        /// slot receives Qty and which receives ScanUser. A first count puts Qty in the third slot
        /// and the user in the ninth, with 0 in the eighth and 'NONE' in the tenth; a second count
        /// swaps both pairs. UpdateStockTakeQ later adds to Qty or SCQty and sets FirstScanUser or
        /// SecondScanUser by the same flag.
        /// </summary>
        public static void InsertStockTakeQ(string StockTakePeriod, string Barcode, int Qty, string Location, string Warehouse, string ScanUser, bool IsFirstCount, int Recount, int IsSerialItem, string SerialNumber, string SerialStatus)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    string sqlString;

                    // The flag selects the whole statement, not just a value, because the quantity
                    // and the user must land in different positional slots for each count.
                    if (IsFirstCount)
                    {
                        sqlString = "INSERT INTO StockTakeQ VALUES (@StockTakePeriod,@Barcode,@Qty,@Location, GETDATE(),@Warehouse,@Recount, 0 ,@ScanUser,'NONE', @IsSerialItem,@SerialNumber,@SerialStatus)";
                    }
                    else
                    {
                        sqlString = "INSERT INTO StockTakeQ VALUES (@StockTakePeriod,@Barcode,0,@Location, GETDATE(),@Warehouse,@Recount,@Qty,'NONE',@ScanUser, @IsSerialItem,@SerialNumber,@SerialStatus)";

                    }

                    SqlCommand myCommand = new SqlCommand(sqlString, theConnection);
                    myCommand.CommandType = CommandType.Text;
                    // Each string is coalesced to an empty string, because AddWithValue with a C#
                    // null binds no value and the server then rejects the statement for a missing
                    // parameter.
                    myCommand.Parameters.AddWithValue("@StockTakePeriod", StockTakePeriod ?? "");
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                    myCommand.Parameters.AddWithValue("@Qty", Qty);
                    myCommand.Parameters.AddWithValue("@Location", Location ?? "");
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse ?? "");
                    myCommand.Parameters.AddWithValue("@Recount", Recount);
                    myCommand.Parameters.AddWithValue("@ScanUser", ScanUser ?? "");
                    myCommand.Parameters.AddWithValue("@IsSerialItem", IsSerialItem);
                    myCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber ?? "");
                    myCommand.Parameters.AddWithValue("@SerialStatus", SerialStatus ?? "");
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {
            }

        }



        /// <summary>
        /// True if a scan row already exists for the barcode at this exact location in the period
        /// and warehouse. Having the location in the key keeps counts on different shelves in
        /// separate rows. UpdateStockTakeQ changes nothing when no row matches, so the first scan
        /// at a location needs InsertStockTakeQ.
        /// </summary>
        public static bool IsInStockTakeQ(string Barcode, string Period, string WareHouse, string Location)
        {
            bool InStockTakeQ = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT Barcode FROM [StockTakeQ] WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@WareHouse", WareHouse);
                    myCommand.Parameters.AddWithValue("@Location", Location);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    InStockTakeQ = false;
                    while (myReader.Read())
                    {
                        InStockTakeQ = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return InStockTakeQ;
        }

        /// <summary>
        /// Serial form of IsInStockTakeQ, but without a location in the key. A serial already
        /// scanned anywhere in the warehouse for the period reports true, including when it is
        /// scanned again at a different location.
        /// </summary>
        public static bool IsInStockTakeQSerial(string SerialNum, string Period, string WareHouse)
        {
            bool InStockTakeQ = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SerialNumber FROM [StockTakeQ] WHERE  SerialNumber = @SerialNum And StocktakePeriod = @Period AND Warehouse = @WareHouse", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                    myCommand.Parameters.AddWithValue("@Period", Period);
                    myCommand.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    InStockTakeQ = false;
                    while (myReader.Read())
                    {
                        InStockTakeQ = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return InStockTakeQ;
        }

        /// <summary>
        /// Adds Qty to an existing location scan row. IsFirstCount picks the first-count column Qty
        /// or the second-count column SCQty, and the matching user column is overwritten with
        /// CountUser, so it records the latest person to scan, not the first. For example, Qty 4
        /// plus a further first-count scan of 3 gives 7. Nothing is inserted when no row matches.
        /// </summary>
        public static void UpdateStockTakeQ(string Barcode, string Period, string WareHouse, string Location, int Qty, bool IsFirstCount, string CountUser)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        string sqlString;
                        if (IsFirstCount)
                        {
                            sqlString = "Update StockTakeQ set Qty = Qty + @Qty, FirstScanUser = @CountUser WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location";
                        }
                        else
                        {
                            sqlString = "Update StockTakeQ set SCQty = SCQty + @Qty, SecondScanUser = @CountUser WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location";
                        }
                        SqlCommand myCommand = new SqlCommand(sqlString, theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Qty", Qty);
                        myCommand.Parameters.AddWithValue("@CountUser", CountUser ?? "");
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@Period", Period);
                        myCommand.Parameters.AddWithValue("@WareHouse", WareHouse);
                        myCommand.Parameters.AddWithValue("@Location", Location);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {
            }


        }

        /// <summary>
        /// Maps a serial number to its part number through InventorySerialNumber. The last row read
        /// wins if the serial appears more than once. The initial placeholder comes back unchanged
        /// when no row matches or the query fails; it differs from the "NOT FOUND" that
        /// GetItemPartNumber returns, so each result needs its own not-found test.
        /// </summary>
        public static string GetItemPartNumberFromInvSerials(string SerialNum)
        {
            string PartNumber = "000000000000";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber FROM InventorySerialNumber WHERE  SerialNumber = @SerialNum", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        PartNumber = myReader.GetValue(0).ToString();

                    }

                    theConnection.Close();

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return PartNumber;
        }

        /// <summary>
        /// Returns the ObjectType stored for the serial, or "NONE". The early return fires on the
        /// first row whose ObjectType is NULL or empty and hands back whatever Status holds then:
        /// "NONE" if it is the first row, otherwise the value taken from an earlier row, with later
        /// rows left unread. Returning from inside the using block still disposes the connection.
        /// </summary>
        public static string GetItemStatusFromInvSerials(string SerialNum)
        {
            string Status = "NONE";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT ObjectType FROM InventorySerialNumber WHERE  SerialNumber = @SerialNum", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialNum", SerialNum);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value || myReader.GetValue(0).ToString() == "")
                        {
                            return Status;
                        }
                        Status = myReader.GetValue(0).ToString();


                    }

                    theConnection.Close();

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Status;
        }

        /// <summary>
        /// True when the scanned string exists as a SerialNumber in InventorySerialNumber. This is
        /// exact equality, unlike the LIKE searches the barcode lookups use, so a partial serial
        /// does not match; a failed query also reports false.
        /// </summary>
        public static bool IsSerialItem(string SerialString)
        {
            bool IsSerial = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber FROM InventorySerialNumber WHERE  SerialNumber = @SerialString", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SerialString", SerialString);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsSerial = false;
                    while (myReader.Read())
                    {
                        IsSerial = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return IsSerial;
        }

        /// <summary>
        /// Resolves a scanned code to an Inventory barcode, trying three searches in turn and
        /// skipping the later ones once anything is found. Each search is a contains match (LIKE
        /// '%' + code + '%'), so a short code can match several items, and the last row read is
        /// returned; % or _ inside the code act as wildcards. Despite the variable's name, the
        /// first two searches return the Barcode column. If all three fail, the initial placeholder
        /// is returned.
        /// </summary>
        public static string GetItemBarcode(string Barcode)
        {
            string PartNumber = "000000000000";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    bool Found = false;
                    SqlCommand myCommand = new SqlCommand("SELECT Barcode FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        PartNumber = myReader.GetValue(0).ToString();
                        Found = true;
                    }

                    // The connection is closed before the next search because the first reader is
                    // still open on it, and a second command cannot run on a connection with an
                    // open reader unless multiple active result sets are enabled. Closing the
                    // connection also closes that reader.
                    theConnection.Close();
                    if (!Found)
                    {
                        // A closed SqlConnection can be opened again, and the using block still
                        // disposes it at the end whichever path is taken.
                        theConnection.Open();

                        // Retries without the first character, so "X10042" becomes "10042" and a
                        // scan carrying one extra leading character can still match. The code must
                        // be at least one character long here: Substring(1, -1) on an empty string
                        // throws ArgumentOutOfRangeException, which the SqlException handler does
                        // not catch, and a null code throws on Length.
                        var mylenth = Barcode.Length;
                        Barcode = Barcode.Substring(1, mylenth - 1);
                        SqlCommand myCommand2 = new SqlCommand("SELECT Barcode FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                        myCommand2.CommandType = CommandType.Text;
                        myCommand2.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader myReader2 = myCommand2.ExecuteReader();

                        while (myReader2.Read())
                        {
                            PartNumber = myReader2.GetValue(0).ToString();
                            Found = true;
                        }

                        theConnection.Close();
                    }
                    // The third search reuses the shortened code, because it only runs when
                    // nothing was found, and in that case the second search has already run and
                    // reassigned Barcode. It looks in InventoryAltNumbers and converts each
                    // matching part number to its main barcode.
                    if (!Found)
                    {
                        theConnection.Open();

                        SqlCommand myCommand3 = new SqlCommand("SELECT PartNumber FROM InventoryAltNumbers WHERE  AltBarcode LIKE '%' + @Barcode + '%'", theConnection);
                        myCommand3.CommandType = CommandType.Text;
                        myCommand3.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader myReader3 = myCommand3.ExecuteReader();

                        while (myReader3.Read())
                        {
                            // GetItemBarcodeSerial opens its own connection, so calling it while
                            // myReader3 is still open causes no clash. It returns "NOT FOUND" when
                            // the alternate part has no Inventory row, and that text then becomes
                            // this method's result instead of the placeholder.
                            PartNumber = GetItemBarcodeSerial(myReader3.GetValue(0).ToString());
                            Found = true;
                        }

                        theConnection.Close();
                    }



                }
            }

            catch (SqlException SQLEx)
            {
            }
            return PartNumber;
        }

        /// <summary>
        /// Single-pass contains search for a part number by barcode, without the trimmed retry or
        /// the alternate-number fallback of GetItemBarcode. The last matching row wins, and an
        /// empty result means no match or a failed query.
        /// </summary>
        public static string GetInventoryItemCode(string Barcode)
        {
            string Code = "";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        Code = myReader.GetValue(0).ToString();
                    }

                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {

            }
            return Code;
        }

        /// <summary>
        /// Looks up a description with the same two passes GetItemBarcode uses: a contains match on
        /// the full code, then one on the code without its first character. "NOT FOUND" comes back
        /// when neither pass matches. The same rule applies before the retry: the code must be at
        /// least one character long.
        /// </summary>
        public static string GetItemDesc(string Barcode)
        {
            string ItemDesc = "NOT FOUND";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    bool IsFound = false;
                    SqlCommand myCommand = new SqlCommand("SELECT Description FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        ItemDesc = myReader.GetValue(0).ToString();
                        IsFound = true;
                    }

                    theConnection.Close();

                    if (!IsFound)
                    {
                        theConnection.Open();

                        // Same one-character trim as GetItemBarcode. A code that fails both passes
                        // here has also failed both Inventory passes there; only GetItemBarcode
                        // goes on to InventoryAltNumbers.
                        var mylenth = Barcode.Length;
                        Barcode = Barcode.Substring(1, mylenth - 1);
                        SqlCommand myCommand1 = new SqlCommand("SELECT Description FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                        myCommand1.CommandType = CommandType.Text;
                        myCommand1.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader myReader2 = myCommand1.ExecuteReader();

                        while (myReader2.Read())
                        {
                            ItemDesc = myReader2.GetValue(0).ToString();
                            IsFound = true;
                        }

                        theConnection.Close();
                    }
                }
            }

            catch (SqlException SQLEx)
            {
            }
            return ItemDesc;
        }

        /// <summary>
        /// Same two-pass barcode search as GetItemDesc, but it returns PartNumber. Both run
        /// identical LIKE queries, so they match the same rows. When several rows match, each
        /// method takes the last row read, and the query does not fix that order.
        /// </summary>
        public static string GetItemPartNumber(string Barcode)
        {
            string PartNumber = "NOT FOUND";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    bool IsFound = false;
                    SqlCommand myCommand = new SqlCommand("SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        PartNumber = myReader.GetValue(0).ToString();
                        IsFound = true;
                    }

                    theConnection.Close();

                    if (!IsFound)
                    {
                        theConnection.Open();

                        var mylenth = Barcode.Length;
                        Barcode = Barcode.Substring(1, mylenth - 1);
                        SqlCommand myCommand3 = new SqlCommand("SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'", theConnection);
                        myCommand3.CommandType = CommandType.Text;
                        myCommand3.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader myReader2 = myCommand3.ExecuteReader();

                        while (myReader2.Read())
                        {
                            PartNumber = myReader2.GetValue(0).ToString();
                            IsFound = true;
                        }

                        theConnection.Close();
                    }
                }
            }

            catch (SqlException SQLEx)
            {
            }
            return PartNumber;
        }

        /// <summary>
        /// Exact-match reverse lookup from part number to barcode. Surrounding spaces are trimmed
        /// from the stored value, and "NOT FOUND" comes back when no row matches. GetItemBarcode
        /// uses it to turn alternate-number hits into main barcodes, so a change to this default
        /// also changes what GetItemBarcode returns.
        /// </summary>
        public static string GetItemBarcodeSerial(string PartNumber)
        {
            string Barcode = "NOT FOUND";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT Barcode FROM Inventory WHERE  PartNumber = @PartNumber", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@PartNumber", PartNumber);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        Barcode = myReader.GetValue(0).ToString().Trim();
                    }

                    theConnection.Close();

                }
            }

            catch (SqlException SQLEx)
            {

            }
            return Barcode;
        }

        /// <summary>
        /// True when StockListFull already has a row for the barcode, stock list and location.
        /// UpdateStockListFullQty changes nothing when no row matches, so an item's first
        /// appearance on a list and location has to go through InsertStockListFull.
        /// </summary>
        public static bool IsInStockListFull(string Barcode, string StockList, string Location)
        {
            bool IsInStockListFull = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT * from StockListFull where Barcode = @Barcode AND StockList = @StockList AND Location = @Location", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                    myCommand.Parameters.AddWithValue("@StockList", StockList);
                    myCommand.Parameters.AddWithValue("@Location", Location);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    IsInStockListFull = false;
                    while (myReader.Read())
                    {
                        IsInStockListFull = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }

            return IsInStockListFull;
        }

        /// <summary>
        /// Adds ThisQty to ReqHandQty for the barcode, list and location, so 10 plus 5 gives 15.
        /// ActualQty and Variance, stored by InsertStockListFull, are not recomputed here.
        /// </summary>
        public static void UpdateStockListFullQty(string Barcode, string StockList, string Location, double ThisQty)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockListFull] SET [ReqHandQty] = ReqHandQty + @ThisQty where Barcode = @Barcode AND StockList = @StockList AND Location = @Location", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ThisQty", ThisQty);
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@StockList", StockList);
                        myCommand.Parameters.AddWithValue("@Location", Location);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Deletes from StockList, the table InsertStockList fills, not from StockListFull; rows in
        /// StockListFull for the same barcode, list and location stay.
        /// </summary>
        public static void DeleteStockList(string Barcode, string StockList, string Location)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("DELETE From [StockList]  where Barcode = @Barcode AND StockList = @StockList AND Location = @Location", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@Barcode", Barcode);
                        myCommand.Parameters.AddWithValue("@StockList", StockList);
                        myCommand.Parameters.AddWithValue("@Location", Location);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Adds a row to StockList as five positional values in the table's column order. Strings
        /// are coalesced to empty for the same missing-parameter reason as in InsertStockTakeQ.
        /// </summary>
        public static void InsertStockList(string StockList, string Barcode, int Qty, string Location, DateTime STDate)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO StockList VALUES (@StockList,@Barcode,@Qty,@Location, @STDate)", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@StockList", StockList ?? "");
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                    myCommand.Parameters.AddWithValue("@Qty", Qty);
                    myCommand.Parameters.AddWithValue("@Location", Location ?? "");
                    myCommand.Parameters.AddWithValue("@STDate", STDate);
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Creates the StockListFull row for an item on a stock list, writing 18 positional values
        /// in the table's column order. Parentheses are removed from Description first, so "Tape
        /// (50m)" is stored as "Tape 50m". Description must not be null, because Replace runs on it
        /// before the try block and the resulting NullReferenceException would reach the caller.
        /// UpdateStockListFullPOrdered later sets the POrdered column to 1.
        /// </summary>
        public static void InsertStockListFull(string StockList, string PartNumber, string Barcode, string Description, int ReqHandQty, int ActualQty, int Variance, string Location, float StandardCost, float LastReceivedCost, DateTime STDate, string Warehouse, string InvGroup, string InvType, string InvBrand, int Finalized, string SupplierID, int Pordered)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            Description = Description.Replace("(", "");
            Description = Description.Replace(")", "");

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO StockListFull VALUES (@StockList,@PartNumber,@Barcode,@Description,@ReqHandQty,@ActualQty,@Variance,@Location,@StandardCost,@LastReceivedCost, @STDate,@Warehouse,@InvGroup,@InvType,@InvBrand,@Finalized,@SupplierID,@Pordered)", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@StockList", StockList ?? "");
                    myCommand.Parameters.AddWithValue("@PartNumber", PartNumber ?? "");
                    myCommand.Parameters.AddWithValue("@Barcode", Barcode ?? "");
                    myCommand.Parameters.AddWithValue("@Description", Description);
                    myCommand.Parameters.AddWithValue("@ReqHandQty", ReqHandQty);
                    myCommand.Parameters.AddWithValue("@ActualQty", ActualQty);
                    myCommand.Parameters.AddWithValue("@Variance", Variance);
                    myCommand.Parameters.AddWithValue("@Location", Location ?? "");
                    myCommand.Parameters.AddWithValue("@StandardCost", StandardCost);
                    myCommand.Parameters.AddWithValue("@LastReceivedCost", LastReceivedCost);
                    myCommand.Parameters.AddWithValue("@STDate", STDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse ?? "");
                    myCommand.Parameters.AddWithValue("@InvGroup", InvGroup ?? "");
                    myCommand.Parameters.AddWithValue("@InvType", InvType ?? "");
                    myCommand.Parameters.AddWithValue("@InvBrand", InvBrand ?? "");
                    myCommand.Parameters.AddWithValue("@Finalized", Finalized);
                    myCommand.Parameters.AddWithValue("@SupplierID", SupplierID ?? "");
                    myCommand.Parameters.AddWithValue("@Pordered", Pordered);
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {
            }

        }



        /// <summary>
        /// Writes one SerialTransaction row on a connection the caller supplies and owns. That
        /// connection must already be open; it is neither opened nor closed here, and nothing is
        /// caught, so any failure reaches the caller. The command is not given a SqlTransaction, so
        /// the connection must have no pending local transaction, or ExecuteNonQuery throws.
        /// SerialNumber and Username are coalesced to empty; the other four strings are bound as
        /// given.
        /// </summary>
        public static void SerialTransactionInsert(string Warehouse, string SerialNumber, string TransType, string ItemCode, string TransNumber, string Username, SqlConnection externalConn)
        {
            // The using disposes only the command; the caller's connection stays open after the
            // call.
            using (SqlCommand myCommand = new SqlCommand("INSERT INTO SerialTransaction (WareHouse, SerialNumber, TransactionType, PartNumber, TransactionNumber, [User], [TransDate]) VALUES (@Warehouse, @SerialNumber, @TransType, @ItemCode, @TransNumber, @Username, GETDATE())", externalConn))
            {
                myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                myCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber ?? "");
                myCommand.Parameters.AddWithValue("@TransType", TransType);
                myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                myCommand.Parameters.AddWithValue("@TransNumber", TransNumber);
                myCommand.Parameters.AddWithValue("@Username", Username ?? "");
                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one STOCKTAKE row to InventoryTransaction for the period, with the adjustment as
        /// Quantity and the cost as UnitCostPrice. A SQL error is swallowed.
        /// </summary>
        public static void InsertInventoryTransactionStockAdj(string Warehouse, string STPeriod, string PartNumber, double AdjQty, double StandardCost, string Reason, string UserName)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "INSERT INTO [dbo].[InventoryTransaction] ([Warehouse], [TransactionType], [TransactionNumber], [PartNumber], [Quantity], [UnitCostPrice], [UnitSellingPrice],[Reason],[User], [DateTime]) VALUES (@Warehouse, 'STOCKTAKE', @STPeriod,@PartNumber, "+AdjQty+", "+StandardCost+",0,@Reason,@UserName, GETDATE())";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@STPeriod", STPeriod);
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    cmd.Parameters.AddWithValue("@Reason", Reason);
                    cmd.Parameters.AddWithValue("@UserName", UserName);

                    cmd.ExecuteNonQuery();

                    con.Close();

                }
            }
            catch (SqlException)
            {
                return;
            }
        }

        /// <summary>
        /// True when InventoryTransaction has any row for the part and warehouse whose
        /// TransactionNumber equals the period string. The query does not look at serial numbers;
        /// any such row counts. GetSetZeroQty sums the Quantity of exactly these rows.
        /// </summary>
        public static bool IsInInventoryTransSerialItem(string ItemCode, string STPeriod, string Warehouse)
        {

            bool IsSerialTrans = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();


                    // TransactionNumber is compared with the period text by equality, so the
                    // period has to be passed in exactly the form the transaction rows store.
                    SqlCommand myCommand = new SqlCommand("SELECT ID from [dbo].[InventoryTransaction] where Warehouse = @Warehouse AND TransactionNumber = @STPeriod AND PartNumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    myCommand.Parameters.AddWithValue("@STPeriod", STPeriod);
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);

                    SqlDataReader myReader = myCommand.ExecuteReader();

                    IsSerialTrans = false;

                    while (myReader.Read())
                    {
                        IsSerialTrans = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {

            }
            return IsSerialTrans;

        }

        /// <summary>
        /// Self-contained overload: it opens and closes its own connection and drops SqlException,
        /// so a failed insert goes unnoticed. Every string is coalesced to empty, where the
        /// external-connection overload binds four of them as given.
        /// </summary>
        public static void SerialTransactionInsert(string Warehouse, string SerialNumber, string TransType, string ItemCode, string TransNumber, string Username)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {

                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();


                    SqlCommand myCommand = new SqlCommand("INSERT INTO SerialTransaction (WareHouse, SerialNumber, TransactionType, PartNumber, TransactionNumber,[User],[TransDate] ) VALUES (@Warehouse, @SerialNumber, @TransType,@ItemCode, @TransNumber,@Username,GETDATE())", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse ?? "");
                    myCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber ?? "");
                    myCommand.Parameters.AddWithValue("@TransType", TransType ?? "");
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode ?? "");
                    myCommand.Parameters.AddWithValue("@TransNumber", TransNumber ?? "");
                    myCommand.Parameters.AddWithValue("@Username", Username ?? "");
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();

                }

            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Sums invoiced quantity for the item over closed invoices (TransactionClosed = 1) whose
        /// ClosedDate is on or after FromDate. It covers every warehouse and has none of the
        /// Cancelled or consignment filters GetInvoiceQty adds. A fractional total is rounded by
        /// Convert.ToInt32 to the nearest integer, with halves going to even.
        /// </summary>
        public static int GetActQty(string ItemCode, DateTime FromDate)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(InvoiceLine.Quantity) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        // An aggregate without GROUP BY always returns exactly one row, so the
                        // loop body runs once. The DBNull branch is the case where no invoice
                        // lines matched, since SUM over no rows is NULL.
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Warehouse-level version of GetActQty. It takes only closed, non-cancelled invoices and
        /// only non-consignment lines (IsConsignment = 0) in the given warehouse, and sums
        /// Quantity. ClosedDate &gt;= FromDate includes the FromDate instant itself, so a FromDate
        /// at midnight takes in that whole day.
        /// </summary>
        public static int GetInvoiceQty(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(InvoiceLine.Quantity) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 0  AND InvoiceHeader.Cancelled = 0 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Consignment counterpart of GetInvoiceQty, but it sums the InvQty column rather than
        /// Quantity, over consignment lines (IsConsignment = 1). GetInvoiceConsQty sums ConsQty
        /// over exactly the same lines, so the two report different columns of one set of invoice
        /// lines.
        /// </summary>
        public static int GetInvoiceQtyIsCons(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(InvoiceLine.InvQty) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1  AND InvoiceHeader.Cancelled = 0 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Sums ConsQty on closed, non-cancelled consignment invoice lines for the item and
        /// warehouse since FromDate. It has the same filters as GetInvoiceQtyIsCons but sums a
        /// different column.
        /// </summary>
        public static int GetInvoiceConsQty(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT  SUM(InvoiceLine.ConsQty) AS ConsQuantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1 AND InvoiceHeader.Cancelled = 0 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Undated form of GetInvoiceConsQty, with identical filters minus the date. With
        /// non-negative ConsQty values it is never smaller than the dated figure: 40 in all with 12
        /// since the date means 28 before it.
        /// </summary>
        public static int GetInvoiceConsQtyTotal(string ItemCode, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT  SUM(InvoiceLine.ConsQty) AS ConsQuantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1 AND InvoiceHeader.Cancelled = 0 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Sums GRVLine.Qty for the item in the warehouse on goods-received notes delivered on or
        /// after FromDate, keeping only non-consignment notes. The consignment flag is read from
        /// GRVHeader here, whereas the invoice queries read it from InvoiceLine, so every line of
        /// one GRV falls on the same side of the split.
        /// </summary>
        public static int GetGRVQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND (GRVHeader.DeliveryDate >= @FromDate) AND (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 0) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Same receipt total, restricted to consignment GRVs (GRVHeader.IsConsignment = 1); it
        /// shares the date rule and the default of 0.
        /// </summary>
        public static int GetGRVQtyAfterCons(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND (GRVHeader.DeliveryDate >= @FromDate) AND (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 1) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// All-time consignment receipts for the item and warehouse: the undated form of
        /// GetGRVQtyAfterCons, with no DeliveryDate filter.
        /// </summary>
        public static int GetGRVQtyCons(string ItemCode, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND  (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 1) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Sums CreditNoteLine.Quantity for the item in the warehouse on credit notes dated on or
        /// after FromDate. No consignment split is made here; the Cons and Inv variants below split
        /// by the original invoice line instead.
        /// </summary>
        public static int GetCreditQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    // Quantity > 0 filters individual lines before summing, so a line of -2 next
                    // to one of 5 yields 5, not 3.
                    SqlCommand myCommand = new SqlCommand("SELECT  SUM(CreditNoteLine.Quantity) AS Quantity FROM  CreditNoteLine INNER JOIN CreditNoteHeader ON CreditNoteLine.CreditNoteNumber = CreditNoteHeader.CreditNoteNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND CreditNoteLine.Quantity > 0 AND (CreditNoteLine.Warehouse = @Warehouse) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Credited consignment quantity since FromDate, taken from the invoice side. Each credit
        /// note is joined to the invoice it names and to that invoice's line for the same part, and
        /// the invoice line's CreditQty is summed where it is positive and the line is consignment.
        /// The warehouse is filtered on the credit-note line. Credit notes whose invoice has no
        /// line for the part drop out of the inner join.
        /// </summary>
        public static int GetCreditConsQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    // The date comes from the credit-note header, while the positive-quantity test
                    // and the summed value come from the invoice line, so the credit's own date
                    // decides whether the invoice's credited quantity is included.
                    SqlCommand myCommand = new SqlCommand("SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND (InvoiceLine.CreditQty > 0)  AND (CreditNoteLine.Warehouse = @Warehouse AND (InvoiceLine.IsConsignment = 1)) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Undated form of GetCreditConsQtyAfter, with the same joins, the same positive CreditQty
        /// test and the same consignment filter.
        /// </summary>
        public static int GetCreditConsQtyTotal(string ItemCode, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode)  AND (InvoiceLine.CreditQty > 0)  AND (CreditNoteLine.Warehouse = @Warehouse AND (InvoiceLine.IsConsignment = 1)) ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Non-consignment counterpart of GetCreditConsQtyAfter: same joins and date filter,
        /// summing positive InvoiceLine.CreditQty where IsConsignment = 0.
        /// </summary>
        public static int GetCreditInvQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND InvoiceLine.CreditQty > 0  AND CreditNoteLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 0 ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Returns the item's Supplier value as text. "0" comes back when the item has no row, the
        /// column is NULL or the query fails, so "0" is the only not-found signal and cannot be
        /// told apart from a stored "0".
        /// </summary>
        public static string GetSupplier(string ItemCode)
        {
            string Supplier = "0";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT Supplier FROM Inventory  WHERE PartNumber = @ItemCode", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Supplier = "0";
                        }
                        else
                        {
                            Supplier = myReader.GetValue(0).ToString();
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Supplier;
        }

        /// <summary>
        /// Reads the IsInternational flag for the supplier, returning false when no supplier
        /// matches or the query fails. GetBoolean needs the column to be a SQL bit. A NULL flag
        /// raises SqlNullValueException, which derives from SqlTypeException rather than
        /// SqlException, so it reaches the caller.
        /// </summary>
        public static bool IsSupplierInternational(string SuppNumber)
        {
            bool IsInternational = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT IsInternational FROM Supplier WHERE SupplierNumber = @SuppNumber", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        IsInternational = myReader.GetBoolean(0);
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return IsInternational;
        }

        /// <summary>
        /// Sets SupplierID on every StockListFull row for the part, across all stock lists and
        /// locations, not just one list. A null SupplierID is stored as an empty string.
        /// </summary>
        public static void UpdateStockListFullSupplierID(string ItemCode, string SupplierID)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockListFull] SET [SupplierID] =  @SupplierID where PartNumber = @ItemCode", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@SupplierID", SupplierID ?? "");
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// Marks the part as ordered (POrdered = 1) on every row of the given stock list, whatever
        /// its location. This class only ever sets the flag to 1; no method here clears it.
        /// </summary>
        public static void UpdateStockListFullPOrdered(string ItemCode, string StockList)
        {

            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

                try
                {
                    using (SqlConnection theConnection = new SqlConnection(connectionString))
                    {
                        theConnection.Open();
                        SqlCommand myCommand = new SqlCommand("UPDATE [StockListFull] SET POrdered = 1 where PartNumber = @ItemCode AND StockList = @StockList", theConnection);
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                        myCommand.Parameters.AddWithValue("@StockList", StockList);
                        myCommand.ExecuteNonQuery();
                        theConnection.Close();
                    }
                }

                catch (SqlException SQLEx)
                {
                }




            }

            catch (SqlException SQLEx)
            {

            }

        }

        /// <summary>
        /// True when an OrderHeader of Type 'EXTERNAL' already exists for the supplier and stock
        /// list. SupplierPONumber applies the same filter and returns that order's number, so both
        /// agree on whether such an order exists, barring a NULL OrderNumber or a failed query.
        /// </summary>
        public static bool IsPOForSupplier(string SuppNumber, string StockList)
        {
            bool HasPO = false;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    // 'EXTERNAL' is a literal in the SQL text, so only headers stored with exactly
                    // that Type are found; other types for the same supplier and list are ignored.
                    SqlCommand myCommand = new SqlCommand("SELECT Type FROM OrderHeader WHERE SupplierNumber = @SuppNumber AND Type = 'EXTERNAL' AND StockList = @StockList", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    myCommand.Parameters.AddWithValue("@StockList", StockList);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        HasPO = true;
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return HasPO;
        }

        /// <summary>
        /// Returns the OrderNumber of the supplier's EXTERNAL order for the stock list, or "0" when
        /// there is none, the number is NULL or the query fails. With more than one matching order,
        /// the last row read wins, and the query does not fix that order.
        /// </summary>
        public static string SupplierPONumber(string SuppNumber, string StockList)
        {
            string PONum = "0";
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT OrderNumber FROM OrderHeader WHERE SupplierNumber = @SuppNumber AND Type = 'EXTERNAL' AND StockList = @StockList", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    myCommand.Parameters.AddWithValue("@StockList", StockList);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            PONum = "0";
                        }
                        else
                        {
                            PONum = myReader.GetValue(0).ToString();
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return PONum;
        }

        /// <summary>
        /// Inserts an order header as 35 positional values in the table's column order, mixing
        /// parameters with fixed literals: two GETDATE() stamps, runs of zeros and one empty-string
        /// literal. Any change to the table's columns means recounting these slots. All strings are
        /// coalesced to empty. The money figures are stored as passed, so SubTotal 100 and Discount
        /// 10 are not turned into an Exclusive of 90 here.
        /// </summary>
        public static void InsertPOrderHeader(string OrderNumber, string SupplierNumber, string SupplierName, string AccountNumber, string Address1, string Address2, string Address3, string Address4, string AddressCode, string User, string Type, double SubTotal, double Discount, double Exclusive, double VAT, double Inclusive, string Notes, string WarehouseShortName, int NoVat, string SCurrency, string StockList)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO OrderHeader VALUES (@OrderNumber,@SupplierNumber,@SupplierName,@AccountNumber,@Address1,@Address2,@Address3,@Address4,@AddressCode,@User,@Type,GETDATE(),@SubTotal,@Discount,@Exclusive,@VAT,@Inclusive,@Notes,0,0 ,@WarehouseShortName,@NoVat,0,GETDATE(),0,'',0,0,@SCurrency,0,0,0,0,@StockList,0)", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@OrderNumber", OrderNumber ?? "");
                    myCommand.Parameters.AddWithValue("@SupplierNumber", SupplierNumber ?? "");
                    myCommand.Parameters.AddWithValue("@SupplierName", SupplierName ?? "");
                    myCommand.Parameters.AddWithValue("@AccountNumber", AccountNumber ?? "");
                    myCommand.Parameters.AddWithValue("@Address1", Address1 ?? "");
                    myCommand.Parameters.AddWithValue("@Address2", Address2 ?? "");
                    myCommand.Parameters.AddWithValue("@Address3", Address3 ?? "");
                    myCommand.Parameters.AddWithValue("@Address4", Address4 ?? "");
                    myCommand.Parameters.AddWithValue("@AddressCode", AddressCode ?? "");
                    myCommand.Parameters.AddWithValue("@User", User ?? "");
                    myCommand.Parameters.AddWithValue("@Type", Type ?? "");
                    myCommand.Parameters.AddWithValue("@SubTotal", SubTotal);
                    myCommand.Parameters.AddWithValue("@Discount", Discount);
                    myCommand.Parameters.AddWithValue("@Exclusive", Exclusive);
                    myCommand.Parameters.AddWithValue("@VAT", VAT);
                    myCommand.Parameters.AddWithValue("@Inclusive", Inclusive);
                    myCommand.Parameters.AddWithValue("@Notes", Notes ?? "");
                    myCommand.Parameters.AddWithValue("@WarehouseShortName", WarehouseShortName ?? "");
                    myCommand.Parameters.AddWithValue("@NoVat", NoVat);
                    myCommand.Parameters.AddWithValue("@SCurrency", SCurrency ?? "");
                    myCommand.Parameters.AddWithValue("@StockList", StockList ?? "");
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {

            }
        }

        /// <summary>
        /// Adds one order line as 13 positional values, two of them fixed zeros. No check is made
        /// that a header with this OrderNumber exists; the line is written either way. Prices and
        /// totals are stored as passed, so Quantity 3 at Price 2.5 is not turned into a Total of
        /// 7.5 here.
        /// </summary>
        public static void InsertPOrderLine(string OrderNumber, string PartNumber, string Description, double Quantity, double IntPrice, double IntTotal, double Price, double Total, int MovementQty, string Warehouse, string InventoryType)
        {
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("INSERT INTO OrderLine VALUES (@OrderNumber,@PartNumber,@Description,@Quantity,@IntPrice,@IntTotal,@Price,@Total,@MovementQty,@Warehouse,0,0,@InventoryType)", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@OrderNumber", OrderNumber ?? "");
                    myCommand.Parameters.AddWithValue("@PartNumber", PartNumber ?? "");
                    myCommand.Parameters.AddWithValue("@Description", Description ?? "");
                    myCommand.Parameters.AddWithValue("@Quantity", Quantity);
                    myCommand.Parameters.AddWithValue("@IntPrice", IntPrice);
                    myCommand.Parameters.AddWithValue("@IntTotal", IntTotal);
                    myCommand.Parameters.AddWithValue("@Price", Price);
                    myCommand.Parameters.AddWithValue("@Total", Total);
                    myCommand.Parameters.AddWithValue("@MovementQty", MovementQty);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse ?? "");
                    myCommand.Parameters.AddWithValue("@InventoryType", InventoryType ?? "");
                    myCommand.ExecuteNonQuery();
                    theConnection.Close();
                }
            }

            catch (SqlException SQLEx)
            {

            }
        }

        /// <summary>
        /// Sums InventoryTransaction.Quantity for the item and warehouse whose TransactionNumber
        /// equals the stock-take period; these are the same rows IsInInventoryTransSerialItem tests
        /// for. Unlike the invoice and receipt totals, it returns a double without rounding, so 2.5
        /// and -1 give 1.5. No rows, a NULL sum or a failed query give 0.00.
        /// </summary>
        public static double GetSetZeroQty(string ItemCode, string Warehouse, string STPeriod)
        {
            double Qty = 0.00;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(Quantity) AS Qty from  InventoryTransaction where Partnumber = @ItemCode AND WareHouse = @Warehouse AND TransactionNumber = @STPeriod ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    myCommand.Parameters.AddWithValue("@STPeriod", STPeriod);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) != DBNull.Value)
                        {
                            Qty = Convert.ToDouble(myReader.GetValue(0));
                        }
                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        //Consignments
        public static int GetInvoiceConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            // Totals TransQty on Consignments rows of DocType 'INVOICE' for the item and warehouse
            // over all dates. The ConsTable methods all read the one Consignments table and differ
            // only in the DocType literal (INVOICE, GRV or CREDIT) and in whether TransDate is
            // filtered. The earlier consignment totals join the invoice, GRV and credit-note
            // tables instead.
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'INVOICE') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Dated form: the same INVOICE rows, keeping those with TransDate on or after FromDate.
        /// TransQty is summed with whatever sign it is stored with, and each DocType is totalled on
        /// its own, never netted against the others.
        /// </summary>
        public static int GetInvoiceConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'INVOICE') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// All-time TransQty total for GRV rows in Consignments for the item and warehouse; 0 for
        /// no rows or a failed query.
        /// </summary>
        public static int GetGRVConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'GRV') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// GRV rows from FromDate on. Since the all-time total is the sum before plus the sum from
        /// the date, an all-time 30 with 8 since the date means 22 were recorded before it.
        /// </summary>
        public static int GetGRVConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'GRV') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// All-time TransQty total for CREDIT rows in Consignments for the item and warehouse.
        /// </summary>
        public static int GetCreditConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'CREDIT') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// CREDIT rows from FromDate on. As in every total here, 0 comes back both for no matching
        /// rows and for a failed query, so the two cannot be told apart.
        /// </summary>
        public static int GetCreditConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int Qty = 0;
            System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection theConnection = new SqlConnection(connectionString))
                {
                    theConnection.Open();
                    SqlCommand myCommand = new SqlCommand("SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'CREDIT') ", theConnection);
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@ItemCode", ItemCode);
                    myCommand.Parameters.AddWithValue("@FromDate", FromDate);
                    myCommand.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read())
                    {
                        if (myReader.GetValue(0) == DBNull.Value)
                        {
                            Qty = 0;
                        }
                        else
                        {
                            Qty = Convert.ToInt32(myReader.GetValue(0));
                        }

                    }

                }
            }

            catch (SqlException SQLEx)
            {
            }
            return Qty;
        }

        /// <summary>
        /// Plain data holder nested in STDL, with auto-properties only and no behaviour. It carries
        /// an item's quantity for one warehouse alongside on-hand figures for that warehouse and
        /// another, plus two flags that default to false.
        /// </summary>
        public class ManualStockItem
        {
            public string PartNumber { get; set; }
            public string Description { get; set; }
            public double Qty { get; set; }
            public bool Posted { get; set; }
            public string WareHouse { get; set; }
            /// <summary>
            /// OHQtyThisWH and OHQtyOtherWH are doubles, while GetItemWarehouseOHQty returns an
            /// int, so filling them from it widens the value without loss.
            /// </summary>
            public double OHQtyThisWH { get; set; }
            public double OHQtyOtherWH { get; set; }
            public string OtherWareHouse { get; set; }
            public bool RemoveOtherWarehouses { get; set; }
        }
    }
}
