// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a reader, handed on to an
// NpgsqlDataReader. Column names come back in upper case, as DB2 gives unquoted names, and PostgreSQL's
// bigint results (COUNT, SUM of integers) as Int32, as DB2's INTEGER results.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using IBM.Data.DB2Types;
using Npgsql;

namespace IBM.Data.DB2
{
    /// <summary>
    /// Reads the rows of a DB2Command's result.
    /// </summary>
    public sealed class DB2DataReader : DbDataReader
    {
        private readonly NpgsqlDataReader inner;
        private readonly NpgsqlCommand command;

        internal DB2DataReader(NpgsqlDataReader inner, NpgsqlCommand command)
        {
            this.inner = inner;
            this.command = command;
        }

        public DB2Clob GetDB2Clob(int i)
        {
            return new DB2Clob(inner.IsDBNull(i) ? null : Convert.ToString(inner.GetValue(i)));
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal).ToUpperInvariant();
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < inner.FieldCount; i++)
            {
                if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            }
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type t = inner.GetFieldType(ordinal);
            return t == typeof(long) ? typeof(int) : t;
        }

        public override object GetValue(int ordinal)
        {
            object v = inner.GetValue(ordinal);
            return v is long ? (object)Convert.ToInt32((long)v) : v;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, inner.FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = inner.GetSchemaTable();
            if (schema != null)
            {
                foreach (DataRow row in schema.Rows)
                {
                    row["ColumnName"] = Convert.ToString(row["ColumnName"]).ToUpperInvariant();
                    if (schema.Columns.Contains("BaseColumnName") && !(row["BaseColumnName"] is DBNull))
                        row["BaseColumnName"] = Convert.ToString(row["BaseColumnName"]).ToUpperInvariant();
                    if (row["DataType"] as Type == typeof(long)) row["DataType"] = typeof(int);
                }
            }
            return schema;
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }

        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(inner.GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override void Close()
        {
            inner.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
                command.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
