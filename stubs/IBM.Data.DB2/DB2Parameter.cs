// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a parameter of a
// DB2Command and their collection. ToNpgsql builds the NpgsqlParameter that carries the value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace IBM.Data.DB2
{
    /// <summary>
    /// A parameter of a DB2Command.
    /// </summary>
    public sealed class DB2Parameter : DbParameter
    {
        private string parameterName = string.Empty;
        private object value;
        private DB2Type db2Type = DB2Type.Invalid;
        private ParameterDirection direction = ParameterDirection.Input;

        public DB2Parameter()
        {
        }

        public DB2Parameter(string parameterName, object value)
        {
            this.ParameterName = parameterName;
            this.value = value;
        }

        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? string.Empty; }
        }

        public override object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The DB2 type; Invalid (the default) lets the value's type decide.
        /// </summary>
        public DB2Type DB2Type
        {
            get { return db2Type; }
            set { db2Type = value; }
        }

        /// <summary>
        /// Setting DbType changes nothing that is sent, since ToNpgsql reads only DB2Type and the
        /// value's own type, whereas IBM's parameter derives its DB2Type from a DbType that is set.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        public override bool IsNullable { get; set; } = true;
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override int Size { get; set; }

        public override void ResetDbType()
        {
            db2Type = DB2Type.Invalid;
            DbType = DbType.Object;
        }

        /// <summary>
        /// The Npgsql parameter for this one. PostgreSQL is strict about types where DB2 converts, so a
        /// string, an integer, a bool (as 1/0) or a null goes untyped (unknown) and the server takes the
        /// type from where the parameter stands; decimal, double and DateTime go typed. A string in DB2's
        /// timestamp form ('2008-01-01-00.00.00') goes in PostgreSQL's.
        /// </summary>
        internal NpgsqlParameter ToNpgsql()
        {
            NpgsqlParameter p = new NpgsqlParameter();
            p.ParameterName = parameterName.TrimStart('@', ':');
            p.Direction = direction;
            object v = value;
            if (v == null) v = DBNull.Value;
            // Any string in DB2's timestamp form is rewritten, even one bound to a character
            // column, where IBM's provider sends a string value as it is.
            if (v is string) v = Db2Sql.Timestamp((string)v);
            if (db2Type != DB2Type.Invalid && !(v is DBNull))
            {
                switch (db2Type)
                {
                    case DB2Type.SmallInt: p.NpgsqlDbType = NpgsqlDbType.Smallint; v = Convert.ToInt16(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Integer: p.NpgsqlDbType = NpgsqlDbType.Integer; v = Convert.ToInt32(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.BigInt: p.NpgsqlDbType = NpgsqlDbType.Bigint; v = Convert.ToInt64(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Real: p.NpgsqlDbType = NpgsqlDbType.Real; v = Convert.ToSingle(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Double:
                    case DB2Type.Float: p.NpgsqlDbType = NpgsqlDbType.Double; v = Convert.ToDouble(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Decimal:
                    case DB2Type.Numeric: p.NpgsqlDbType = NpgsqlDbType.Numeric; v = Convert.ToDecimal(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Date: p.NpgsqlDbType = NpgsqlDbType.Date; v = Convert.ToDateTime(v, CultureInfo.InvariantCulture).Date; break;
                    case DB2Type.Time: p.NpgsqlDbType = NpgsqlDbType.Time; v = v is TimeSpan ? v : Convert.ToDateTime(v, CultureInfo.InvariantCulture).TimeOfDay; break;
                    case DB2Type.Timestamp: p.NpgsqlDbType = NpgsqlDbType.Timestamp; v = Convert.ToDateTime(v, CultureInfo.InvariantCulture); break;
                    case DB2Type.Binary:
                    case DB2Type.VarBinary:
                    case DB2Type.Blob: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                    // Char, VarChar, LongVarChar and Clob arrive here and go as untyped text,
                    // leaving PostgreSQL to take the type from where the parameter stands, unlike
                    // IBM's provider, which sends the named DB2 type.
                    default: p.NpgsqlDbType = NpgsqlDbType.Unknown; v = Convert.ToString(v, CultureInfo.InvariantCulture); break;
                }
            }
            else if (v is decimal)
                p.NpgsqlDbType = NpgsqlDbType.Numeric;
            else if (v is double || v is float)
                p.NpgsqlDbType = NpgsqlDbType.Double;
            else if (v is DateTime)
                p.NpgsqlDbType = NpgsqlDbType.Timestamp;
            else if (v is TimeSpan)
                p.NpgsqlDbType = NpgsqlDbType.Time;
            else if (v is byte[])
                p.NpgsqlDbType = NpgsqlDbType.Bytea;
            else
            {
                if (v is bool) v = (bool)v ? "1" : "0";
                else if (!(v is DBNull)) v = Convert.ToString(v, CultureInfo.InvariantCulture);
                p.NpgsqlDbType = NpgsqlDbType.Unknown;
            }
            p.Value = v;
            return p;
        }
    }

    /// <summary>
    /// The parameters of a DB2Command, in the order they were added.
    /// </summary>
    public sealed class DB2ParameterCollection : DbParameterCollection
    {
        private readonly List<DB2Parameter> list = new List<DB2Parameter>();

        public DB2Parameter Add(string parameterName, object value)
        {
            DB2Parameter p = new DB2Parameter(parameterName, value);
            list.Add(p);
            return p;
        }

        public new DB2Parameter this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public new DB2Parameter this[string parameterName]
        {
            get { return list[IndexOf(parameterName)]; }
            set { list[IndexOf(parameterName)] = value; }
        }

        public override int Add(object value)
        {
            list.Add((DB2Parameter)value);
            return list.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear()
        {
            list.Clear();
        }

        public override bool Contains(object value)
        {
            return list.Contains(value as DB2Parameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)list).CopyTo(array, index);
        }

        public override int Count
        {
            get { return list.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return list.IndexOf(value as DB2Parameter);
        }

        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Equals(list[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public override void Insert(int index, object value)
        {
            list.Insert(index, (DB2Parameter)value);
        }

        public override bool IsFixedSize
        {
            get { return false; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool IsSynchronized
        {
            get { return false; }
        }

        public override void Remove(object value)
        {
            list.Remove(value as DB2Parameter);
        }

        public override void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            list.RemoveAt(IndexOf(parameterName));
        }

        public override object SyncRoot
        {
            get { return ((ICollection)list).SyncRoot; }
        }

        protected override DbParameter GetParameter(int index)
        {
            return list[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            list[index] = (DB2Parameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            list[IndexOf(parameterName)] = (DB2Parameter)value;
        }
    }
}
