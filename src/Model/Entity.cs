/*
 * Minimal entity with an identifier serialized as an XML attribute and a validity flag, defaulting
 * to true, that is kept out of XML.
 */
namespace Framework.Model
{
    using System.Xml.Serialization;

    using Framework.DataStore;

    public class Entity : IEntity
    {
        private int id;

        private bool isValid = true;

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
    }
}
