/*
 * Adapts an OracleParameter to the framework's parameter interface, translating framework data
 * types into Oracle types and converting values on the way in. The chosen DataType drives both the
 * Oracle type mapping and how Value is converted, so DataType has to be set before Value. The
 * framework name is kept as given, while the Oracle parameter receives it with a fixed prefix.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System;
    using System.Data;
    using System.Xml;

    using global::Oracle.DataAccess.Client;
    using global::Oracle.DataAccess.Types;

    internal class DataParameter : Framework.DataStore.IDataParameter
    {
        /// <summary>
        /// Prefix added to every Oracle parameter name; the framework-side Name stays unprefixed.
        /// </summary>
        private const string PARAMETERPREFIX = "p_";

        private OracleParameter parameter = null;

        private string name = null;

        /// <summary>
        /// aktualni typ hodnototy
        /// </summary>
        private DataType dataType;

        /// <summary>
        /// Exposes the wrapped OracleParameter for code that needs provider-level access.
        /// </summary>
        public IDataParameter DbParameter
        {
            get
            {
                return this.parameter;
            }
        }

        public ParameterDirection Direction
        {
            get
            {
                return this.parameter.Direction;
            }

            set
            {
                this.parameter.Direction = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
                // A Name of "id" becomes the Oracle parameter name "p_id", which is the name the
                // command text has to use.
                this.parameter.ParameterName = PARAMETERPREFIX + value;
            }
        }

        public DataType DataType
        {
            get
            {
                return this.dataType;
            }

            set
            {
                this.dataType = value;
                // Int32, Double and Decimal all bind as Oracle Decimal, and Boolean binds as a
                // one-character Char. Any value not listed throws NotSupportedException.
                switch (this.dataType)
                {
                    case DataType.Int32:
                        this.parameter.OracleDbType = OracleDbType.Decimal;

                        break;
                    case DataType.Double:
                        this.parameter.OracleDbType = OracleDbType.Decimal;
                        break;
                    case DataType.Decimal:
                        this.parameter.OracleDbType = OracleDbType.Decimal;
                        break;
                    case DataType.DateTime:
                        this.parameter.OracleDbType = OracleDbType.Date;
                        break;
                    case DataType.Timestamp:
                        this.parameter.OracleDbType = OracleDbType.TimeStamp;
                        break;
                    case DataType.AnsiString:
                        this.parameter.OracleDbType = OracleDbType.Varchar2;
                        break;
                    case DataType.AnsiStringFixedLength:
                        this.parameter.OracleDbType = OracleDbType.Char;
                        break;
                    case DataType.Boolean:
                        this.parameter.OracleDbType = OracleDbType.Char;
                        break;
                    case DataType.Xml:
                        this.parameter.OracleDbType = OracleDbType.Clob;
                        break;
                    case DataType.RefCursor:
                        this.parameter.OracleDbType = OracleDbType.RefCursor;
                        break;
                    case DataType.Blob:
                        this.parameter.OracleDbType = OracleDbType.Blob;
                        break;
                    default:
                        throw new NotSupportedException("unknown value");
                }
            }
        }

        public object Value
        {
            get
            {
                return this.parameter.Value;
            }

            set
            {
                switch (this.dataType)
                {
                    // Null strings are bound as empty strings.
                    case DataType.AnsiString:
                    case DataType.AnsiStringFixedLength:
                        this.parameter.Value = value ?? string.Empty;
                        break;
                    case DataType.Boolean:
                        // Booleans travel as a single 'Y' or 'N' character; a null value throws
                        // when it is unboxed to bool.
                        this.parameter.Size = 1;
                        this.parameter.Value = ((bool)value) ? 'Y' : 'N';
                        break;
                    case DataType.Xml:
                        // An XML value must be an XmlNode; its OuterXml text is bound to the Clob,
                        // and null stays null.
                        this.parameter.Value = value == null ? null : ((XmlNode)value).OuterXml;
                        break;
                    default:
                        // Every other type passes the value through unchanged, null included.
                        this.parameter.Value = value;
                        break;
                }
            }
        }

        public DataParameter(OracleParameter parameter)
        {
            this.parameter = parameter;
        }
    }
}
