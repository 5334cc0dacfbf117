/*
 * A stored entity with a code, a name and a description.
 */
namespace Framework.Model
{
    public interface ICodebookItem : IDataStoreEntity
    {
        string Code { get; set; }

        string Name { get; set; }

        string Description { get; set; }
    }
}
