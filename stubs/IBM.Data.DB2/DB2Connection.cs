// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a connection, handed on
// to an NpgsqlConnection. The connection string is Npgsql's (Host=...;Username=...;Password=...;Database=...);
// DB2's keys Server=host:port, UID, PWD and CurrentSchema are translated.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace IBM.Data.DB2
{
    /// <summary>
    /// A connection to the database.
    /// </summary>
    public sealed class DB2Connection : DbConnection
    {
        private string connectionString;
        internal NpgsqlConnection Inner = new NpgsqlConnection();

        public DB2Connection()
        {
        }

        public DB2Connection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                Inner.ConnectionString = ToNpgsql(value);
            }
        }

        /// <summary>
        /// Builds an Npgsql connection string from one in Npgsql's or DB2's form.
        /// </summary>
        private static string ToNpgsql(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = value;
            NpgsqlConnectionStringBuilder result = new NpgsqlConnectionStringBuilder();
            foreach (string key in given.Keys)
            {
                string text = Convert.ToString(given[key]);
                switch (key.ToLowerInvariant())
                {
                    case "server":
                        int colon = text.LastIndexOf(':');
                        if (colon > 0)
                        {
                            result.Port = int.Parse(text.Substring(colon + 1));
                            text = text.Substring(0, colon);
                        }
                        result.Host = text;
                        break;
                    case "uid":
                        result.Username = text;
                        break;
                    case "pwd":
                        result.Password = text;
                        break;
                    case "currentschema":
                        // Unlike IBM's CurrentSchema, this lowercases the schema and appends
                        // public to PostgreSQL's search path, so unqualified names that are not in
                        // the schema can still resolve to tables in public.
                        result.SearchPath = text.ToLowerInvariant() + ",public";
                        break;
                    default:
                        // DB2's own keys (Protocol, ...) mean nothing to Npgsql and are left out
                        try { result[key] = given[key]; }
                        catch (ArgumentException) { }
                        break;
                }
            }
            return result.ConnectionString;
        }

        public override string Database
        {
            get { return Inner.Database; }
        }

        public override string DataSource
        {
            get { return Inner.DataSource; }
        }

        public override string ServerVersion
        {
            get { return Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Inner.State; }
        }

        public override int ConnectionTimeout
        {
            get { return Inner.ConnectionTimeout; }
        }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public new DB2Transaction BeginTransaction()
        {
            return new DB2Transaction(this, Inner.BeginTransaction());
        }

        public new DB2Transaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new DB2Transaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new DB2Command CreateCommand()
        {
            DB2Command cmd = new DB2Command();
            cmd.Connection = this;
            return cmd;
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
