/*
 * Loads an entity of the given type by its integer id.
 */
namespace Framework.Model
{
    public delegate TEntity LoadEntityFunc<TEntity>(int id) where TEntity : class, IEntity;
}
