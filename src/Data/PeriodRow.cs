/*
 * Defines the filter that GetPeriods turns into SQL conditions and the row shapes its queries
 * fill. LINQ to SQL's ExecuteQuery maps result columns to properties by name. Every property here
 * except CountSheets therefore has a matching column alias in StocktakeListStore, and renaming
 * either side breaks the mapping. CountSheets is filled afterwards from a second query keyed on
 * MasterID.
 */
using System;
using System.Collections.Generic;

namespace QuateLin.Data
{
    /// <summary>Period State filter values.</summary>
    public static class PeriodState
    {
        /// <summary>
        /// GetPeriods compares State to Open and Finalized by exact, case-sensitive match. All,
        /// null or any other text applies no state condition.
        /// </summary>
        public const string Open = "Open";
        public const string Finalized = "Finalized";
        public const string All = "All";
        public static readonly string[] Values = { Open, Finalized, All };
    }

    /// <summary>Server-side filter for the Stocktake Periods list.</summary>
    public sealed class PeriodFilter
    {
        public string State { get; set; }       // Open / Finalized / All
        public string Branch { get; set; }
        /// <summary>
        /// Only the date part is used: From is inclusive from midnight, and To covers its whole
        /// day.
        /// </summary>
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public string Text { get; set; }        // LIKE on Period
    }

    /// <summary>One stocktake period, materialized by StocktakeListStore.</summary>
    public sealed class PeriodRow
    {
        public int MasterID { get; set; }
        public string Period { get; set; }
        public string BranchCode { get; set; }
        public bool IsByBranch { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool IsScanQueue { get; set; }
        public bool IsLocked { get; set; }
        public bool Finalized { get; set; }
        public double StockValue { get; set; }          // Master.TotalValue
        public double CountValue { get; set; }          // Master.TotalCountValue
        public double CountVariance { get; set; }       // Master.CountVariance
        /// <summary>
        /// The store turns NULL numeric columns into 0, so zero here can also mean no stored value.
        /// </summary>
        public double ValueAfterCount { get; set; }
        public double Variance { get; set; }
        public double OnHandQty { get; set; }
        public double CountQty { get; set; }
        public double NotCountedOwn { get; set; }
        public double NotCountedCons { get; set; }
        /// <summary>
        /// These count all sheets of the period, the sheets with CountSheetProcess = 1, and the
        /// sheets with Finalized = 1.
        /// </summary>
        public int Sheets { get; set; }
        public int SheetsProcessed { get; set; }
        public int SheetsFinalized { get; set; }
        public List<CountSheetRow> CountSheets { get; set; }
    }

    /// <summary>One count sheet row, materialized by StocktakeListStore.</summary>
    public sealed class CountSheetRow
    {
        public int ID { get; set; }
        public int MasterID { get; set; }
        public string Warehouse { get; set; }
        public string InvGroup { get; set; }
        public string InvType { get; set; }
        public string InvBrand { get; set; }
        public double TotalValue { get; set; }
        public double ValueAfterCount { get; set; }
        public double Variance { get; set; }
        public bool CountSheetProcess { get; set; }   // sheet processed
        public bool Finalized { get; set; }
        public string FinalizedBy { get; set; }
    }
}
