/*
 * Adapts a SQL Server Compact updatable record to the ISqlCeUpdatableRecord interface, so
 * row-filling callbacks passed to InsertDataToTableWithAction can set fields through that
 * interface.
 */
using AR.Common.Database;

namespace Brivodex.SqlServer.Compact
{
    public class SqlCeUpdatableRecordWrapper : ISqlCeUpdatableRecord
    {
        /// <summary>
        /// Every setter passes its ordinal and value unchanged to this record. Ordinals therefore
        /// follow the column order of the table the record was created from, and type mismatches
        /// surface from the record itself.
        /// </summary>
        private readonly System.Data.SqlServerCe.SqlCeUpdatableRecord _record;

        public SqlCeUpdatableRecordWrapper(System.Data.SqlServerCe.SqlCeUpdatableRecord record)
        {
            _record = record;
        }

        public void SetString(int ordinal, string value)
        {
            _record.SetString(ordinal, value);
        }

        public void SetInt16(int ordinal, short value)
        {
            _record.SetInt16(ordinal, value);
        }

        public void SetInt32(int ordinal, int value)
        {
            _record.SetInt32(ordinal, value);
        }

        public void SetDouble(int ordinal, double value)
        {
            _record.SetDouble(ordinal, value);
        }

        public void SetBoolean(int ordinal, bool value)
        {
            _record.SetBoolean(ordinal, value);
        }

        public void SetDateTime(int ordinal, System.DateTime value)
        {
            _record.SetDateTime(ordinal, value);
        }

        public void SetValue(int ordinal, object value)
        {
            _record.SetValue(ordinal, value);
        }

        public void SetDecimal(int ordinal, decimal value)
        {
            _record.SetDecimal(ordinal, value);
        }
    }
}
