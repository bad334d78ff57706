/*
 * Stand-in for a SQL Server session: one SQLite connection (WAL, busy timeout) on the database file
 * of the session's catalog. It runs translated batches statement by statement and keeps the session
 * state T-SQL reads (SCOPE_IDENTITY, @@ROWCOUNT, the open transaction, SET NOCOUNT).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>What one statement gave: rows, a row count, a transaction change (8 begin, 9 commit, 10 rollback).</summary>
    internal sealed class Result
    {
        public string Verb;
        public List<Column> Columns;
        public List<object[]> Rows;
        public int Count;
        public bool HasCount;
        public int TranChange;
    }

    /// <summary>One client session on one database.</summary>
    internal sealed class Session : IDisposable
    {
        private readonly SqliteConnection db;
        private readonly Catalog catalog;
        private int tranCount;

        public long? LastIdentity;
        public int RowCount;
        public bool NoCount;

        public Session(SqliteConnection db, Catalog catalog)
        {
            this.db = db;
            this.catalog = catalog;
        }

        public bool InTransaction { get { return tranCount > 0; } }

        public void ReloadCatalog()
        {
            catalog.Load(db);
        }

        /// <summary>Runs a T-SQL batch; emit gets each statement's result as soon as it has run.</summary>
        public void Execute(string sql, Dictionary<string, SqlType> types, Dictionary<string, object> values, Action<Result> emit)
        {
            var tr = new Translator(sql, catalog, types, this);
            while (!tr.AtEnd)
            {
                Statement st = tr.NextStatement();
                emit(Run(st, values));
            }
        }

        private Result Run(Statement st, Dictionary<string, object> values)
        {
            var r = new Result { Verb = st.Verb };
            switch (st.Verb)
            {
                case "SELECT":
                    r.Columns = st.Columns;
                    r.Rows = new List<object[]>();
                    Sqlite(st, values, cmd =>
                    {
                        using (SqliteDataReader rd = cmd.ExecuteReader())
                            while (rd.Read())
                            {
                                var row = new object[st.Columns.Count];
                                for (int i = 0; i < row.Length; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                                r.Rows.Add(row);
                            }
                    });
                    r.Count = RowCount = r.Rows.Count;
                    r.HasCount = !NoCount;
                    break;
                case "INSERT":
                case "UPDATE":
                case "DELETE":
                    Sqlite(st, values, cmd =>
                    {
                        r.Count = RowCount = cmd.ExecuteNonQuery();
                        Column ident = st.Table == null ? null : st.Table.Columns.FirstOrDefault(c => c.Identity);
                        if (ident != null && r.Count > 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.CommandText = ident.RowId ? "SELECT last_insert_rowid()"
                                : "SELECT \"" + ident.Name + "\" FROM \"" + st.Table.Name + "\" WHERE rowid = last_insert_rowid()";
                            LastIdentity = Convert.ToInt64(cmd.ExecuteScalar());
                        }
                    });
                    r.HasCount = !NoCount;
                    break;
                case "CREATE":
                    bool own = !InTransaction;
                    if (own) Sqlite("BEGIN IMMEDIATE");
                    try
                    {
                        Sqlite(st.Sql);
                        Catalog.Save(db, st.Table);
                        if (own) Sqlite("COMMIT");
                    }
                    catch
                    {
                        if (own) Sqlite("ROLLBACK");
                        throw;
                    }
                    catalog.Add(st.Table);
                    break;
                case "NOCOUNT":
                    NoCount = st.Flag;
                    break;
                case "BEGIN":
                    r.TranChange = Begin() ? 8 : 0;
                    break;
                case "COMMIT":
                    if (!InTransaction) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    r.TranChange = Commit() ? 9 : 0;
                    break;
                case "ROLLBACK":
                    if (!InTransaction) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Rollback();
                    r.TranChange = 10;
                    break;
            }
            return r;
        }

        /// <summary>Opens a transaction (nested ones only count); true when it is the outermost.</summary>
        public bool Begin()
        {
            if (tranCount++ == 0) Sqlite("BEGIN IMMEDIATE");
            return tranCount == 1;
        }

        /// <summary>Commits the outermost transaction; true when it was committed.</summary>
        public bool Commit()
        {
            if (tranCount == 0) return false;
            if (--tranCount == 0) Sqlite("COMMIT");
            return tranCount == 0;
        }

        public void Rollback()
        {
            if (tranCount == 0) return;
            tranCount = 0;
            Sqlite("ROLLBACK");
        }

        private void Sqlite(string sql)
        {
            Sqlite(new Statement { Sql = sql }, null, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>Runs one SQLite command, turning SQLite's and the functions' failures into SQL Server errors.</summary>
        private void Sqlite(Statement st, Dictionary<string, object> values, Action<SqliteCommand> run)
        {
            Functions.Error = null;
            try
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = st.Sql;
                    foreach (string p in st.Params) cmd.Parameters.Add(new SqliteParameter(p, values[p] ?? DBNull.Value));
                    run(cmd);
                }
            }
            catch (SqliteException e)
            {
                string m = e.Message;
                // A unique or primary key failure is always reported as 2627 with PRIMARY KEY
                // wording, whereas SQL Server says UNIQUE KEY for a unique constraint, raises 2601
                // for a unique index, and names the constraint.
                if (m.Contains("UNIQUE constraint") || m.Contains("PRIMARY KEY"))
                    throw new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + Last(m) + ")");
                // The table is named as SQLite reports it, without the database and schema that
                // SQL Server's 515 message includes.
                if (m.Contains("NOT NULL constraint"))
                    throw new SqlError(515, "Cannot insert the value NULL into column '" + Last(m).Split('.').Last() + "', table '"
                        + Last(m).Split('.')[0] + "'; column does not allow nulls. " + st.Verb + " fails.");
                // SQLite gives up after the 30 s busy timeout, and that is mapped to 1222, whereas
                // SQL Server by default waits for a lock without limit and raises 1222 only when
                // LOCK_TIMEOUT is set.
                if (m.Contains("locked") || m.Contains("busy")) throw new SqlError(1222, "Lock request time out period exceeded.");
                // Any other SQLite failure becomes error 50000 carrying SQLite's own text, not the
                // number and message SQL Server would raise.
                throw new SqlError(50000, Last(m));
            }
            if (Functions.Error != null) throw Functions.Error;
        }

        private static string Last(string m)
        {
            int i = m.LastIndexOf(':');
            return (i < 0 ? m : m.Substring(i + 1)).Trim();
        }

        public void Dispose()
        {
            if (InTransaction) try { Rollback(); } catch (SqlError) { }
            db.Dispose();
        }
    }
}
