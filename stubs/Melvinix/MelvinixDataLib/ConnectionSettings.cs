/*
 * Stand-in for the maker's MelvinixDataLib settings class: the connection string of the ERP
 * database, read from the program's configuration (the NewDataSQLConnectionString entry).
 */
using System.Configuration;

namespace MelvinixDataLib
{
    /// <summary>The ERP database connection settings.</summary>
    public sealed class ConnectionSettings
    {
        /// <summary>The name of the connection string in the program's App.config.</summary>
        public const string ConnectionStringName = "melvinix.Properties.Settings.NewDataSQLConnectionString";

        private static readonly ConnectionSettings defaultInstance = new ConnectionSettings();

        /// <summary>The settings of the running program.</summary>
        public static ConnectionSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The connection string of the NewDataSQL database, as the configuration holds it now.</summary>
        public string NewDataSQLConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString; }
        }
    }
}
