/*
 * Stand-in for Microsoft SQL Server (the NewDataSQL database server): a TDS 7.4 server over SQLite
 * that Mono's own System.Data.SqlClient and System.Data.Linq talk to unchanged.
 *
 * Usage: mono SqlServerStandIn.exe [--port N] [--data DIR] [--script FILE [--database NAME]]
 *   --port N         listen on 127.0.0.1:N (default 1433)
 *   --data DIR       folder of the database files, one NAME.db per Initial Catalog (default ./data)
 *   --script FILE    run a T-SQL script (as sqlcmd -i would) and exit, unless --port is also given
 *   --database NAME  the database the script runs against (default NewDataSQL)
 * Set SQLSTANDIN_LOG=FILE to log every statement received.
 */
using System;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 1433;
            bool portGiven = false;
            string data = "data", script = null, database = "NewDataSQL";
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); portGiven = true; break;
                    case "--data": data = args[i + 1]; break;
                    case "--script": script = args[i + 1]; break;
                    case "--database": database = args[i + 1]; break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return 2;
                }
            var server = new Server(data);
            if (script != null)
            {
                try
                {
                    server.RunScript(database, script);
                }
                catch (InvalidOperationException e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
                if (!portGiven) return 0;
            }
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Start(port));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
