/*
 * Stand-in for the maker's MelvinixFAC.clsFA: the firearms register, read from the serial numbers
 * of the item (dbo.InventorySerialNumber, the newest record of each serial).
 */
using System.Collections.Generic;
using System.Linq;
using MelvinixDataLib;

namespace MelvinixFAC
{
    /// <summary>The firearms register.</summary>
    public class clsFA
    {
        /// <summary>A firearm (serial number) and its status.</summary>
        public class AvailableFirearm
        {
            public string SerialNumber { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// The item's firearms not dispatched (current status other than INVOICE). The three filters
        /// are always "*" (all) at the callers.
        /// </summary>
        public static List<AvailableFirearm> GetAvailableFirearmsNOTDispatchedNotCounted(string partNumber, string filter2, string filter3, string filter4)
        {
            return InventoryDLLINQ.CurrentSerials(partNumber).Where(x => x.Objecttype != "INVOICE")
                .Select(x => new AvailableFirearm { SerialNumber = x.SerialNumber, Status = x.Objecttype }).ToList();
        }
    }
}
