/*
 * Stand-in for the maker's SharedTransaction: runs a piece of work on one connection inside one
 * transaction. The work opens other contexts and commands on the connection it is handed without
 * passing a transaction object, so the transaction is an ambient System.Transactions scope, which
 * the connection enlists in when it opens. Also holds Erp, the stand-in's own SQL helper, which
 * sends every command of the stand-in on the caller's connection, the shared one, or a new one.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;

namespace MelvinixDataLib
{
    /// <summary>All-or-nothing work on one connection.</summary>
    public static class SharedTransaction
    {
        /// <summary>
        /// Opens a connection to db's database inside a new transaction and runs body on it. The
        /// transaction commits when body returns and rolls back when it throws; the exception goes
        /// on to the caller. While body runs, the stand-in's own calls that are given no connection
        /// use this one, so they take part too (a second connection would need a distributed
        /// transaction). A Run inside a Run takes part in the outer one.
        /// </summary>
        /// <param name="timeout">The transaction's time limit, in seconds.</param>
        public static void Run(MelvinixDataContext db, Action<SqlConnection> body, int timeout)
        {
            // Inside another Run the work joins that one's connection and transaction.
            if (Erp.Shared != null)
            {
                body(Erp.Shared);
                return;
            }
            var options = new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(timeout) };
            using (var conn = new SqlConnection(db.Connection.ConnectionString))
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    conn.Open();
                    SqlConnection outer = Erp.Shared;
                    Erp.Shared = conn;
                    try
                    {
                        body(conn);
                    }
                    finally
                    {
                        Erp.Shared = outer;
                    }
                    scope.Complete();
                }
            }
        }
    }

    /// <summary>The stand-in's SQL: parameters are named @p0, @p1, ... after the argument order.</summary>
    internal static class Erp
    {
        /// <summary>The connection of the SharedTransaction.Run in progress on this thread, or null.</summary>
        [ThreadStatic]
        internal static SqlConnection Shared;

        private static T Use<T>(SqlConnection conn, string sql, object[] args, Func<SqlCommand, T> run)
        {
            conn = conn ?? Shared;
            bool own = conn == null;
            if (own)
            {
                conn = new SqlConnection(ConnectionSettings.Default.NewDataSQLConnectionString);
                conn.Open();
            }
            try
            {
                using (var cmd = new SqlCommand(sql, conn))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                    return run(cmd);
                }
            }
            finally
            {
                if (own)
                    conn.Dispose();
            }
        }

        /// <summary>Runs a statement and gives the number of rows it changed.</summary>
        internal static int Execute(SqlConnection conn, string sql, params object[] args)
        {
            return Use(conn, sql, args, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>The first column of the first row, or null when there is none or it is NULL.</summary>
        internal static object Scalar(SqlConnection conn, string sql, params object[] args)
        {
            return Use(conn, sql, args, cmd =>
            {
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            });
        }

        /// <summary>Every row, NULLs as null.</summary>
        internal static List<object[]> Rows(SqlConnection conn, string sql, params object[] args)
        {
            return Use(conn, sql, args, cmd =>
            {
                var rows = new List<object[]>();
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        rows.Add(row);
                    }
                return rows;
            });
        }

        /// <summary>A number read back from the database, 0 for null.</summary>
        internal static double Number(object value)
        {
            return value == null ? 0 : Convert.ToDouble(value);
        }
    }
}
