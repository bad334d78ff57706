/*
 * Stand-in for the maker's Users, General and FirearmsDL: the ERP's users (dbo.Users), the scan
 * sounds (a system beep; a sound is a device) and the firearm settings (dbo.SystemSettings). The
 * beep is the console's: Mono's System.Media sounds keep a thread-pool thread busy for good on a
 * machine without a sound card.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvinixDataLib
{
    /// <summary>The ERP's users.</summary>
    public static class Users
    {
        /// <summary>A user, as a pick list shows it.</summary>
        public class UserList
        {
            public string Username { get; set; }
        }

        /// <summary>The user's default warehouse; null for an unknown user.</summary>
        public static string GetUserDefaultWarehouse(string userName)
        {
            return (string)Erp.Scalar(null, "SELECT DefaultWarehouse FROM Users WHERE UserName = @p0", userName);
        }

        /// <summary>The users by name. The two flags (their caller passes true, false) choose no subset here: every user is listed.</summary>
        public static List<UserList> GetUserList(bool activeOnly, bool includeSystem)
        {
            return Erp.Rows(null, "SELECT UserName FROM Users ORDER BY UserName").Select(r => new UserList { Username = (string)r[0] }).ToList();
        }
    }

    /// <summary>Feedback sounds of a scan.</summary>
    public static class General
    {
        /// <summary>A scan was accepted.</summary>
        public static void soundItemAcceptance()
        {
            System.Console.Beep();
        }

        /// <summary>A scanned code was not found.</summary>
        public static void soundItemNotFound()
        {
            System.Console.Beep();
        }
    }

    /// <summary>Firearm settings.</summary>
    public static class FirearmsDL
    {
        /// <summary>The inventory group that holds firearms; "" when none is set.</summary>
        public static string GetFirearmsInventoryGroup()
        {
            return (string)InventoryDLLINQ.Setting("FirearmsGroup") ?? "";
        }

        /// <summary>The item code that second-hand firearms are stocked under; "" when none is set.</summary>
        public static string GetUsedFirearmsItemcode()
        {
            return (string)InventoryDLLINQ.Setting("UsedFirearmsItemcode") ?? "";
        }
    }
}
