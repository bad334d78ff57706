/*
 * Loads every stocktake period through a LINQ to SQL data context and returns them as a list
 * sorted ascending by ID.
 */
using System.Collections.Generic;
using System.Linq;
using MelvinixFAC;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Method to get a list of stocktake periods from Stocktake DB
        /// </summary>
        /// <returns>List of Stocktake periods based on PeriodID</returns>
        public static List<StocktakePeriod> GetStockTakeperiods()
        {
            // Return variable
            List<StocktakePeriod> Stocktakeperiods = new List<StocktakePeriod>();

            // Create instance of DB
            using (STDataContext DB = new STDataContext())
            {
                // Get all stocktake periods
                Stocktakeperiods = DB.StocktakePeriods.Select(STP => STP).OrderBy(x => x.ID).ToList();
            }
            // ToList ran before the context was disposed, so the list stays usable here; an empty
            // table gives an empty list, not null.
            return Stocktakeperiods;
        }
    }
}
