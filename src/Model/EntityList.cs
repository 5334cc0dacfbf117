/*
 * List of entities that can also carry a total count beyond the items it holds, as for paged
 * results.
 */
namespace Framework.Model
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Framework.DataAccess;
    using Framework.DataStore;

    public class EntityList<TEntity> : List<TEntity>, IEntityList<TEntity> where TEntity : IEntity
    {
        private int totalCount = -1;

        public int TotalCount
        {
            get
            {
                // A value of -1 means unset. For example, 10 loaded items with no TotalCount
                // report 10, and after TotalCount is set to 250 they report 250. Once set, it
                // cannot return to unset, because negative values throw.
                return (this.totalCount < 0) ? this.Count : this.totalCount;
            }

            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                this.totalCount = value;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
    }
}
