// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a reader. DB2 keeps
// several readers open on one connection, which Npgsql does not, so the reader takes in the whole result
// from the NpgsqlDataReader at once and frees the connection. Column names come back in upper case, as
// DB2 gives unquoted names, and PostgreSQL's bigint results (COUNT, SUM of integers) as Int32, as DB2's
// INTEGER results. The schema table is Npgsql's own, with those names and types, so that DataTable.Load
// finds every column it reads (ColumnSize, IsKey, BaseTableName ...).
using System;
using System.Collections;
using System.Collections.Generic;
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
        /// <summary>
        /// One result of the statement: its columns and rows.
        /// </summary>
        private sealed class Result
        {
            public string[] Names;
            public Type[] Types;
            public string[] TypeNames;
            public DataTable Schema;
            public List<object[]> Rows = new List<object[]>();
        }

        private readonly List<Result> results = new List<Result>();
        private readonly int recordsAffected;
        private int resultIndex;
        private int rowIndex = -1;
        private bool closed;

        /// <summary>
        /// Takes in every row of every result before it returns, so memory grows with the size of
        /// the result, whereas IBM's reader fetches rows as Read asks for them.
        /// </summary>
        internal DB2DataReader(NpgsqlDataReader inner, NpgsqlCommand command)
        {
            using (command)
            using (inner)
            {
                do
                {
                    Result result = new Result();
                    int n = inner.FieldCount;
                    result.Names = new string[n];
                    result.Types = new Type[n];
                    result.TypeNames = new string[n];
                    for (int i = 0; i < n; i++)
                    {
                        // A delimited name in lower or mixed case is upper-cased here too, whereas
                        // DB2 keeps the case of a quoted name.
                        result.Names[i] = inner.GetName(i).ToUpperInvariant();
                        Type t = inner.GetFieldType(i);
                        // A real BIGINT column also comes back as Int32 here, and its values go
                        // through Convert.ToInt32, which throws OverflowException past Int32's
                        // range; IBM's reader gives Int64 for a DB2 BIGINT.
                        result.Types[i] = t == typeof(long) ? typeof(int) : t;
                        result.TypeNames[i] = inner.GetDataTypeName(i);
                    }
                    result.Schema = inner.GetSchemaTable();
                    if (result.Schema != null)
                    {
                        foreach (DataRow column in result.Schema.Rows)
                        {
                            int i = Convert.ToInt32(column["ColumnOrdinal"]);
                            column["ColumnName"] = result.Names[i];
                            column["DataType"] = result.Types[i];
                        }
                    }
                    while (inner.Read())
                    {
                        object[] row = new object[n];
                        inner.GetValues(row);
                        for (int i = 0; i < n; i++)
                        {
                            if (row[i] is long) row[i] = Convert.ToInt32((long)row[i]);
                        }
                        result.Rows.Add(row);
                    }
                    results.Add(result);
                }
                while (inner.NextResult());
                recordsAffected = inner.RecordsAffected;
            }
        }

        private Result Current
        {
            get { return results[resultIndex]; }
        }

        private object[] Row
        {
            get
            {
                if (rowIndex < 0 || rowIndex >= Current.Rows.Count) throw new InvalidOperationException("No current row.");
                return Current.Rows[rowIndex];
            }
        }

        public DB2Clob GetDB2Clob(int i)
        {
            return new DB2Clob(IsDBNull(i) ? null : Convert.ToString(GetValue(i)));
        }

        public override string GetName(int ordinal)
        {
            return Current.Names[ordinal];
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < Current.Names.Length; i++)
            {
                if (string.Equals(Current.Names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            }
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int ordinal)
        {
            return Current.Types[ordinal];
        }

        public override string GetDataTypeName(int ordinal)
        {
            return Current.TypeNames[ordinal];
        }

        public override object GetValue(int ordinal)
        {
            return Row[ordinal];
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(Row, values, n);
            return n;
        }

        public override DataTable GetSchemaTable()
        {
            return Current.Schema;
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return Current.Names.Length; } }
        public override bool HasRows { get { return Current.Rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return recordsAffected; } }

        public override bool Read()
        {
            if (rowIndex < Current.Rows.Count) rowIndex++;
            return rowIndex < Current.Rows.Count;
        }

        public override bool NextResult()
        {
            if (resultIndex + 1 >= results.Count) return false;
            resultIndex++;
            rowIndex = -1;
            return true;
        }

        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return Copy((byte[])GetValue(ordinal), dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return Copy(GetString(ordinal).ToCharArray(), dataOffset, buffer, bufferOffset, length);
        }

        private static long Copy<T>(T[] data, long dataOffset, T[] buffer, int bufferOffset, int length)
        {
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override void Close()
        {
            // Only sets the flag: Read, GetValue and NextResult keep answering from the buffered
            // rows, whereas a closed DbDataReader such as IBM's throws InvalidOperationException
            // on them.
            closed = true;
        }
    }
}
