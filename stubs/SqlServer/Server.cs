/*
 * Stand-in for a Microsoft SQL Server instance: listens on 127.0.0.1, serves each client connection
 * on its own thread, and keeps one SQLite database file per catalog (DIR/NAME.db). RunScript runs a
 * T-SQL script the way sqlcmd -i would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>The SQL Server stand-in: a TDS server over SQLite database files.</summary>
    public sealed class Server : IDisposable
    {
        private readonly string dataDir;
        private readonly Dictionary<string, Catalog> catalogs = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly string logPath = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG");
        private TcpListener listener;

        /// <summary>A server whose databases are the files NAME.db in dataDir (created when missing).</summary>
        public Server(string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(this.dataDir);
            Functions.Register();
        }

        /// <summary>Starts listening on 127.0.0.1 (port 0: a free port) and returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var accept = new Thread(Accept) { IsBackground = true, Name = "SqlServerStandIn" };
            accept.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                lock (clients) clients.Add(client);
                new Thread(new TdsConnection(this, client).Run) { IsBackground = true }.Start();
            }
        }

        internal void Forget(TcpClient client)
        {
            lock (clients) clients.Remove(client);
        }

        /// <summary>Runs a T-SQL script (batches split at GO lines) against a database, as sqlcmd -i would.</summary>
        public void RunScript(string database, string scriptPath)
        {
            string[] batches = Regex.Split(File.ReadAllText(scriptPath), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            using (Session session = OpenSession(database))
                foreach (string batch in batches)
                    try
                    {
                        session.Execute(batch, new Dictionary<string, SqlType>(), new Dictionary<string, object>(), r => { });
                    }
                    catch (SqlError e)
                    {
                        throw new InvalidOperationException(scriptPath + ": Msg " + e.Number + ": " + e.Message, e);
                    }
        }

        /// <summary>A session on the database file of the given catalog.</summary>
        internal Session OpenSession(string database)
        {
            if (database.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new ArgumentException("Invalid database name.");
            // Database names are case-insensitive, as on SQL Server; file names here are not.
            string file = Directory.GetFiles(dataDir, "*.db").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), database,
                StringComparison.OrdinalIgnoreCase)) ?? Path.Combine(dataDir, database + ".db");
            var db = new SqliteConnection("Data Source=" + file + ";Version=3;Journal Mode=Wal;Synchronous=Normal");
            db.Open();
            Catalog catalog;
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=30000;";
                cmd.ExecuteNonQuery();
                lock (catalogs)
                    if (!catalogs.TryGetValue(database, out catalog))
                    {
                        catalog = new Catalog();
                        catalog.Load(db);
                        catalogs[database] = catalog;
                    }
            }
            return new Session(db, catalog);
        }

        /// <summary>Appends a received statement to the file named by SQLSTANDIN_LOG, when set.</summary>
        internal void Log(string kind, string sql, Dictionary<string, object> values)
        {
            if (string.IsNullOrEmpty(logPath)) return;
            string line = "-- " + kind + (values == null ? "" : " " + string.Join(", ", values.Skip(2).Select(kv => kv.Key + "=" + kv.Value)))
                + Environment.NewLine + sql + Environment.NewLine;
            lock (catalogs) File.AppendAllText(logPath, line);
        }

        /// <summary>Stops listening and closes every client connection.</summary>
        public void Stop()
        {
            if (listener != null) listener.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients) c.Close();
                clients.Clear();
            }
        }

        /// <summary>Same as Stop.</summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
