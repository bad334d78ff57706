using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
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
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string name = MelvinixDataLib.ConnectionSettings.ConnectionStringName;
            var csb = new SqlConnectionStringBuilder(config.ConnectionStrings.ConnectionStrings[name].ConnectionString);
            csb.DataSource = "127.0.0.1," + port;
            config.ConnectionStrings.ConnectionStrings[name].ConnectionString = csb.ConnectionString;
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("connectionStrings");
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
