/*
 * An entity with store state and a stamp that loads its fields from a record's columns under a
 * prefix.
 */
namespace Framework.Model
{
    using Framework.DataStore;

    public interface IDataStoreEntity : IEntity
    {
        bool IsModified { get; set; }

        bool IsStored { get; }

        DataStoreStamp DataStoreStamp { get; set; }

        void LoadData(IDataRecord record, string prefix);
    }
}
