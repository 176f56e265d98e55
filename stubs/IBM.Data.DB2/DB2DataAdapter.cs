// Stand-in for IBM's DB2 .NET provider (IBM.Data.DB2) over Npgsql and PostgreSQL: the data adapter.
// DbDataAdapter does the filling through DB2Command's reader.
using System.Data.Common;

namespace IBM.Data.DB2
{
    /// <summary>
    /// Fills a DataSet from a DB2Command.
    /// </summary>
    public sealed class DB2DataAdapter : DbDataAdapter
    {
        public DB2DataAdapter()
        {
        }

        public DB2DataAdapter(DB2Command selectCommand)
        {
            this.SelectCommand = selectCommand;
        }

        public new DB2Command SelectCommand
        {
            get { return (DB2Command)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
