/*
 * Builds one parameterized query for the period masters from a PeriodFilter. It then runs one
 * query, on the same context, for the count sheets of every returned master and attaches them by
 * MasterID. Sheet counts come from correlated subqueries, so they cover all sheets of a period
 * whatever the filter. GetBranches feeds the branch filter, and GetMaster returns a tracked entity
 * rather than a PeriodRow.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace QuateLin.Data
{
    /// <summary>
    /// Read-only data access for the Stocktake Periods list: one query for the
    /// masters (with per-period sheet counts) and one batched query for all the
    /// count sheets of the shown masters.
    /// </summary>
    public static class StocktakeListStore
    {
        /// <summary>Materialized columns of every StocktakePeriodMaster query.</summary>
        private const string PeriodColumns =
            @"
SELECT m.MasterID, LTRIM(RTRIM(ISNULL(m.Period, ''))) AS Period, LTRIM(RTRIM(ISNULL(m.BranchCode, ''))) AS BranchCode,
       ISNULL(m.IsByBranch, 0) AS IsByBranch, m.DateFrom, m.DateTo, ISNULL(m.IsScanQueue, 0) AS IsScanQueue,
       ISNULL(m.IsLocked, 0) AS IsLocked, ISNULL(m.Finalized, 0) AS Finalized,
       ISNULL(m.TotalValue, 0) AS StockValue, ISNULL(m.TotalCountValue, 0) AS CountValue, ISNULL(m.CountVariance, 0) AS CountVariance,
       ISNULL(m.ValueAfterCount, 0) AS ValueAfterCount, ISNULL(m.Variance, 0) AS Variance,
       ISNULL(m.OHQty, 0) AS OnHandQty, ISNULL(m.CountQty, 0) AS CountQty,
       ISNULL(m.NotCountedOwn, 0) AS NotCountedOwn, ISNULL(m.NotCountedCons, 0) AS NotCountedCons,
       (SELECT COUNT(*) FROM dbo.StocktakePeriod p WHERE p.MasterID = m.MasterID) AS Sheets,
       (SELECT COUNT(*) FROM dbo.StocktakePeriod p WHERE p.MasterID = m.MasterID AND p.CountSheetProcess = 1) AS SheetsProcessed,
       (SELECT COUNT(*) FROM dbo.StocktakePeriod p WHERE p.MasterID = m.MasterID AND p.Finalized = 1) AS SheetsFinalized
FROM dbo.StocktakePeriodMaster m";

        /// <summary>Materialized columns of the count-sheet queries.</summary>
        private const string SheetColumns =
            @"
SELECT ID, MasterID, LTRIM(RTRIM(ISNULL(Warehouse, ''))) AS Warehouse, LTRIM(RTRIM(ISNULL(InvGroup, ''))) AS InvGroup,
       LTRIM(RTRIM(ISNULL(InvType, ''))) AS InvType, LTRIM(RTRIM(ISNULL(InvBrand, ''))) AS InvBrand,
       ISNULL(TotalValue, 0) AS TotalValue, ISNULL(ValueAfterCount, 0) AS ValueAfterCount, ISNULL(Variance, 0) AS Variance,
       ISNULL(CountSheetProcess, 0) AS CountSheetProcess, ISNULL(Finalized, 0) AS Finalized,
       LTRIM(RTRIM(ISNULL(FinalizedBy, ''))) AS FinalizedBy
FROM dbo.StocktakePeriod";

        /// <summary>Periods list with their count sheets, ordered by date desc.</summary>
        public static List<PeriodRow> GetPeriods(PeriodFilter f)
        {
            var conditions = new List<string>();
            var args = new List<object>();
            // Each call appends a value and returns its positional placeholder, which ExecuteQuery
            // sends as a SQL parameter. With Branch and Text set, the branch gets {0} and the text
            // pattern gets {1}.
            Func<object, string> param = v => { args.Add(v); return "{" + (args.Count - 1) + "}"; };
            // Open uses ISNULL so periods with a NULL Finalized count as open, while Finalized
            // needs exactly 1.
            if (f.State == PeriodState.Open)
                conditions.Add("ISNULL(m.Finalized, 0) = 0");
            else if (f.State == PeriodState.Finalized)
                conditions.Add("m.Finalized = 1");
            // Both sides are trimmed, so codes stored with padding still match.
            if (!string.IsNullOrWhiteSpace(f.Branch))
                conditions.Add("LTRIM(RTRIM(m.BranchCode)) = " + param(f.Branch.Trim()));
            if (f.From.HasValue)
                conditions.Add("m.DateFrom >= " + param(f.From.Value.Date));
            if (f.To.HasValue)                                      // exclusive day after the To date
                conditions.Add("m.DateFrom < " + param(f.To.Value.Date.AddDays(1)));
            if (!string.IsNullOrWhiteSpace(f.Text))
                conditions.Add("m.Period LIKE " + param("%" + f.Text.Trim() + "%"));

            // MasterID DESC gives a stable order among periods with the same DateFrom.
            string sql = PeriodColumns
                       + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "")
                       + " ORDER BY m.DateFrom DESC, m.MasterID DESC";
            using (var cntx = new STDataContext())
            {
                cntx.CommandTimeout = 120;
                // Columns map to PeriodRow by alias. CountSheets has no column and stays null
                // until it is filled below.
                List<PeriodRow> masters = cntx.ExecuteQuery<PeriodRow>(sql, args.ToArray()).ToList();
                // Returning here also avoids an empty IN () list, which would be invalid SQL.
                if (masters.Count == 0) return masters;
                // The list is built from int IDs only, so it holds just digits and commas and
                // needs no parameters.
                string ids = string.Join(",", masters.Select(p => p.MasterID));
                // Ordering by ID keeps each period's sheets in ID order inside the lookup.
                ILookup<int, CountSheetRow> sheets = cntx.ExecuteQuery<CountSheetRow>(SheetColumns
                    + " WHERE MasterID IN (" + ids + ") ORDER BY ID").ToLookup(s => s.MasterID);
                // A lookup returns an empty sequence for a missing key, so a period without sheets
                // gets an empty list, not null.
                masters.ForEach(p => p.CountSheets = sheets[p.MasterID].ToList());
                return masters;
            }
        }

        /// <summary>Distinct branches (of all periods) for the filter dropdown.</summary>
        public static List<string> GetBranches()
        {
            // Blank, NULL and 'NA' codes are left out, and ORDER BY 1 sorts by the single trimmed
            // column.
            using (var cntx = new STDataContext())
                return cntx.ExecuteQuery<string>(
                    @"SELECT DISTINCT LTRIM(RTRIM(BranchCode)) FROM dbo.StocktakePeriodMaster
                    WHERE LTRIM(RTRIM(ISNULL(BranchCode, ''))) NOT IN ('', 'NA') ORDER BY 1;").ToList();
        }

        /// <summary>The master entity of one period (for the context panel).</summary>
        public static StocktakePeriodMaster GetMaster(int masterId)
        {
            // Not disposed: the entity stays attached to this context's change
            // tracker afterwards. No match: null.
            var cntx = new STDataContext();
            return cntx.StocktakePeriodMasters.FirstOrDefault(x => x.MasterID == masterId);
        }
    }
}
