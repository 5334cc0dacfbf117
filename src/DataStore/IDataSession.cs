/*
 * A store's transaction, which TransactionContext ends with Commit or Rollback.
 */
namespace Framework.DataStore
{
    public interface IDataSession
    {
        void Commit();

        void Rollback();
    }
}
