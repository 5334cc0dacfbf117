namespace Framework.Transactions
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Framework.DataStore;

    /// <summary>
    /// Holds one session for each data store that a command runs on. Commit commits them all;
    /// Dispose rolls back those not committed and ends the context.
    /// </summary>
    public class TransactionContext : ITransactionHandler, IDisposable
    {
        private readonly IsolationLevel isolationLevel;

        private readonly Dictionary<IDataStore, IDataSession> dataSessions = new Dictionary<IDataStore, IDataSession>();

        private readonly HashSet<IDataSession> committedSessions = new HashSet<IDataSession>();

        public TransactionContext(IsolationLevel isolationLevel)
        {
            this.isolationLevel = isolationLevel;
        }

        /// <summary>
        /// The first call for a store opens its session; later calls return the same one.
        /// </summary>
        public IDataSession GetDataSession(IDataStore dataStore)
        {
            IDataSession dataSession;
            if (!this.dataSessions.TryGetValue(dataStore, out dataSession))
            {
                dataSession = dataStore.CreateDataSession(this.isolationLevel);
                this.dataSessions.Add(dataStore, dataSession);
            }

            return dataSession;
        }

        public void Commit()
        {
            foreach (IDataSession dataSession in this.dataSessions.Values)
            {
                if (this.committedSessions.Add(dataSession))
                {
                    dataSession.Commit();
                }
            }
        }

        public void Dispose()
        {
            foreach (IDataSession dataSession in this.dataSessions.Values)
            {
                if (!this.committedSessions.Contains(dataSession))
                {
                    dataSession.Rollback();
                }
            }

            TransactionContextFactory.EndContext(this);
        }
    }
}
