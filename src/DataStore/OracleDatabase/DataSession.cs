namespace Framework.DataStore.OracleDatabase
{
    using System.Data;

    using global::Oracle.DataAccess.Client;

    public class DataSession : IDataSession
    {
        private readonly OracleConnection connection = null;

        private readonly OracleTransaction transaction = null;

        /// <summary>
        /// Opens the connection and begins the transaction at once, so the session holds a live
        /// connection from construction until Commit or Rollback.
        /// </summary>
        public DataSession(string connectionString, IsolationLevel isolationLevel)
        {
            this.connection = new OracleConnection(connectionString);
            this.connection.Open();
            this.transaction = this.connection.BeginTransaction(isolationLevel);
        }

        public OracleConnection Connection
        {
            get
            {
                return this.connection;
            }
        }

        /// <summary>
        /// Commit and Rollback both close the connection, so the session cannot be reused
        /// afterwards.
        /// </summary>
        public void Commit()
        {
            this.transaction.Commit();
            this.connection.Close();
        }

        public void Rollback()
        {
            this.transaction.Rollback();
            this.connection.Close();
        }
    }
}
