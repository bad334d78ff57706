/*
 * Stand-in for the maker's MelvinixCore.Classes.LookupLists and Consignment: branches and their
 * warehouses (dbo.Branches, dbo.BranchDivisions), the users' default branch (dbo.Users), and the
 * consignment register (dbo.Consignments).
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MelvinixDataLib;

namespace MelvinixCore.Classes
{
    /// <summary>Branch look-ups.</summary>
    public static class LookupLists
    {
        /// <summary>A warehouse (division) of a branch.</summary>
        public class BranchDivision
        {
            public string Warehouse { get; set; }
        }

        /// <summary>A branch.</summary>
        public class BranchList
        {
            public string BranchCode { get; set; }
        }

        /// <summary>The user's default branch; without a name, the current user's. Null for an unknown user.</summary>
        public static string GetUserDefaultBranchCode(string userName = null)
        {
            return (string)Erp.Scalar(null, "SELECT DefaultBranch FROM Users WHERE UserName = @p0", userName ?? melvinix.PubClass.PUserName);
        }

        /// <summary>The branch's warehouses.</summary>
        public static List<BranchDivision> GetDivisionsByBranchList(string branchCode)
        {
            return Erp.Rows(null, "SELECT Warehouse FROM BranchDivisions WHERE BranchCode = @p0 ORDER BY Warehouse", branchCode)
                .Select(r => new BranchDivision { Warehouse = (string)r[0] }).ToList();
        }

        /// <summary>The branches.</summary>
        public static List<BranchList> GetBranchList()
        {
            return Erp.Rows(null, "SELECT BranchCode FROM Branches ORDER BY BranchCode").Select(r => new BranchList { BranchCode = (string)r[0] }).ToList();
        }
    }

    /// <summary>The consignment register: stock held for suppliers, charged to them as it is used.</summary>
    public static class Consignment
    {
        /// <summary>The kind of document a register line belongs to.</summary>
        public enum DocType
        {
            INVOICE,
            GRV,
            CREDIT
        }

        /// <summary>The item's supplier; "" when it has none.</summary>
        public static string GetItemSupplierNumber(string itemCode)
        {
            return (string)Erp.Scalar(null, "SELECT Supplier FROM Inventory WHERE PartNumber = @p0", itemCode) ?? "";
        }

        /// <summary>
        /// Writes a register line dated now. The total price, status, invoice references and the
        /// other "NA" texts the callers pass are not columns of the register.
        /// </summary>
        public static void InsertConsignments(string documentNo, DocType docType, string itemCode, double qty, double unitPrice, double totalPrice,
            string status, string supplierNumber, string warehouse, double totalCost, string consInvNo, bool paid, string invoiceNo, string orderNo,
            string aliasItemcode, SqlConnection conn)
        {
            Erp.Execute(conn, "INSERT INTO Consignments (DocumentNo, DocType, PartNumber, AliasItemcode, Warehouse, SupplierNumber, TransQty, InvCost, UnitCostPrice, Paid, ConsInvNo, TransDate) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, GETDATE())",
                documentNo, docType.ToString(), itemCode, aliasItemcode, warehouse, supplierNumber, qty, totalCost, unitPrice, paid, consInvNo);
        }
    }
}
