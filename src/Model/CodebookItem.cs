/*
 * Code-list entry loaded from a data record, adding code, name, description and validity to the
 * base entity columns.
 */
namespace Framework.Model
{
    using System.Xml.Serialization;

    using Framework.DataAccess;
    using Framework.DataStore;

    public class CodebookItem : DataStoreEntity, ICodebookItem
    {
        private string code;

        private string name;

        private string description;

        [XmlAttribute(AttributeName = "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlElement(ElementName = "Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement(ElementName = "Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public override void LoadData(IDataRecord record, string prefix)
        {
            // Base columns are read first, all with the same prefix: prefix "cb" reads
            // "cb_entity_id", "cb_code", "cb_isvalid_flag" and so on.
            base.LoadData(record, prefix);

            this.Code = record.GetString(Utils.GetFullColumnName(prefix, "code"));
            this.Name = record.GetString(Utils.GetFullColumnName(prefix, "name"));
            this.Description = record.GetString(Utils.GetFullColumnName(prefix, "description"));
            // A NULL validity flag makes .Value throw InvalidOperationException, and any text
            // other than the DataStore.DB_TRUE values sets IsValid to false.
            this.IsValid = record.GetBoolean(Utils.GetFullColumnName(prefix, "isvalid_flag")).Value;
        }
    }
}
