/*
 * A named command parameter with its type, direction and the value to bind or read.
 */
namespace Framework.DataStore
{
    using System.Data;

    public interface IDataParameter
    {
        DataType DataType { get; set; }

        ParameterDirection Direction { get; set; }

        string Name { get; set; }

        object Value { get; set; }
    }
}
