/*
 * Creates the Oracle-backed data store from connection string settings, rejecting null settings
 * with NotSupportedException before the DataStore constructor's own check.
 */
namespace Framework.DataStore
{
    using System;
    using System.Configuration;

    using Framework.DataStore.OracleDatabase;

    public class DataStoreFactory
    {
        public static IDataStore Construct(ConnectionStringSettings settings)
        {
            if (settings == null)
            {
                throw new NotSupportedException("ConnectionStringSettings is missing.");
            }

            return new DataStore(settings);
        }
    }
}
