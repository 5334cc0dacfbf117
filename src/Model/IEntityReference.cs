/*
 * Refers to an entity by a nullable id and by the entity itself.
 */
namespace Framework.Model
{
    public interface IEntityReference<TEntity> where TEntity : class, IEntity
    {
        int? Id { get; set; }

        TEntity Entity { get; set; }
    }
}
