// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: a command. On each
// execution it builds an NpgsqlCommand from the text (DB2 syntax rewritten by Db2Sql.Rewrite), the
// connection, the open transaction and the parameters.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml;
using Npgsql;

namespace IBM.Data.DB2
{
    /// <summary>
    /// A statement to run on a DB2Connection.
    /// </summary>
    public sealed class DB2Command : DbCommand
    {
        private string commandText = string.Empty;
        private DB2Connection connection;
        private DB2Transaction transaction;
        private readonly DB2ParameterCollection parameters = new DB2ParameterCollection();

        public DB2Command()
        {
        }

        public DB2Command(string commandText)
        {
            this.CommandText = commandText;
        }

        public DB2Command(string commandText, DB2Connection connection)
        {
            this.CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new DB2Connection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (DB2Connection)value; }
        }

        public new DB2Transaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (DB2Transaction)value; }
        }

        public new DB2ParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        public new DB2Parameter CreateParameter()
        {
            return new DB2Parameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        /// <summary>
        /// Does nothing in this stub, whereas IBM's DB2Command.Cancel tries to cancel the statement
        /// that is running.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas IBM's provider prepares the statement on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        /// <summary>
        /// The Npgsql command that does the work: rewritten text, transaction (while still open) and
        /// parameters.
        /// </summary>
        private NpgsqlCommand BuildCommand()
        {
            if (connection == null) throw new InvalidOperationException("DB2Command.Connection is not set.");
            NpgsqlCommand cmd = new NpgsqlCommand();
            cmd.Connection = connection.Inner;
            cmd.CommandType = CommandType;
            cmd.CommandText = CommandType == CommandType.Text ? Db2Sql.Rewrite(commandText) : commandText;
            cmd.CommandTimeout = CommandTimeout;
            if (transaction != null && !transaction.IsCompleted) cmd.Transaction = transaction.Inner;
            foreach (DB2Parameter p in parameters)
            {
                cmd.Parameters.Add(p.ToNpgsql());
            }
            return cmd;
        }

        /// <summary>
        /// Copies output values back from the Npgsql parameters.
        /// </summary>
        private void CopyOutputs(NpgsqlCommand cmd)
        {
            for (int i = 0; i < parameters.Count; i++)
            {
                if (parameters[i].Direction != ParameterDirection.Input) parameters[i].Value = cmd.Parameters[i].Value;
            }
        }

        public override int ExecuteNonQuery()
        {
            using (NpgsqlCommand cmd = BuildCommand())
            {
                int n = cmd.ExecuteNonQuery();
                CopyOutputs(cmd);
                return n;
            }
        }

        public override object ExecuteScalar()
        {
            using (DB2DataReader reader = ExecuteReader())
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }

        public new DB2DataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new DB2DataReader ExecuteReader(CommandBehavior behavior)
        {
            NpgsqlCommand cmd = BuildCommand();
            return new DB2DataReader(cmd.ExecuteReader(behavior), cmd);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// An XmlReader over the first column of the result, its rows joined.
        /// </summary>
        public XmlReader ExecuteXmlReader()
        {
            StringBuilder xml = new StringBuilder();
            using (DB2DataReader reader = ExecuteReader())
            {
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0)) xml.Append(reader.GetValue(0));
                }
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            return XmlReader.Create(new StringReader(xml.ToString()), settings);
        }
    }
}
