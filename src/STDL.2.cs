/*
 * Reads and updates inventory, stock-take, stock-list, purchase-order and transaction rows in a
 * SQL Server database through ADO.NET. Nearly every method re-reads the connection-strings
 * section, opens its own short-lived SqlConnection and runs one parameterised text command, though
 * a few barcode lookups run two or three in a row. No state is shared between calls except the
 * database itself. Lookups return a fixed default when no row matches, and most methods absorb
 * SqlException and return that default or nothing. The stock-take methods act on StockTake rows
 * keyed by barcode or serial number, period and warehouse, and the variance updates read the count
 * columns, so they reflect counts written before them. Scan records live separately in StockTakeQ.
 */
using DevExpress.Data.Filtering;
using MelvinixDataLib;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace QuateLin
{
    /// <summary>
    /// The class has no fields and no SqlTransaction is used, so each statement commits on its own.
    /// A pair such as a count update followed by a variance update is not atomic, and a failure
    /// between the two leaves the first change in the database. Callers that need several rows to
    /// change together must coordinate that themselves.
    /// </summary>
    public static class STDL
    {      

        #region GET ITEM INFO
        /// <summary>
        /// Returns the WareHouse of the first InventoryWarehouse row for the part. The query has no
        /// ORDER BY, so for a part stocked in several warehouses the answer is whichever row the
        /// server sends first. 'NONE' comes back when no row matches or a SqlException occurs.
        /// </summary>
        public static string GetItemWarehouse(string ItemCode)
        {
            // 'NONE' is the sentinel for "no warehouse row"; it survives only if the reader yields
            // nothing or the query fails before the first row is read.
            string result = "NONE";


            // RefreshSection makes the next ConnectionStrings read go back to the configuration
            // file instead of the cached copy, so an edited connection string takes effect without
            // a restart. This read sits before the try in this and many later methods, and the
            // handler only catches SqlException anyway. A missing entry therefore reaches the
            // caller as a NullReferenceException from .ConnectionString, and a configuration error
            // reaches it as a ConfigurationErrorsException.
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                // The using block disposes the connection at the end, which also closes the reader
                // opened inside it. No reader is disposed on its own anywhere in this class; they
                // all rely on this.
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT WareHouse from InventoryWarehouse where Partnumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    // ExecuteReader runs the SELECT. Any SqlException from the server surfaces
                    // here or at con.Open and jumps straight to the handler with result still at
                    // its default.
                    SqlDataReader reader = cmd.ExecuteReader();
                    int i = 0;
                    {
                        while (reader.Read())
                        {
                            // Only the row with index zero sets the result. The loop still reads
                            // any later rows, but they cannot change the value, so duplicates of
                            // the part in InventoryWarehouse are harmless here.
                            if (i == 0)
                            {
                                // GetValue(0).ToString() turns a NULL WareHouse into an empty
                                // string, because DBNull.ToString() is empty. An existing row with
                                // no warehouse therefore yields '' rather than 'NONE'.
                                result = reader.GetValue(0).ToString();
                            }
                            i++;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                // Only SqlException is absorbed. The value returned is whatever result held at the
                // failure: 'NONE' if nothing had been read yet.
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Returns Inventory.InventoryType for the part from the first row only. An unmatched part,
        /// a NULL type and a SqlException all give an empty string, so a caller cannot tell these
        /// cases apart by the return value.
        /// </summary>
        public static string GetItemType(string ItemCode)
        {
            string result = "";


            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT InventoryType from Inventory where Partnumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    int i = 0;
                    {
                        while (reader.Read())
                        {
                            if (i == 0)
                            {
                                // The same first-row rule as GetItemWarehouse applies: the i
                                // counter keeps later rows for a repeated part number from
                                // replacing the value.
                                result = reader.GetValue(0).ToString();
                            }
                            i++;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Returns StandardCost as a double. Unlike the first-row lookups above, every row is read
        /// and the last non-NULL value wins, while a NULL or missing cost leaves 0. For example,
        /// rows 12.5 then NULL return 12.5, and no rows return 0.
        /// </summary>
        public static double GetInventoryStandardCost(string ItemCode)
        {
            double result = 0;


            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT StandardCost from Inventory where Partnumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) != DBNull.Value)
                            {
                                result = Convert.ToDouble(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Same flow as GetInventoryStandardCost but on LastReceivedCost. A 0 result covers no row,
        /// a NULL cost and a SqlException, so a stored cost of exactly zero cannot be told apart
        /// from those cases.
        /// </summary>
        public static double GetInventoryLastReceivedCost(string ItemCode)
        {
            double result = 0;


            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT LastReceivedCost from Inventory where Partnumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            // A NULL cost row is skipped rather than resetting the result. With
                            // several rows for the part, the last non-NULL one decides.
                            if (reader.GetValue(0) != DBNull.Value)
                            {
                                result = Convert.ToDouble(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Existence test on the part and warehouse pair: any returned row sets true, and the
        /// selected value is never read. The string comparison happens in SQL Server, so case and
        /// trailing-space handling follow the column's collation rather than C# rules.
        /// </summary>
        public static bool IsItemInWarehouse(string ItemCode, string Warehouse)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // Both conditions are parameters, so neither the part code nor the warehouse
                    // text is ever parsed as SQL.
                    string sql = "SELECT WareHouse from InventoryWarehouse where Partnumber = @ItemCode AND WareHouse = @Warehouse";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {                            
                            // Setting true once per row is idempotent. One row is enough, and
                            // extra rows for a duplicated pair change nothing.
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result ;
            }
            return result;
            
        }
        /// <summary>
        /// True when an open stock-take row (Finalized = 0) exists for the barcode, period and
        /// warehouse. After UpdateStockTakeFinalized sets Finalized = 1, the same row stops
        /// matching here and starts matching IsFinalizedInStockTake.
        /// </summary>
        public static bool IsInStockTake(string Barcode, string Warehouse, string Period)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // SELECT * is used only to test existence; the columns are never read, only
                    // whether Read() returns a row.
                    string sql = "SELECT * from Stocktake where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 0";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        // The loop drains all matching rows, but the answer is fixed as soon as
                        // the first row arrives.
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Serial-number counterpart of IsInStockTake. It matches SerialNumber instead of Barcode
        /// and is still limited to open rows of the period and warehouse.
        /// </summary>
        public static bool IsInStockTakeSerial(string SerialNum, string Warehouse, string Period)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // Only PartNumber is selected, but its value is ignored. A row is counted even
                    // if its PartNumber is NULL.
                    string sql = "SELECT PartNumber from Stocktake where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 0";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Mirror of IsInStockTake with Finalized = 1. For a row whose Finalized is 0 or 1, exactly
        /// one of the two methods returns true. Both return false when no row exists or a
        /// SqlException occurs.
        /// </summary>
        public static bool IsFinalizedInStockTake(string Barcode, string Warehouse, string Period)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT * from Stocktake where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 1 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Serial-number mirror of IsInStockTakeSerial for finalized rows. It has the same
        /// three-part key, with Finalized = 1 in place of 0.
        /// </summary>
        public static bool IsFinalizedInStockTakeSerial(string SerialNum, string Warehouse, string Period)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT PartNumber from Stocktake where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse AND Finalized = 1 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Adds ThisQty to CountQty and SecQty to SecCountQty on the stock-take rows for the
        /// barcode, period and warehouse, whatever their Finalized flag. For example, CountQty 4
        /// and SecCountQty 1 with ThisQty 3 and SecQty 2 become 7 and 3. Every matching row
        /// changes. If none match, nothing changes and nothing is reported.
        /// </summary>
        public static void UpdateStockTakeQty(string Barcode, string Warehouse, string Period, double ThisQty,int SecQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // SecQty is an int written into the SQL text as its digits, while ThisQty
                        // is a parameter that AddWithValue sends as float because it is a double.
                        // In SQL, NULL plus a number stays NULL, so a count column that starts as
                        // NULL does not grow until it holds a number.
                        string sql = "UPDATE [StockTake] SET [CountQty] = CountQty + @ThisQty,SecCountQty = SecCountQty + "+SecQty+"  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        // The affected-row count from ExecuteNonQuery is discarded, so zero
                        // matched rows looks the same as success.
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    // Unlike most update methods here, a SqlException is rethrown with `throw;`,
                    // which keeps its stack trace. The outer handler rethrows it again, so a
                    // failed count update reaches the caller as an exception.
                    throw;
                }

            }
            catch (SqlException)
            {
                throw;
            }

        }
        /// <summary>
        /// Adds ThisQty to FinalizedQty for the barcode, period and warehouse; for example, 10 plus
        /// 2 gives 12. Any SqlException is swallowed, so the caller cannot tell whether the
        /// addition happened.
        /// </summary>
        public static void UpdateStockTakeFinalQty(string Barcode, string Warehouse, string Period, double ThisQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // FinalizedVar is not touched here. UpdateStockTakeFinalVar recomputes it
                        // from the new FinalizedQty when run afterwards.
                        string sql = "UPDATE [StockTake] SET [FinalizedQty] = FinalizedQty + @ThisQty  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    // A failure ends the method normally. Nothing is returned that would tell the
                    // caller the row was not updated.
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Moves stock-take rows for the barcode and period from NotFoundWarehouse to NewWareHouse.
        /// If the target warehouse already holds a row for the same barcode and period, both rows
        /// then share the key, and later lookups and updates by barcode, period and warehouse act
        /// on both.
        /// </summary>
        public static void UpdateStockTakeWareHouse(string Barcode, string NotFoundWarehouse, string Period,string NewWareHouse)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // Only the Warehouse column changes. Counts, variances and the Finalized
                        // flag travel with the row unchanged.
                        string sql = "UPDATE [StockTake] SET Warehouse = @NewWareHouse  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @NotFoundWarehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        // Parameters are added by name, so their order here need not follow the
                        // placeholders in the SQL text.
                        cmd.Parameters.AddWithValue("@NewWareHouse", NewWareHouse);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@NotFoundWarehouse", NotFoundWarehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Overwrites CountQty and SecCountQty with the given values instead of adding to them, so
        /// a recount replaces earlier scans. For example, CountQty 7 with ThisQty 5 leaves 5, not
        /// 12. The variance columns are left as they were, so they only agree with the new counts
        /// after UpdateStockTakeVar runs.
        /// </summary>
        public static void UpdateStockTakeQtyRecount(string Barcode, string Warehouse, string Period, double ThisQty, int SecQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // SecQty again goes into the text as literal digits while ThisQty stays a
                        // parameter. Unlike UpdateStockTakeQty, a SqlException is swallowed here.
                        string sql = "UPDATE [StockTake] SET [CountQty] = @ThisQty,SecCountQty =  " + SecQty + "  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Recomputes Variance from CountQty and SecVariance from SecCountQty, each less OnHandQty
        /// and ConsOnHandQty. The work is done inside SQL, so it uses whatever those columns hold
        /// at that moment.
        /// </summary>
        public static void UpdateStockTakeVar(string Barcode, string Warehouse, string Period)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // For example, CountQty 10, SecCountQty 9, OnHandQty 7 and ConsOnHandQty 2
                        // give Variance 1 and SecVariance 0. A NULL in any operand makes that
                        // variance NULL. Both variances are recomputed on every matching row,
                        // finalized or not.
                        string sql = "UPDATE [StockTake] SET [Variance] = CountQty - OnHandQty - ConsOnHandQty, SecVariance = SecCountQty - OnHandQty - ConsOnHandQty where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Sets FinalizedVar to FinalizedQty minus FinalizedOHQty within SQL, for example 12 − 10 =
        /// 2. The result is only current if it runs after the last change to either operand, such
        /// as UpdateStockTakeFinalQty.
        /// </summary>
        public static void UpdateStockTakeFinalVar(string Barcode, string Warehouse, string Period)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [StockTake] SET [FinalizedVar] = FinalizedQty - FinalizedOHQty where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Finalizes stock-take rows in one statement. It writes the IN and OUT movement figures,
        /// the final quantity, the final on-hand and the final variance supplied by the caller,
        /// stamps FinalizedDate with server time and sets Finalized = 1. The variance is stored
        /// exactly as passed, not derived from Qty and OHQty, so it equals Qty − OHQty only if the
        /// caller computed it that way.
        /// </summary>
        public static void UpdateStockTakeFinalized(string Barcode, string Warehouse, string Period, int IN, int OUT, int Qty, int OHQty, int Var)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // All five figures are ints concatenated into the SQL text; only the key
                        // columns are parameters. Running this twice overwrites the earlier
                        // figures and date rather than adding to them.
                        string sql = "UPDATE [StockTake] SET QtyINAfter = " + IN + ", QtyOUTAfter = "+OUT+",FinalizedDate = GETDATE(), FinalizedQty = "+Qty+" ,FinalizedOHQty = "+OHQty+", FinalizedVar = " + Var + ", Finalized = 1 where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Same finalizing update keyed by SerialNumber instead of Barcode. Several rows sharing a
        /// serial number in the same period and warehouse are all finalized together.
        /// </summary>
        public static void UpdateStockTakeFinalizedSerialItem(string SerialNumber, string Warehouse, string Period, int IN, int OUT, int Qty, int OHQty, int Var)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [StockTake] SET QtyINAfter = " + IN + ", QtyOUTAfter = " + OUT + ",FinalizedDate = GETDATE(), FinalizedQty = " + Qty + " ,FinalizedOHQty = " + OHQty + ", FinalizedVar = " + Var + ", Finalized = 1 where SerialNumber = @SerialNumber AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Writes StandardCost and LastReceivedCost to every stock-take row with the barcode in the
        /// period. There is no warehouse condition, so each warehouse's row for the item gets the
        /// same two costs, finalized rows included.
        /// </summary>
        public static void UpdateStockTakeCost(string Barcode,string Period, double Cost, double LRCost)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // Cost and LRCost are doubles and go to SQL Server as float parameters.
                        string sql = "UPDATE [StockTake] SET StandardCost = @Cost, LastReceivedCost = @LRCost where Barcode = @Barcode AND StockTakePeriod = @Period ";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Cost", Cost);
                        cmd.Parameters.AddWithValue("@LRCost", LRCost);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Deletes every scan record in StockTakeQ for the barcode, period and warehouse across all
        /// locations, since Location is not in the condition. The StockTake summary row is left as
        /// it is.
        /// </summary>
        public static void DeleteStockTakeQ(string Barcode, string Warehouse, string Period)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "DELETE From [StockTakeQ]  where Barcode = @Barcode AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return ;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Serial-number version of DeleteStockTakeQ. It also has no Location condition, so all of
        /// the serial's scan records in the warehouse and period go.
        /// </summary>
        public static void DeleteStockTakeQSerial(string SerialNum, string Warehouse, string Period)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "DELETE From [StockTakeQ]  where SerialNumber = @SerialNum AND StockTakePeriod = @Period AND Warehouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Adjusts InventoryWarehouse.OnHandQty by ThisQty in the direction given by AddOrMinus.
        /// For example, OnHandQty 5 with ThisQty 2 and '-' leaves 3.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyOH(string ItemCode, double ThisQty, string Warehouse, string AddOrMinus)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    // The operator is spliced into the SQL text, so it is reduced to exactly '+'
                    // or '-' first. A null becomes '', surrounding spaces are trimmed (' - '
                    // becomes '-'), and anything else, including '', stops the method before a
                    // connection is opened.
                    string Operator = AddOrMinus == null ? "" : AddOrMinus.Trim();
                    if (Operator != "+" && Operator != "-")
                    {
                        // This return is silent; the caller gets no sign that the adjustment was
                        // skipped.
                        return;
                    }
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        // The adjustment happens inside SQL as column ± parameter, so two
                        // adjustments made at the same time both apply instead of one overwriting
                        // the other. A NULL OnHandQty stays NULL.
                        string sql = "UPDATE [InventoryWarehouse] SET [OnHandQty] = [OnHandQty] " + Operator + " @ThisQty WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Sets OnHandQty to an absolute value and stamps DateOHUpdated with server time. The ±
        /// variant above leaves DateOHUpdated unchanged, so only absolute sets move that date.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyOHNewQty(string ItemCode, double ThisQty, string Warehouse)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [InventoryWarehouse] SET [OnHandQty] =  @ThisQty, DateOHUpdated = GETDATE() WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Recalculates the item's total on-hand quantity. It loads every InventoryWarehouse row
        /// for the part through the typed dataset adapter, sums the item-array value at position 2
        /// of each row while skipping DBNull, and writes the total to Inventory.OnHandQty through
        /// UpdateInventoryQtyOH. For example, rows holding 4, NULL and 6 give 10.
        /// </summary>
        public static void UpdateInventoryQtyFromWarehouse(string PartNumber)
        {
            try
            {
                // A new dataset and adapter are made on every call, so the sum reflects the
                // database as FillByPartNumber reads it and nothing is cached between calls.
                melvinix.dsInventory ds = new melvinix.dsInventory();
                melvinix.dsInventoryTableAdapters.taInventoryWarehouse ta = new melvinix.dsInventoryTableAdapters.taInventoryWarehouse();
                ta.FillByPartNumber(ds.InventoryWarehouse, PartNumber);
                double OHTotal = 0;
                foreach(DataRow drv in ds.InventoryWarehouse.Rows)
                {
                    
                    // The value is picked by position, not by column name, so the sum depends on
                    // the column order of the InventoryWarehouse table in the typed dataset.
                    // Reordering those columns changes which value is summed.
                    if(drv.ItemArray[2] == DBNull.Value)
                    {

                    }
                    else
                    {
                        OHTotal += Convert.ToDouble(drv.ItemArray[2].ToString());
                    }
                    
                }
               // UpdateInventoryQtyOH opens its own connection, so changes made between the read
               // and this write are not reflected. With no warehouse rows the loop is skipped and
               // 0 is written, replacing any previous Inventory total.
               UpdateInventoryQtyOH(PartNumber, OHTotal);

            }//eof try
            catch (SqlException)
            {
                return;
            }
            
        }
        /// <summary>
        /// Sets Inventory.OnHandQty to the given total and stamps LastActionDate, on every row with
        /// the part number. The value is taken as given, with no check against the warehouse rows.
        /// </summary>
        public static void UpdateInventoryQtyOH(string ItemCode, double ThisQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [Inventory] SET [OnHandQty] = @ThisQty, LastActionDate = GETDATE() WHERE  PartNumber = @ItemCode";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Consignment counterpart of UpdateInventoryWarehouseQtyOH. It adjusts ConsOHQty with the
        /// same operator check and the same in-SQL arithmetic.
        /// </summary>
        public static void UpdateInventoryWarehouseConsQtyOH(string ItemCode, double ThisQty, string Warehouse, string AddOrMinus)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    // Only a trimmed '+' or '-' gets past this point. Any other value returns
                    // before a connection is opened, exactly as in the on-hand version.
                    string Operator = AddOrMinus == null ? "" : AddOrMinus.Trim();
                    if (Operator != "+" && Operator != "-")
                    {
                        return;
                    }
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [InventoryWarehouse] SET [ConsOHQty] = [ConsOHQty] " + Operator + " @ThisQty WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Absolute set of ConsOHQty. It stamps the same DateOHUpdated column as the on-hand set,
        /// so that date alone does not show which quantity changed last.
        /// </summary>
        public static void UpdateInventoryWarehouseQtyConsOHNewQty(string ItemCode, double ThisQty, string Warehouse)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [InventoryWarehouse] SET [ConsOHQty] =  @ThisQty, DateOHUpdated = GETDATE() WHERE  PartNumber = @ItemCode AND WareHouse = @Warehouse";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Consignment counterpart of UpdateInventoryQtyFromWarehouse. It sums item-array position
        /// 152 across the part's warehouse rows, skipping DBNull, and writes the total to
        /// Inventory.ConsOHQty through UpdateInventoryQtyOHCons.
        /// </summary>
        public static void UpdateInventoryQtyFromWarehouseCons(string PartNumber)
        {
            try
            {
                melvinix.dsInventory ds = new melvinix.dsInventory();
                melvinix.dsInventoryTableAdapters.taInventoryWarehouse ta = new melvinix.dsInventoryTableAdapters.taInventoryWarehouse();
                ta.FillByPartNumber(ds.InventoryWarehouse, PartNumber);
                double OHTotal = 0;
                foreach (DataRow drv in ds.InventoryWarehouse.Rows)
                {

                    if (drv.ItemArray[152] == DBNull.Value)
                    {

                    }
                    else
                    {
                        // As in the on-hand version, the value passes through ToString and a
                        // culture-sensitive parse before it is added.
                        OHTotal += Convert.ToDouble(drv.ItemArray[152].ToString());
                    }

                }
                // The total is written even when it is 0 because the part has no warehouse rows.
                UpdateInventoryQtyOHCons(PartNumber, OHTotal);

            }//eof try
            catch (SqlException)
            {
                return;
            }

            //eof
        }
        /// <summary>
        /// Sets Inventory.ConsOHQty and LastActionDate for the part. It shares the LastActionDate
        /// stamp with UpdateInventoryQtyOH.
        /// </summary>
        public static void UpdateInventoryQtyOHCons(string ItemCode, double ThisQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [Inventory] SET [ConsOHQty] = @ThisQty, LastActionDate = GETDATE() WHERE  PartNumber = @ItemCode";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Returns OnHandQty for the part in one warehouse as an int. A NULL value, no row or a
        /// SqlException gives 0, and with duplicate rows the last non-NULL value wins.
        /// </summary>
        public static int GetItemWarehouseOHQty(string ItemCode, string WareHouse)
        {
            int result = 0;


            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT OnHandQty from InventoryWarehouse where Partnumber = @ItemCode And WareHouse = @WareHouse";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) != DBNull.Value)
                            {
                                // Convert.ToInt32 rounds a fractional value to the nearest
                                // integer, with ties going to the even number: 2.5 becomes 2 and
                                // 3.5 becomes 4. Fractions in the column are not preserved.
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// ConsOHQty counterpart of GetItemWarehouseOHQty for the same part and warehouse key. It
        /// returns 0 when no row matches or a SqlException occurs.
        /// </summary>
        public static int GetItemWarehouseConsOHQty(string ItemCode, string WareHouse)
        {
            int result = 0;


            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT ConsOHQty from InventoryWarehouse where Partnumber = @ItemCode And WareHouse = @WareHouse";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            // Each row read replaces the result, so the last row decides. The same
                            // ties-to-even rounding applies to fractional values.
                            result = Convert.ToInt32(reader.GetValue(0));

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }

        #endregion

        #region EXECUTE COMMANDS FOR INSERT AND UPDATES

        /// <summary>
        /// Creates one StockTake row. The INSERT has no column list, so the values bind by position
        /// and must follow the table's column order exactly. Any SqlException, such as a
        /// column-count or type mismatch after a schema change, is rethrown to the caller.
        /// </summary>
        public static void InsertStockTake(string StockTakePeriod, string PartNumber, string Barcode, string Description, int OnHandQty, int CountQty, int Variance, string Location, float StandardCost, float LastReceivedCost, DateTime STDate, string Warehouse, string InvGroup, string InvType, string InvBrand, int Finalized,int SecCountQty, int SecVariance,int IsSerialItem, string SerialNumber, string SerialStatus,int ConsOHQty)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    // There are 22 parameters and 11 literals, 33 values in all. Zeros and
                    // GETDATE() fill six columns between SecVariance and IsSerialItem, and five
                    // zeros fill the columns after ConsOHQty. A column added to or removed from
                    // the table must be matched here.
                    string Sql = "INSERT INTO StockTake VALUES (@StockTakePeriod ,@PartNumber,@Barcode, "
                            + "@Description,@OnHandQty ,@CountQty,@Variance ,"
                            + "@Location ,@StandardCost ,@LastReceivedCost , @STDate,"
                            + "@Warehouse ,@InvGroup ,@InvType ,@InvBrand ,@Finalized ,@SecCountQty ,"
                            + "@SecVariance ,0,0,GETDATE(),0,0,0,@IsSerialItem ,@SerialNumber ,@SerialStatus ,@ConsOHQty,0,0,0,0,0)";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                  
                    // Every value goes through AddWithValue, so SQL types are inferred from the C#
                    // types: string to nvarchar, int to int and DateTime to datetime.
                    cmd.Parameters.AddWithValue("@StockTakePeriod", StockTakePeriod);
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Description", Description);
                    cmd.Parameters.AddWithValue("@OnHandQty", OnHandQty);
                    cmd.Parameters.AddWithValue("@CountQty", CountQty);
                    cmd.Parameters.AddWithValue("@Variance", Variance);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    // StandardCost and LastReceivedCost are float, so AddWithValue sends them as
                    // real (single precision). A cost such as 0.1 arrives as the nearest
                    // single-precision value rather than the exact double.
                    cmd.Parameters.AddWithValue("@StandardCost", StandardCost);
                    cmd.Parameters.AddWithValue("@LastReceivedCost", LastReceivedCost);
                    cmd.Parameters.AddWithValue("@STDate", STDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@InvGroup", InvGroup);
                    cmd.Parameters.AddWithValue("@InvType", InvType);
                    cmd.Parameters.AddWithValue("@InvBrand", InvBrand);
                    cmd.Parameters.AddWithValue("@Finalized", Finalized);
                    cmd.Parameters.AddWithValue("@SecCountQty", SecCountQty);
                    cmd.Parameters.AddWithValue("@SecVariance", SecVariance);
                    cmd.Parameters.AddWithValue("@IsSerialItem", IsSerialItem);
                    // A null string here leaves the parameter without a value, and SQL Server
                    // reports it as not supplied with a SqlException, which is rethrown below.
                    // Absent serial data has to be passed as an empty string or DBNull.Value.
                    cmd.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                    cmd.Parameters.AddWithValue("@SerialStatus", SerialStatus);
                    cmd.Parameters.AddWithValue("@ConsOHQty", ConsOHQty);

                    cmd.ExecuteNonQuery();

                    con.Close();
                }
            }
            catch (SqlException)
            {
                // Rethrown, unlike InsertStockTakeQ below, so a failed stock-take insert stops the
                // caller.
                throw;
            }
        }
        /// <summary>
        /// Adds one scan record to StockTakeQ. IsFirstCount decides which count column gets Qty and
        /// which user column gets ScanUser; the other count gets 0 and the other user gets 'NONE'.
        /// This matches UpdateStockTakeQ, which adds to Qty and FirstScanUser on a first count and
        /// to SCQty and SecondScanUser otherwise.
        /// </summary>
        public static void InsertStockTakeQ(string StockTakePeriod, string Barcode, int Qty, string Location, string Warehouse, string ScanUser, bool IsFirstCount, int Recount,int IsSerialItem, string SerialNumber, string SerialStatus)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "";
                    if (IsFirstCount)
                    {
                       // First count: Qty is the third value and 0 the eighth, ScanUser is ninth
                       // and 'NONE' tenth. For example, a first-count scan of 5 stores 5 and 0.
                       // Qty, Recount and IsSerialItem are ints concatenated as text; the rest are
                       // parameters.
                       Sql = "INSERT INTO StockTakeQ VALUES (@StockTakePeriod,@Barcode," + Qty + ",@Location, GETDATE(),@Warehouse," + Recount + ", 0 ,@ScanUser,'NONE', " + IsSerialItem + ",@SerialNumber,@SerialStatus)";
                    }
                    else
                    {
                        // Second count: 0 is third and Qty eighth, 'NONE' is ninth and ScanUser
                        // tenth. The thirteen positional values must follow StockTakeQ's column
                        // order.
                        Sql = "INSERT INTO StockTakeQ VALUES (@StockTakePeriod,@Barcode,0,@Location, GETDATE(),@Warehouse," + Recount + "," + Qty + ",'NONE',@ScanUser, " + IsSerialItem + ",@SerialNumber,@SerialStatus)";
                    }

                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;                  
                    cmd.Parameters.AddWithValue("@StockTakePeriod", StockTakePeriod);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@ScanUser", ScanUser);
                    cmd.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                    cmd.Parameters.AddWithValue("@SerialStatus", SerialStatus);
                    cmd.ExecuteNonQuery();

                    con.Close();
                }
            }
            catch (SqlException)
            {
                // A SqlException ends the method normally, and the caller is not told the scan
                // record was not written.
                return;
            }
        }
        /// <summary>
        /// True when a scan record exists for the barcode in the period, warehouse and location.
        /// Location is part of the key here, so the same barcode scanned at another location of the
        /// warehouse returns false.
        /// </summary>
        public static bool IsInStockTakeQ(string Barcode,string Period,string WareHouse, string Location)
        {
          
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // Four equality conditions, all parameters. The selected Barcode value is
                    // never read.
                    string sql = "SELECT Barcode FROM [StockTakeQ] WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@WareHouse", WareHouse);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Serial-number existence test in StockTakeQ. It has no Location condition, so a serial
        /// already scanned anywhere in the warehouse for the period returns true.
        /// </summary>
        public static bool IsInStockTakeQSerial(string SerialNum, string Period, string WareHouse)
        {

            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SerialNumber FROM [StockTakeQ] WHERE  SerialNumber = @SerialNum And StocktakePeriod = @Period AND Warehouse = @WareHouse";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                    cmd.Parameters.AddWithValue("@Period", Period);
                    cmd.Parameters.AddWithValue("@WareHouse", WareHouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Adds Qty to an existing scan record for barcode, period, warehouse and location. On a
        /// first count it adds to Qty and overwrites FirstScanUser, otherwise it adds to SCQty and
        /// overwrites SecondScanUser. For example, Qty 3 followed by a first-count scan of 2 gives
        /// 5, and the user column holds the later scanner.
        /// </summary>
        public static void UpdateStockTakeQ(string Barcode, string Period, string WareHouse, string Location, int Qty, bool IsFirstCount, string CountUser)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "";
                        if (IsFirstCount)
                        {
                             // Qty is an int concatenated into the text and CountUser is a
                             // parameter. When no record matches, nothing is created;
                             // InsertStockTakeQ is the method that creates records.
                             sql = "Update StockTakeQ set Qty = Qty + " + Qty + ", FirstScanUser = @CountUser WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location";
                        }
                        else
                        {
                             // The second-count branch leaves the first count and its user
                             // untouched, so the two counts of a record accumulate independently.
                             sql = "Update StockTakeQ set SCQty = SCQty + " + Qty + ", SecondScanUser = @CountUser WHERE  Barcode = @Barcode And StocktakePeriod = @Period AND Warehouse = @WareHouse AND  Location = @Location";
                        }

                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@CountUser", CountUser);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@Period", Period);
                        cmd.Parameters.AddWithValue("@WareHouse", WareHouse);
                        cmd.Parameters.AddWithValue("@Location", Location);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    // Failures are swallowed, and zero matched rows is also silent.
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }

        #region SERIALITEMS
        /// <summary>
        /// Maps a serial number to its PartNumber in InventorySerialNumber. The last matching row
        /// wins, and the initial string is returned unchanged when nothing matches or a
        /// SqlException occurs.
        /// </summary>
        public static string GetItemPartNumberFromInvSerials(string SerialNum)
        {
            string result = "000000000000";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT PartNumber FROM InventorySerialNumber WHERE  SerialNumber = @SerialNum";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            // A NULL PartNumber becomes '' through DBNull.ToString(), so a matched
                            // serial with no part returns an empty string, not the default.
                            result = reader.GetValue(0).ToString();
                        }
                    }//eof try data connection
                    // Closing here is harmless alongside the using block's dispose, which
                    // tolerates an already-closed connection.
                    con.Close();
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Returns ObjectType for the serial number, or 'NONE' when the serial is absent or the
        /// query fails.
        /// </summary>
        public static string GetItemStatusFromInvSerials(string SerialNum)
        {
            string result = "NONE";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT ObjectType FROM InventorySerialNumber WHERE  SerialNumber = @SerialNum";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialNum", SerialNum);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            // A NULL or empty ObjectType ends the method at once with the current
                            // result. That is 'NONE' if it is the first row, or the value from an
                            // earlier row if one came before. Returning inside the using still
                            // disposes the connection and with it the reader.
                            if(reader.GetValue(0) == DBNull.Value || reader.GetValue(0).ToString() == "")
                            {
                                return result;
                            }
                            result = reader.GetValue(0).ToString();
                        }
                    }//eof try data connection
                    con.Close();
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// True when the string exists as a SerialNumber in InventorySerialNumber; the selected
        /// part number is never read. Any code that happens to equal a stored serial number, a
        /// barcode included, also returns true.
        /// </summary>
        public static bool IsSerialItem(string SerialString)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT PartNumber FROM InventorySerialNumber WHERE  SerialNumber = @SerialString";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SerialString", SerialString);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
        }
        #endregion
        #region GET INVENTORY INFO
        /// <summary>
        /// Resolves a scanned code to an Inventory barcode in up to three passes, each run only if
        /// the previous one found nothing. The passes are a contains-match on Inventory.Barcode,
        /// the same match with the first character dropped, and a contains-match on
        /// InventoryAltNumbers.AltBarcode whose PartNumber is turned back into a barcode by
        /// GetItemBarcodeSerial. Within a pass the last row read is kept.
        /// </summary>
        public static string GetItemBarcode(string Barcode)
        {
            string result = "000000000000";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    bool Found = false;
                    // LIKE '%' + @Barcode + '%' matches the input anywhere inside the stored
                    // barcode. '123' matches both '0123' and '12345', and which one is returned
                    // depends on the order the server sends rows in.
                    string sql = "SELECT Barcode FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetValue(0).ToString();
                            Found = true;
                        }
                    }//eof try data connection
                    // The same SqlConnection object is closed and reopened between passes. Closing
                    // it also closes the previous reader, which has to happen before another
                    // command can run on this connection without MARS.
                    con.Close();
                    if (Found == false)
                    {
                        con.Open();
                        int L = Barcode.Length;
                        // Drops the first character, so '0600123' becomes '600123', and the
                        // shortened value is kept for the third pass too. A one-character input
                        // becomes '', giving the pattern '%%', which matches every non-NULL
                        // barcode. An empty input reaches Substring(1, -1), which throws
                        // ArgumentOutOfRangeException, and that is not caught by the SqlException
                        // handler.
                        Barcode = Barcode.Substring(1, L-1);
                        string sql1 = "SELECT Barcode FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                        SqlCommand cmd1 = new SqlCommand(sql1, con);
                        cmd1.CommandType = CommandType.Text;
                        cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader reader1 = cmd1.ExecuteReader();
                        {
                            while (reader1.Read())
                            {
                                result = reader1.GetValue(0).ToString();
                                Found = true;
                            }
                        }//eof try data connection
                        con.Close();
                    }
                    if (Found == false)
                    {
                        con.Open();
                        // The third pass searches alternate barcodes using the shortened string
                        // from the second pass, not the original input.
                        string sql2 = "SELECT PartNumber FROM InventoryAltNumbers WHERE  AltBarcode LIKE '%' + @Barcode + '%'";
                        SqlCommand cmd2 = new SqlCommand(sql2, con);
                        cmd2.CommandType = CommandType.Text;
                        cmd2.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader reader2 = cmd2.ExecuteReader();
                        {
                            while (reader2.Read())
                            {
                                string PartNumber =  reader2.GetValue(0).ToString();
                                // GetItemBarcodeSerial opens a second connection while this reader
                                // is still open. If the part number has no Inventory row it
                                // returns 'NOT FOUND', and that string becomes this method's
                                // result instead of the default.
                                result = GetItemBarcodeSerial(PartNumber);
                                Found = true;
                            }
                        }//eof try data connection
                        con.Close();
                    }

                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Single-pass part-number lookup by a contains-match on Barcode. It returns the last
        /// matching row's PartNumber, or '' when nothing matches, and has no first-character retry,
        /// unlike GetItemPartNumber.
        /// </summary>
        public static string GetInventoryItemCode(string Barcode)
        {
            string result = "";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    bool Found = false;
                    // With several barcodes containing the input, each row overwrites the result,
                    // so the last row read decides.
                    string sql = "SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetValue(0).ToString();
                        }
                    }//eof try data connection
                    con.Close();
                   
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Returns Description for a scanned code using the first two passes of GetItemBarcode,
        /// without the alternate-barcode pass. 'NOT FOUND' is returned when neither pass matches or
        /// a SqlException occurs.
        /// </summary>
        public static string GetItemDesc(string Barcode)
        {
            string result = "NOT FOUND";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    bool Found = false;
                    string sql = "SELECT Description FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetValue(0).ToString();
                            Found = true;
                        }
                    }//eof try data connection
                    con.Close();
                    if (Found == false)
                    {
                        con.Open();
                        int L = Barcode.Length;
                        // The same first-character trim as in GetItemBarcode, with the same
                        // behaviour for one-character and empty inputs.
                        Barcode = Barcode.Substring(1, L-1);
                        string sql1 = "SELECT Description FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                        SqlCommand cmd1 = new SqlCommand(sql1, con);
                        cmd1.CommandType = CommandType.Text;
                        cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader reader1 = cmd1.ExecuteReader();
                        {
                            while (reader1.Read())
                            {
                                result = reader1.GetValue(0).ToString();
                                Found = true;
                            }
                        }//eof try data connection
                        con.Close();
                    }
                   
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Two-pass PartNumber lookup by barcode with the same matching as GetItemDesc. When only
        /// one barcode matches, the two methods describe the same Inventory row. 'NOT FOUND' is the
        /// default.
        /// </summary>
        public static string GetItemPartNumber(string Barcode)
        {
            string result = "NOT FOUND";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    bool Found = false;
                    string sql = "SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetValue(0).ToString();
                            Found = true;
                        }
                    }//eof try data connection
                    con.Close();
                    if (Found == false)
                    {
                        con.Open();
                        int L = Barcode.Length;
                        // The retry drops one leading character only; no further characters are
                        // tried if this pass also fails.
                        Barcode = Barcode.Substring(1, L-1);
                        string sql1 = "SELECT PartNumber FROM Inventory WHERE  Barcode LIKE '%' + @Barcode + '%'";
                        SqlCommand cmd1 = new SqlCommand(sql1, con);
                        cmd1.CommandType = CommandType.Text;
                        cmd1.Parameters.AddWithValue("@Barcode", Barcode);
                        SqlDataReader reader1 = cmd1.ExecuteReader();
                        {
                            while (reader1.Read())
                            {
                                result = reader1.GetValue(0).ToString();
                                Found = true;
                            }
                        }//eof try data connection
                        con.Close();
                    }
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Exact PartNumber lookup that returns the Barcode trimmed of leading and trailing white
        /// space. The last row wins, and 'NOT FOUND' covers both no row and a SqlException.
        /// </summary>
        public static string GetItemBarcodeSerial(string PartNumber)
        {
            string result = "NOT FOUND";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT Barcode FROM Inventory WHERE  PartNumber = @PartNumber";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetValue(0).ToString().Trim();
                        }
                    }//eof try data connection
                    con.Close();
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        #endregion
        #region STOCKLIST
        /// <summary>
        /// Existence test on StockListFull for the barcode, stock list and location, all as
        /// parameters.
        /// </summary>
        public static bool IsInStockListFull(string Barcode, string StockList, string Location)
        {
       
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT * from StockListFull where Barcode = @Barcode AND StockList = @StockList AND Location = @Location";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@StockList", StockList);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Adds ThisQty to ReqHandQty on the matching StockListFull rows. No match means no change
        /// and no error, and a NULL ReqHandQty stays NULL.
        /// </summary>
        public static void UpdateStockListFullQty(string Barcode,  string StockList, string Location, double ThisQty)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [StockListFull] SET [ReqHandQty] = ReqHandQty + @ThisQty where Barcode = @Barcode AND StockList = @StockList AND Location = @Location";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ThisQty", ThisQty);
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@StockList", StockList);
                        cmd.Parameters.AddWithValue("@Location", Location);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Deletes from StockList, not StockListFull, so the StockListFull rows checked and updated
        /// above are left in place.
        /// </summary>
        public static void DeleteStockList(string Barcode,  string StockList, string Location)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "DELETE From [StockList]  where Barcode = @Barcode AND StockList = @StockList AND Location = @Location";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@Barcode", Barcode);
                        cmd.Parameters.AddWithValue("@StockList", StockList);
                        cmd.Parameters.AddWithValue("@Location", Location);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Positional insert into StockList of list name, barcode, quantity, location and date. Qty
        /// goes into the text as digits and the other values are parameters; a failure is
        /// swallowed.
        /// </summary>
        public static void InsertStockList( string StockList, string Barcode, int Qty, string Location, DateTime STDate)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    // Five values, so StockList must have exactly five columns in this order, or
                    // the insert fails with a SqlException that the caller never sees.
                    string Sql = "INSERT INTO StockList VALUES (@StockList,@Barcode," + Qty + ",@Location, @STDate)";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@StockList", StockList);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@STDate", STDate);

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
        /// Positional insert of a full stock-list line. The quantity, variance, Finalized and
        /// Pordered ints are written into the SQL text; strings, the two costs (sent as real) and
        /// the date are parameters.
        /// </summary>
        public static void InsertStockListFull(string StockList,string PartNumber, string Barcode, string Description, int ReqHandQty, int ActualQty, int Variance, string Location, float StandardCost, float LastReceivedCost, DateTime STDate, string Warehouse, string InvGroup, string InvType, string InvBrand, int Finalized, string SupplierID, int Pordered)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            // Parentheses are removed from the description before the insert, so 'Cable (2m)'
            // becomes 'Cable 2m'. This runs before the try, so a null Description throws
            // NullReferenceException to the caller.
            Description = Description.Replace("(", "");
            Description = Description.Replace(")", "");
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "INSERT INTO StockListFull VALUES (@StockList,@PartNumber,@Barcode,@Description," + ReqHandQty + "," + ActualQty + "," + Variance + ",@Location,@StandardCost,@LastReceivedCost, @STDate,@Warehouse,@InvGroup,@InvType,@InvBrand," + Finalized + ",@SupplierID," + Pordered + ")";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@StockList", StockList);
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Description", Description);
                    cmd.Parameters.AddWithValue("@Location", Location);
                    cmd.Parameters.AddWithValue("@StandardCost", StandardCost);
                    cmd.Parameters.AddWithValue("@LastReceivedCost", LastReceivedCost);
                    cmd.Parameters.AddWithValue("@STDate", STDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@InvGroup", InvGroup);
                    cmd.Parameters.AddWithValue("@InvType", InvType);
                    cmd.Parameters.AddWithValue("@InvBrand", InvBrand);
                    cmd.Parameters.AddWithValue("@SupplierID", SupplierID);

                    cmd.ExecuteNonQuery();

                    con.Close();
                }
            }
            catch (SqlException)
            {
                return;
            }
        }
        #endregion
        /// <summary>
        /// Logs a stock-take adjustment in InventoryTransaction with type 'STOCKTAKE', the period
        /// as TransactionNumber, a selling price of 0 and server time. The column list is named, so
        /// the table's column order does not matter here, unlike the positional inserts.
        /// </summary>
        public static void InsertInventoryTransactionStockAdj(string Warehouse, string STPeriod, string PartNumber, double AdjQty, double StandardCost, string Reason, string UserName)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "INSERT INTO [dbo].[InventoryTransaction] ([Warehouse], [TransactionType], [TransactionNumber], [PartNumber], [Quantity], [UnitCostPrice], [UnitSellingPrice],[Reason],[User], [DateTime]) VALUES (@Warehouse, 'STOCKTAKE', @STPeriod,@PartNumber, @AdjQty, @StandardCost,0,@Reason,@UserName, GETDATE())";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@STPeriod", STPeriod);
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    // GetSetZeroQty sums Quantity over the same warehouse, part and
                    // TransactionNumber, so each adjustment logged here adds into that total.
                    cmd.Parameters.AddWithValue("@AdjQty", AdjQty);
                    cmd.Parameters.AddWithValue("@StandardCost", StandardCost);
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
        /// True when any InventoryTransaction row has this warehouse, a TransactionNumber equal to
        /// the period, and this part. TransactionType is not checked, so a non-stock-take
        /// transaction whose number equals the period string also counts.
        /// </summary>
        public static bool IsInInventoryTransSerialItem(string ItemCode, string STPeriod,string Warehouse)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT ID from [dbo].[InventoryTransaction] where Warehouse = @Warehouse AND TransactionNumber = @STPeriod AND PartNumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@STPeriod", STPeriod);
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    result = false;
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;

        }
        /// <summary>
        /// Records one serial-number movement in SerialTransaction with server time. Columns left
        /// out of the named list take their defaults or NULL.
        /// </summary>
        public static void SerialTransactionInsert(string Warehouse, string SerialNumber, string TransType, string ItemCode, string TransNumber, string Username)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "INSERT INTO SerialTransaction (WareHouse, SerialNumber, TransactionType, PartNumber, TransactionNumber,[User],[TransDate] ) VALUES (@Warehouse, @SerialNumber, @TransType,@ItemCode, @TransNumber,@Username,GETDATE())";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                    cmd.Parameters.AddWithValue("@TransType", TransType);
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@TransNumber", TransNumber);
                    cmd.Parameters.AddWithValue("@Username", Username);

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
        /// Sums InvoiceLine.Quantity for the part across all warehouses on invoices closed
        /// (TransactionClosed = 1) on or after FromDate. Unlike GetInvoiceQty, cancelled invoices
        /// and consignment lines are not excluded.
        /// </summary>
        public static int GetActQty(string ItemCode, DateTime FromDate)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // The inner join drops invoice lines whose InvoiceNumber has no header, so
                    // orphan lines never count.
                    string sql = "SELECT SUM(InvoiceLine.Quantity) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            // SUM over no rows still returns one row holding NULL, so this branch,
                            // not an empty reader, is what gives 0 when nothing matched.
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                // The sum is rounded to an int with ties to even, so 7.5 becomes 8
                                // and 6.5 becomes 6.
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Non-consignment quantity invoiced from one warehouse since FromDate, counting closed,
        /// uncancelled IsConsignment = 0 lines only. ClosedDate &gt;= FromDate covers the whole of
        /// FromDate only if it is midnight; with a time part, earlier closings that day are left
        /// out.
        /// </summary>
        public static int GetInvoiceQty(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(InvoiceLine.Quantity) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 0  AND InvoiceHeader.Cancelled = 0 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Consignment-line counterpart of GetInvoiceQty, summing InvQty rather than Quantity over
        /// closed, uncancelled lines for the warehouse since FromDate.
        /// </summary>
        public static int GetInvoiceQtyIsCons(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(InvoiceLine.InvQty) AS Quantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1  AND InvoiceHeader.Cancelled = 0 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Sums ConsQty on consignment lines since FromDate. GetInvoiceQtyIsCons sums InvQty over
        /// exactly the same lines.
        /// </summary>
        public static int GetInvoiceConsQty(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT  SUM(InvoiceLine.ConsQty) AS ConsQuantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND (InvoiceHeader.ClosedDate >= @FromDate) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1 AND InvoiceHeader.Cancelled = 0 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// GetInvoiceConsQty without the date limit, covering every closed, uncancelled consignment
        /// invoice line for the part and warehouse.
        /// </summary>
        public static int GetInvoiceConsQtyTotal(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT  SUM(InvoiceLine.ConsQty) AS ConsQuantity FROM InvoiceLine INNER JOIN InvoiceHeader ON InvoiceLine.InvoiceNumber = InvoiceHeader.InvoiceNumber WHERE (InvoiceLine.PartNumber = @ItemCode) AND (InvoiceHeader.TransactionClosed = 1) AND InvoiceLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 1 AND InvoiceHeader.Cancelled = 0 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Sums GRVLine.Qty for the part and warehouse on GRVs delivered on or after FromDate. The
        /// consignment flag is read from the GRV header, not the line, and only non-consignment
        /// GRVs count; there is no closed or cancelled filter.
        /// </summary>
        public static int GetGRVQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND (GRVHeader.DeliveryDate >= @FromDate) AND (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 0) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Consignment GRVs since FromDate, selected by GRVHeader.IsConsignment = 1 and otherwise
        /// matching GetGRVQtyAfter.
        /// </summary>
        public static int GetGRVQtyAfterCons(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND (GRVHeader.DeliveryDate >= @FromDate) AND (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 1) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Consignment GRV quantity for the part and warehouse with no date limit, the all-time
        /// version of GetGRVQtyAfterCons.
        /// </summary>
        public static int GetGRVQtyCons(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(GRVLine.Qty) AS Quantity FROM GRVLine INNER JOIN GRVHeader ON GRVLine.GRVNumber = GRVHeader.GRVNumber WHERE (GRVLine.PartNumber = @ItemCode) AND  (GRVLine.Warehouse = @Warehouse AND GRVHeader.IsConsignment = 1) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Sums positive CreditNoteLine.Quantity for the part and warehouse on credit notes dated
        /// on or after FromDate. Zero and negative lines are left out, so they cannot reduce the
        /// total.
        /// </summary>
        public static int GetCreditQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT  SUM(CreditNoteLine.Quantity) AS Quantity FROM  CreditNoteLine INNER JOIN CreditNoteHeader ON CreditNoteLine.CreditNoteNumber = CreditNoteHeader.CreditNoteNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND CreditNoteLine.Quantity > 0 AND (CreditNoteLine.Warehouse = @Warehouse) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }

        /// <summary>
        /// Consignment credits since FromDate, taken from the credited invoice's
        /// InvoiceLine.CreditQty rather than from the credit-note line's own quantity.
        /// </summary>
        public static int GetCreditConsQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    // The join pairs each credit-note line with the invoice lines of the same
                    // invoice and part, and each pair adds that invoice line's CreditQty. For
                    // example, two credit notes dated after FromDate against one invoice line with
                    // CreditQty 3 give 6.
                    string sql = "SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND (InvoiceLine.CreditQty > 0)  AND (CreditNoteLine.Warehouse = @Warehouse AND (InvoiceLine.IsConsignment = 1)) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// GetCreditConsQtyAfter without the credit-note date condition, built from the same
        /// three-table join.
        /// </summary>
        public static int GetCreditConsQtyTotal(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode)  AND (InvoiceLine.CreditQty > 0)  AND (CreditNoteLine.Warehouse = @Warehouse AND (InvoiceLine.IsConsignment = 1)) ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Non-consignment counterpart of GetCreditConsQtyAfter (InvoiceLine.IsConsignment = 0). It
        /// sums InvoiceLine.CreditQty once per matching credit-note line in the same way.
        /// </summary>
        public static int GetCreditInvQtyAfter(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT   SUM(InvoiceLine.CreditQty) AS CreditQty FROM  CreditNoteHeader INNER JOIN CreditNoteLine ON CreditNoteHeader.CreditNoteNumber = CreditNoteLine.CreditNoteNumber INNER JOIN InvoiceLine ON CreditNoteHeader.InvoiceNumber = InvoiceLine.InvoiceNumber AND CreditNoteLine.PartNumber = InvoiceLine.PartNumber WHERE (CreditNoteLine.PartNumber = @ItemCode) AND (CreditNoteHeader.CreditNoteDate >= @FromDate) AND InvoiceLine.CreditQty > 0  AND CreditNoteLine.Warehouse = @Warehouse AND InvoiceLine.IsConsignment = 0 ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }

        /// <summary>
        /// Returns Inventory.Supplier for the part as a string. '0' covers no row, a NULL supplier
        /// and a SqlException, and the last row wins if the part number repeats.
        /// </summary>
        public static string GetSupplier(string ItemCode)
        {
            string result = "0";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT Supplier FROM Inventory  WHERE PartNumber = @ItemCode";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = "0";
                            }
                            else
                            {
                                result = reader.GetValue(0).ToString();
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// Reads the IsInternational flag with GetBoolean, which needs the column to come back as a
        /// SQL bit. No row or a SqlException gives false, and the last row wins.
        /// </summary>
        public static bool IsSupplierInternational(string SuppNumber)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT IsInternational FROM Supplier WHERE SupplierNumber = @SuppNumber";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = reader.GetBoolean(0);
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Sets SupplierID on every StockListFull row for the part, in all stock lists at once.
        /// </summary>
        public static void UpdateStockListFullSupplierID(string ItemCode, string SupplierID)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [StockListFull] SET [SupplierID] =  @SupplierID where PartNumber = @ItemCode";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@SupplierID", SupplierID);
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// Sets POrdered = 1 on the part's StockListFull rows in one stock list. Rows for the same
        /// part in other lists keep their flag.
        /// </summary>
        public static void UpdateStockListFullPOrdered(string ItemCode,string StockList)
        {
            try
            {

                ConfigurationManager.RefreshSection("connectionStrings");
                string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection con = new SqlConnection(connectstring))
                    {

                        con.Open();
                        string sql = "UPDATE [StockListFull] SET POrdered = 1 where PartNumber = @ItemCode AND StockList = @StockList";
                        SqlCommand cmd = new SqlCommand(sql, con);
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                        cmd.Parameters.AddWithValue("@StockList", StockList);
                        cmd.ExecuteNonQuery();
                        con.Close();

                    }//eof try
                }
                catch (SqlException)
                {
                    return;
                }

            }
            catch (SqlException)
            {
                return;
            }

        }
        /// <summary>
        /// True when an EXTERNAL OrderHeader exists for the supplier and stock list.
        /// SupplierPONumber reads the OrderNumber from the same set of rows.
        /// </summary>
        public static bool IsPOForSupplier(string SuppNumber, string StockList)
        {
            bool result = false;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT Type FROM OrderHeader WHERE SupplierNumber = @SuppNumber AND Type = 'EXTERNAL' AND StockList = @StockList";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    cmd.Parameters.AddWithValue("@StockList", StockList);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            result = true;
                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Returns the OrderNumber of an EXTERNAL order for the supplier and stock list, or '0'
        /// when there is none, the value is NULL, or a SqlException occurs. With several such
        /// orders the last row read is returned.
        /// </summary>
        public static string SupplierPONumber(string SuppNumber, string StockList)
        {
            string result = "0";
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT OrderNumber FROM OrderHeader WHERE SupplierNumber = @SuppNumber AND Type = 'EXTERNAL' AND StockList = @StockList";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@SuppNumber", SuppNumber);
                    cmd.Parameters.AddWithValue("@StockList", StockList);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = "0";
                            }
                            else
                            {
                                result = reader.GetValue(0).ToString();
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
        }
        /// <summary>
        /// Inserts one purchase-order header. Header rows written here, with Type 'EXTERNAL' and a
        /// stock list, are what IsPOForSupplier and SupplierPONumber find.
        /// </summary>
        public static void InsertPOrderHeader(string OrderNumber, string SupplierNumber, string SupplierName, string AccountNumber, string Address1, string Address2, string Address3, string Address4, string AddressCode,string User, string Type, double SubTotal, double Discount, double Exclusive, double VAT, double Inclusive, string Notes,string WarehouseShortName, int NoVat,string SCurrency,string StockList)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    // There are 35 values matched by position to the table's columns. Server time
                    // fills two positions, NoVat is concatenated as digits, zeros and an empty
                    // string fill the rest, and StockList is the second-last value. A change to
                    // OrderHeader's columns must be matched here.
                    string Sql = "INSERT INTO OrderHeader VALUES (@OrderNumber,@SupplierNumber,@SupplierName,@AccountNumber,@Address1,@Address2,@Address3,@Address4,@AddressCode,@User,@Type,GETDATE(),@SubTotal,@Discount,@Exclusive,@VAT,@Inclusive,@Notes,0,0 ,@WarehouseShortName," +NoVat + ",0,GETDATE(),0,'',0,0,@SCurrency,0,0,0,0,@StockList,0)";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@OrderNumber", OrderNumber);
                    cmd.Parameters.AddWithValue("@SupplierNumber", SupplierNumber);
                    cmd.Parameters.AddWithValue("@SupplierName", SupplierName);
                    cmd.Parameters.AddWithValue("@AccountNumber", AccountNumber);
                    cmd.Parameters.AddWithValue("@Address1", Address1);
                    cmd.Parameters.AddWithValue("@Address2", Address2);
                    cmd.Parameters.AddWithValue("@Address3", Address3);
                    cmd.Parameters.AddWithValue("@Address4", Address4);
                    cmd.Parameters.AddWithValue("@AddressCode", AddressCode);
                    cmd.Parameters.AddWithValue("@User", User);
                    cmd.Parameters.AddWithValue("@Type", Type);
                    cmd.Parameters.AddWithValue("@SubTotal", SubTotal);
                    cmd.Parameters.AddWithValue("@Discount", Discount);
                    cmd.Parameters.AddWithValue("@Exclusive", Exclusive);
                    cmd.Parameters.AddWithValue("@VAT", VAT);
                    cmd.Parameters.AddWithValue("@Inclusive", Inclusive);
                    cmd.Parameters.AddWithValue("@Notes", Notes);
                    cmd.Parameters.AddWithValue("@WarehouseShortName", WarehouseShortName);
                    cmd.Parameters.AddWithValue("@SCurrency", SCurrency);
                    cmd.Parameters.AddWithValue("@StockList", StockList);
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
        /// Positional insert of an order line with 13 values. MovementQty is concatenated as
        /// digits, two fixed zeros come before InventoryType, and the double amounts are sent as
        /// float. A failure is swallowed.
        /// </summary>
        public static void InsertPOrderLine(string OrderNumber, string PartNumber, string Description, double Quantity, double IntPrice, double IntTotal, double Price, double Total, int MovementQty, string Warehouse, string InventoryType)
        {
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {
                    con.Open();
                    string Sql = "INSERT INTO OrderLine VALUES (@OrderNumber,@PartNumber,@Description,@Quantity,@IntPrice,@IntTotal,@Price,@Total," + MovementQty + ",@Warehouse,0,0,@InventoryType)";
                    SqlCommand cmd = new SqlCommand(Sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@OrderNumber", OrderNumber);
                    cmd.Parameters.AddWithValue("@PartNumber", PartNumber);
                    cmd.Parameters.AddWithValue("@Description", Description);
                    cmd.Parameters.AddWithValue("@Quantity", Quantity);
                    cmd.Parameters.AddWithValue("@IntPrice", IntPrice);
                    cmd.Parameters.AddWithValue("@IntTotal", IntTotal);
                    cmd.Parameters.AddWithValue("@Price", Price);
                    cmd.Parameters.AddWithValue("@Total", Total);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@InventoryType", InventoryType);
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
        /// Sums InventoryTransaction.Quantity for the part, warehouse and a TransactionNumber equal
        /// to the period, across all transaction types. It returns a double, so fractions are kept,
        /// and 0 when nothing matches. For example, adjustments of −4 and +1 logged by
        /// InsertInventoryTransactionStockAdj give −3.
        /// </summary>
        public static double GetSetZeroQty(string ItemCode, string Warehouse, string STPeriod)
        {
            double result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(Quantity) AS Qty from  InventoryTransaction where Partnumber = @ItemCode AND WareHouse = @Warehouse AND TransactionNumber = @STPeriod ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    cmd.Parameters.AddWithValue("@STPeriod", STPeriod);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) != DBNull.Value)
                            {
                                result = Convert.ToDouble(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Reads the Consignments table rather than invoice lines, summing TransQty on DocType
        /// 'INVOICE' rows for the part and warehouse with no date limit.
        /// </summary>
        public static int GetInvoiceConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'INVOICE') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// GetInvoiceConsQtyTotalConsTable limited to TransDate on or after FromDate.
        /// </summary>
        public static int GetInvoiceConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'INVOICE') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }

        /// <summary>
        /// Consignments-table total of TransQty on DocType 'GRV' rows for the part and warehouse,
        /// with no date limit.
        /// </summary>
        public static int GetGRVConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'GRV') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// GetGRVConsQtyTotalConsTable limited to TransDate on or after FromDate.
        /// </summary>
        public static int GetGRVConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'GRV') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// Consignments-table total of TransQty on DocType 'CREDIT' rows for the part and
        /// warehouse, with no date limit.
        /// </summary>
        public static int GetCreditConsQtyTotalConsTable(string ItemCode, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND Warehouse = @Warehouse AND (DocType = 'CREDIT') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        /// <summary>
        /// GetCreditConsQtyTotalConsTable limited to TransDate on or after FromDate.
        /// </summary>
        public static int GetCreditConsQtyConsTable(string ItemCode, DateTime FromDate, string Warehouse)
        {
            int result = 0;
            ConfigurationManager.RefreshSection("connectionStrings");
            string connectstring = ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(connectstring))
                {

                    con.Open();
                    string sql = "SELECT SUM(TransQty) AS InvQty FROM Consignments WHERE PartNumber = @ItemCode AND (TransDate >= @FromDate) AND Warehouse = @Warehouse  AND (DocType = 'CREDIT') ";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ItemCode", ItemCode);
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@Warehouse", Warehouse);
                    SqlDataReader reader = cmd.ExecuteReader();
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) == DBNull.Value)
                            {
                                result = 0;
                            }
                            else
                            {
                                result = Convert.ToInt32(reader.GetValue(0));
                            }

                        }
                    }//eof try data connection
                }
            }
            catch (SqlException)
            {
                return result;
            }
            return result;
            //eof
        }
        #endregion
        /// <summary>
        /// Plain data carrier nested in STDL, with auto-properties only and no logic. It holds a
        /// part, its quantity and posting flag, on-hand figures for its own warehouse and one other
        /// named warehouse, and a RemoveOtherWarehouses flag. Until set, strings are null, doubles
        /// 0 and flags false.
        /// </summary>
        public class ManualStockItem
        {
            public string PartNumber { get; set; }

            public string Description { get; set; }

            public double Qty { get; set; }

            public bool Posted { get; set; }

            public string WareHouse { get; set; }

            public double OHQtyThisWH { get; set; }

            public double OHQtyOtherWH { get; set; }

            public string OtherWareHouse { get; set; }

            public bool RemoveOtherWarehouses { get; set; }
        }
    }
}
