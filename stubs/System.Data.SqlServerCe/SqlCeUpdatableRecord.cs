// Stand-in for SQL Server Compact 4.0: the values of one row to insert through a SqlCeResultSet.
namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Holds a value per column of the table; a column never set is left out of the insert, and a
    /// value stays set for the next insert of the same record.
    /// </summary>
    public class SqlCeUpdatableRecord
    {
        internal SqlCeUpdatableRecord(int columnCount)
        {
            Values = new object[columnCount];
            IsSet = new bool[columnCount];
        }

        internal object[] Values { get; }

        internal bool[] IsSet { get; }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value ?? DBNull.Value;
            IsSet[ordinal] = true;
        }

        public void SetString(int ordinal, string value) => SetValue(ordinal, value);

        public void SetInt16(int ordinal, short value) => SetValue(ordinal, value);

        public void SetInt32(int ordinal, int value) => SetValue(ordinal, value);

        public void SetDouble(int ordinal, double value) => SetValue(ordinal, value);

        public void SetBoolean(int ordinal, bool value) => SetValue(ordinal, value);

        public void SetDateTime(int ordinal, DateTime value) => SetValue(ordinal, value);

        public void SetDecimal(int ordinal, decimal value) => SetValue(ordinal, value);
    }
}
