using System.Data;
using System.Data.SqlClient;

namespace zalveRen.Core.Data
{
    /// <summary>
    /// A named SQL parameter value handed to DataHelper. Without an explicit type the SQL type is
    /// the one SqlClient infers from the value (DBNull gives nvarchar).
    /// </summary>
    public class Parameter
    {
        public string ParameterName { get; private set; }

        public object ParameterValue { get; private set; }

        public SqlDbType SqlDbType { get; private set; }

        public Parameter(string parameterName, object value)
            : this(parameterName, value, new SqlParameter(parameterName, value).SqlDbType)
        {
        }

        public Parameter(string parameterName, object value, SqlDbType type)
        {
            ParameterName = parameterName;
            ParameterValue = value;
            SqlDbType = type;
        }
    }
}
