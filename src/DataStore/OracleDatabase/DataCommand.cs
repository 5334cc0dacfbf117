/*
 * Wraps an OracleCommand so it runs on the connection of the data session that the ambient
 * transaction handler holds for the owning data store. Each execute call looks up that session,
 * opens its connection if it is closed, binds the command to it and runs. A connection opened by
 * the call itself is closed after a non-query, or handed to the reader through
 * CommandBehavior.CloseConnection. Parameters added through the Parameters collection go straight
 * into the wrapped command's parameter list.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System;
    using System.Data;
    using System.Data.Common;

    using Framework.Transactions;

    using global::Oracle.DataAccess.Client;

    public class DataCommand : IDataCommand, IDisposable
    {
        /// <summary>
        /// Store handed to the transaction handler so it returns the session belonging to this
        /// store.
        /// </summary>
        private readonly IDataStore dataStore = null;

        private readonly OracleCommand command = null;

        private readonly Framework.DataStore.IDataParameterCollection parameters = null;

        public CommandType CommandType
        {
            get
            {
                return this.command.CommandType;
            }

            set
            {
                this.command.CommandType = value;
            }
        }

        public string CommandText
        {
            get
            {
                return this.command.CommandText;
            }

            set
            {
                this.command.CommandText = value;
            }
        }

        public int ExecuteNonQuery()
        {
            IDataSession dataSession = null;
            // Commands only run inside a transaction context: a missing handler, or no session for
            // this store, throws NotSupportedException.
            ITransactionHandler transactionHandler = TransactionContextFactory.GetHandler();
            if (transactionHandler != null)
            {
                dataSession = transactionHandler.GetDataSession(this.dataStore);
            }

            if (dataSession == null)
            {
                throw new NotSupportedException("dataSession == null");
            }

            // The cast requires the session to be the Oracle DataSession; any other IDataSession
            // type throws InvalidCastException.
            OracleConnection connection = ((DataSession)dataSession).Connection;

            if (connection == null)
            {
                throw new NotSupportedException("connection == null");
            }

            // Records whether this call opened the connection, so that only then is it closed
            // afterwards. A connection that is already open belongs to the session and stays open
            // for its transaction.
            bool localSession = false;
            if (connection.State != ConnectionState.Open)
            {
                localSession = true;
                connection.Open();
            }

            try
            {
                this.command.Connection = connection;
                return this.command.ExecuteNonQuery();
            }
            finally
            {
                if (localSession)
                {
                    connection.Close();
                }
            }
        }

        public Framework.DataStore.IDataReader ExecuteReader()
        {
            IDataSession dataSession = null;
            ITransactionHandler transactionHandler = TransactionContextFactory.GetHandler();
            if (transactionHandler != null)
            {
                dataSession = transactionHandler.GetDataSession(this.dataStore);
            }

            if (dataSession == null)
            {
                throw new NotSupportedException("dataSession == null");
            }

            OracleConnection connection = ((DataSession)dataSession).Connection;

            if (connection == null)
            {
                throw new NotSupportedException("connection == null");
            }

            CommandBehavior commandBehavior = CommandBehavior.Default;
            // A closed connection is opened here, and closing it is left to the returned reader:
            // disposing the reader closes the connection.
            if (connection.State != ConnectionState.Open)
            {
                commandBehavior = CommandBehavior.CloseConnection;
                connection.Open();
            }

            this.command.Connection = connection;

            // The caller owns the returned reader and must dispose it. When the query throws, no
            // reader exists, so a connection opened here is closed here.
            try
            {
                return new Framework.DataStore.OracleDatabase.DataReader(this.command.ExecuteReader(commandBehavior));
            }
            catch
            {
                if (commandBehavior == CommandBehavior.CloseConnection)
                {
                    connection.Close();
                }

                throw;
            }
        }

        public Framework.DataStore.IDataParameterCollection Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        public void Dispose()
        {
            this.command.Dispose();
        }

        public DataCommand(IDataStore dataStore)
        {
            this.dataStore = dataStore;
            this.command = new OracleCommand();
            // The wrapper shares the command's OracleParameterCollection, so parameters added
            // through it are sent with this command.
            this.parameters = new DataParameterCollection(this.command.Parameters);
        }
    }
}
