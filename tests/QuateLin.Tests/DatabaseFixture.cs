using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuateLin.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free loopback port with a fresh NewDataSQL database made
    /// from src/Database/NewDataSQL.sql, and points the program's connection string at it.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private readonly Server server;
        private readonly string dataDir;

        public DatabaseFixture()
        {
            dataDir = Path.Combine(Path.GetTempPath(), "quatelin-tests-" + Guid.NewGuid().ToString("N"));
            server = new Server(dataDir);
            server.RunScript("NewDataSQL", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewDataSQL.sql"));
            int port = server.Start(0);
            // The program's connection string is pointed at the stand-in's port, in the
            // configuration file and in the configuration already read (Mono does not read the
            // file again on RefreshSection).
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            string name = MelvinixDataLib.ConnectionSettings.ConnectionStringName;
            XDocument doc = XDocument.Load(file);
            XElement entry = doc.Descendants("add").First(e => (string)e.Attribute("name") == name);
            var csb = new SqlConnectionStringBuilder((string)entry.Attribute("connectionString"));
            csb.DataSource = "127.0.0.1," + port;
            entry.SetAttributeValue("connectionString", csb.ConnectionString);
            doc.Save(file);
            ConfigurationManager.RefreshSection("connectionStrings");
            ConfigurationManager.ConnectionStrings[name].ConnectionString = csb.ConnectionString;
        }

        /// <summary>Runs one statement against the test database; for emptying tables between tests.</summary>
        public void Execute(string sql)
        {
            using (var conn = new SqlConnection(MelvinixDataLib.ConnectionSettings.Default.NewDataSQLConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            server.Stop();
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
