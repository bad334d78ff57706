/*
 * Reads all stocktake periods through a new data context and returns them as a list sorted by
 * ascending ID.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuateLin
{
    public static partial class Stocktake
    {
        public static List<StocktakePeriod> GetStockTakeperiods()
        {
            List<StocktakePeriod> LST = new List<StocktakePeriod>();

            using (STDataContext Db = new STDataContext())
            {
                // ToList runs the query before the context is disposed, and an empty table yields
                // an empty list.
                LST = Db.StocktakePeriods.Select(STP => STP).OrderBy(x => x.ID).ToList();
            }

            return LST;
        }
    }
}
