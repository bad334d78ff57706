/*
 * Stand-in for the maker's melvinix.PubClass: the signed-in user. The ERP's sign-in is not
 * rebuilt: the user is the operating system's user, and the rights and defaults are that user's
 * row of the ERP's user table (dbo.Users), read when asked for.
 */
using System;
using System.Collections.Generic;
using MelvinixDataLib;

namespace melvinix
{
    /// <summary>The current user and their rights.</summary>
    public static class PubClass
    {
        /// <summary>The current user's name (the operating system's user name).</summary>
        public static string PUserName { get; set; } = Environment.UserName;

        /// <summary>May finalise and unfinalise counts, zero stock and adjust on-hand.</summary>
        public static bool StocktakeFinalise => Right("StocktakeFinalise");

        /// <summary>May process the scan queue.</summary>
        public static bool AdvancedInventory => Right("AdvancedInventory");

        /// <summary>The user's default warehouse.</summary>
        public static string PMyDefaultWH => Users.GetUserDefaultWarehouse(PUserName);

        /// <summary>The user's tax types (none: the stocktake works on costs).</summary>
        public static List<TaxType> MyTaxTypes { get; set; } = new List<TaxType>();

        private static bool Right(string column)
        {
            return Erp.Scalar(null, "SELECT " + column + " FROM Users WHERE UserName = @p0", PUserName) as bool? ?? false;
        }
    }
}
