/*
 * Gives the session that a data store's commands run in.
 */
namespace Framework.Transactions
{
    using Framework.DataStore;

    public interface ITransactionHandler
    {
        IDataSession GetDataSession(IDataStore dataStore);
    }
}
