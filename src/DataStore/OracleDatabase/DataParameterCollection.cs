/*
 * Keeps the framework parameters of one command in a dictionary keyed by unprefixed name, while
 * each underlying OracleParameter goes into the command's own collection. Typed getters read
 * output values back after execution. Each one unwraps the Oracle provider type that matches the
 * parameter's declared DataType and returns null for any other type.
 */
namespace Framework.DataStore.OracleDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using global::Oracle.DataAccess.Client;
    using global::Oracle.DataAccess.Types;

    using IDataParameter = Framework.DataStore.IDataParameter;
    using IDataParameterCollection = Framework.DataStore.IDataParameterCollection;

    internal class DataParameterCollection : Dictionary<string, IDataParameter>, IDataParameterCollection
    {
        private readonly OracleParameterCollection parameters;

        public IDataParameter Add(DataType dataType, ParameterDirection direction, string name)
        {
            OracleParameter parameter = new OracleParameter();
            // The Oracle parameter joins the command before the dictionary entry is made. A
            // duplicate name therefore throws ArgumentException at the dictionary Add, after the
            // command already holds the new parameter.
            this.parameters.Add(parameter);

            IDataParameter dataParameter = new DataParameter(parameter);
            // DataType is set first so that any Value assigned later is converted by the matching
            // rule.
            dataParameter.DataType = dataType;
            dataParameter.Direction = direction;
            dataParameter.Name = name;

            this.Add(dataParameter.Name, dataParameter);

            return dataParameter;
        }

        public int? GetInt32(string name)
        {
            int? result = null;

            // The dictionary indexer throws KeyNotFoundException for an unknown name rather than
            // returning null.
            IDataParameter dataParameter = this[name];
            if (dataParameter != null)
            {
                switch (dataParameter.DataType)
                {
                    case DataType.Int32:
                        // Only an Int32 parameter is read, and its value is unwrapped as
                        // OracleDecimal because Int32 binds as Oracle Decimal; other types yield
                        // null.
                        result = ((OracleDecimal)dataParameter.Value).ToInt32();
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        public DateTime? GetDateTime(string name)
        {
            DateTime? result = null;

            IDataParameter dataParameter = this[name];
            if (dataParameter != null)
            {
                switch (dataParameter.DataType)
                {
                    case DataType.Timestamp:
                        // Only Timestamp parameters are read here; a parameter typed DateTime
                        // returns null.
                        result = ((OracleTimeStamp)dataParameter.Value).Value;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        public byte[] GetByteArray(string name)
        {
            byte[] result = null;

            IDataParameter dataParameter = this[name];
            if (dataParameter != null)
            {
                switch (dataParameter.DataType)
                {
                    case DataType.Blob:
                        // Only Blob parameters are read; the bytes come from the OracleBlob's
                        // Value.
                        result = ((OracleBlob)dataParameter.Value).Value;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        public DataParameterCollection(OracleParameterCollection parameters)
        {
            this.parameters = parameters;
        }
    }
}
