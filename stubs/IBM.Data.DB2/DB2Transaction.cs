// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a transaction on a
// DB2Connection, handed on to an NpgsqlTransaction.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace IBM.Data.DB2
{
    /// <summary>
    /// A transaction begun by DB2Connection.BeginTransaction.
    /// </summary>
    public sealed class DB2Transaction : DbTransaction
    {
        private DB2Connection connection;
        internal NpgsqlTransaction Inner;

        internal DB2Transaction(DB2Connection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            this.Inner = inner;
        }

        /// <summary>
        /// The connection, or null once the transaction is committed or rolled back.
        /// </summary>
        public new DB2Connection Connection
        {
            get { return connection; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return Inner.IsolationLevel; }
        }

        internal bool IsCompleted
        {
            get { return connection == null; }
        }

        public override void Commit()
        {
            Inner.Commit();
            connection = null;
        }

        public override void Rollback()
        {
            Inner.Rollback();
            connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                connection = null;
            }
            base.Dispose(disposing);
        }
    }
}
