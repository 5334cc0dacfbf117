namespace Framework.DataStore
{
    using System;
    using System.Xml;

    /// <summary>
    /// Typed getters by column name; each returns null for a NULL column.
    /// </summary>
    public interface IDataRecord
    {
        bool Contains(string name);

        string GetString(string name);

        char? GetChar(string name);

        bool? GetBoolean(string name);

        int? GetInt32(string name);

        double? GetDouble(string name);

        decimal? GetDecimal(string name);

        DateTime? GetDateTime(string name);

        XmlNode GetXml(string name);

        byte[] GetByteArray(string name);
    }
}
