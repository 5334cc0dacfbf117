/*
 * Base for entities read from the data store. Derived LoadData overrides call this one to fill the
 * identifier and the last-modified stamp, and the presence of that stamp marks the entity as
 * stored.
 */
namespace Framework.Model
{
    using System;
    using System.Xml.Serialization;

    using Framework.DataAccess;
    using Framework.DataStore;

    [Serializable]
    public abstract class DataStoreEntity : IDataStoreEntity
    {
        private int id;

        /// <summary>
        /// Entities start out valid; CodebookItem overwrites this from its flag column.
        /// </summary>
        private bool isValid = true;

        /// <summary>
        /// LoadData leaves this flag untouched.
        /// </summary>
        private bool isModified = false;

        private DataStoreStamp dataStoreStamp = null;

        [XmlAttribute(AttributeName = "Id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlIgnore]
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        [XmlIgnore]
        public bool IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        [XmlIgnore]
        public bool IsStored
        {
            // True once a stamp is set, as LoadData does; a newly created entity has none.
            get { return dataStoreStamp != null; }
        }

        [XmlIgnore]
        public DataStoreStamp DataStoreStamp
        {
            get { return dataStoreStamp; }

            set { dataStoreStamp = value; }
        }

        public virtual void LoadData(IDataRecord record, string prefix)
        {
            // A NULL entity_id or lastmodifiedat column makes .Value throw
            // InvalidOperationException.
            this.Id = record.GetInt32(Utils.GetFullColumnName(prefix, "entity_id")).Value;
            this.DataStoreStamp = new DataStoreStamp(record.GetDateTime(Utils.GetFullColumnName(prefix, "lastmodifiedat")).Value);
        }
    }
}
