/*
 * A list of entities that also carries a settable total count.
 */
namespace Framework.Model
{
    using System.Collections.Generic;

    public interface IEntityList<TEntity> : IList<TEntity> where TEntity : IEntity
    {
        int TotalCount { get; set; }
    }
}
