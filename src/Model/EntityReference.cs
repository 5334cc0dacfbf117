/*
 * Lazy reference to an entity by identifier: the entity is fetched through the supplied load
 * function on first access and then cached.
 */
namespace Framework.Model
{
    public class EntityReference<TEntity> : IEntityReference<TEntity>
        where TEntity : class, IEntity
    {
        private bool isLoaded = false;

        private int? id = null;

        private TEntity entity = null;

        private LoadEntityFunc<TEntity> loadFunction = null;

        public int? Id
        {
            get
            {
                // A cached entity's own Id takes precedence over the stored one.
                return (this.entity == null) ? this.id : this.entity.Id;
            }

            set
            {
                // Assigning a different Id drops the cached entity, so the next read loads it
                // anew; assigning the same Id keeps the cache.
                if (this.id != value)
                {
                    this.id = value;
                    this.entity = null;
                    this.isLoaded = false;
                }
            }
        }

        public TEntity Entity
        {
            get
            {
                if (!this.isLoaded)
                {
                    // With Id 5, the first read calls loadFunction(5). A null Id returns null
                    // without calling it, and a null result is cached as well.
                    this.entity = (this.id != null) ? this.loadFunction(this.id.Value) : null;
                    this.isLoaded = true;
                }

                return this.entity;
            }

            set
            {
                this.id = (value != null) ? new int?(value.Id) : null;
                this.entity = value;
                this.isLoaded = true;
            }
        }

        public EntityReference(LoadEntityFunc<TEntity> loadFunction)
        {
            this.loadFunction = loadFunction;
        }
    }
}
