/*
 * Read-only wrapper around the last-modified time read from the data store; its presence on an
 * entity marks that entity as stored.
 */
namespace Framework.Model
{
    using System;

    [Serializable]
    public class DataStoreStamp
    {
        private DateTime timestamp;

        public DateTime Timestamp
        {
            get
            {
                return this.timestamp;
            }
        }

        public DataStoreStamp(DateTime timestamp)
        {
            this.timestamp = timestamp;
        }
    }
}
