/*
 * Describes one Oracle database by name and connection string, and produces the sessions and
 * commands that work against it.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System.Configuration;
    using System.Data;

    public class DataStore : IDataStore
    {
        /// <summary>
        /// Upper-case texts that DataReader.GetBoolean reads as true. The array is public and
        /// writable, so changes to it affect every reader.
        /// </summary>
        public static string[] DB_TRUE = new string[] { "Y", "1", "TRUE" };

        public static string[] DB_FALSE = new string[] { "N", "0", "FALSE" };

        private readonly string name = null;

        private readonly string connectionString = null;

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
        }

        public DataStore(ConnectionStringSettings settings)
        {
            if (settings == null)
            {
                throw new ConfigurationErrorsException("ExceptionConnectionStringNotSet");
            }

            this.name = settings.Name;
            this.connectionString = settings.ConnectionString;
        }

        public IDataSession CreateDataSession(IsolationLevel isolationLevel)
        {
            // Every call opens a new connection and begins a new transaction with the given
            // isolation level.
            return new Framework.DataStore.OracleDatabase.DataSession(this.connectionString, isolationLevel);
        }

        public IDataCommand CreateCommand(CommandType commandType, string commandText)
        {
            // The command keeps this store so that, at execution, it finds this store's session in
            // the current transaction context.
            IDataCommand dataCommand = new DataCommand(this);

            dataCommand.CommandType = commandType;
            dataCommand.CommandText = commandText;

            return dataCommand;
        }
    }
}
