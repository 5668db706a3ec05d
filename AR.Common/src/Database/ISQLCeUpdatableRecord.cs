namespace AR.Common.Database
{
    using System;

    /// <summary>
    /// Defines an interface that provides methods for updating an instance 
    /// of an ISqlCeResultset at positions within in the result set.
    /// </summary>
    public interface ISqlCeUpdatableRecord
    {
        /// <summary>
        /// Sets a string value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetString(int ordinal, string value);

        /// <summary>
        /// Sets an Int16 value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetInt16(int ordinal, Int16 value);

        /// <summary>
        /// Sets an Int32 value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetInt32(int ordinal, Int32 value);

        /// <summary>
        /// Sets a double value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetDouble(int ordinal, Double value);

        /// <summary>
        /// Sets a boolean value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetBoolean(int ordinal, Boolean value);

        /// <summary>
        /// Sets a DateTime value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetDateTime(int ordinal, DateTime value);

        /// <summary>
        /// Sets an object value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetValue(int ordinal, object value);

        /// <summary>
        /// Sets a decimal value at the specified column ordinal
        /// on the current row.
        /// </summary>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <param name="value">The value.</param>
        void SetDecimal(int ordinal, Decimal value);
    }
}
