/*
 * Gives concrete data access classes one base for connection handling and statement logging.
 * Subclasses supply the connection, the transaction start and six core execute methods. Every
 * convenience overload here fills in defaults and forwards to one of those core methods:
 * CommandType.Text when no type is given, null parameters, and a new DataSet when none is passed.
 * LogOutPut runs a statement through a delegate and, at debug level, records its text, parameters,
 * row count and duration.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using Sylatro.LoggingService;

namespace Sylatro.Data
{
    /// <summary>
    /// 数据访问的基类：打开关闭连接，把各种重载交给子类的抽象方法，并记录每次执行的语句
    /// </summary>
    public abstract class AbstractDataAccess : IDataAccess
    {
        /// <summary>
        /// 执行语句的委托，返回受影响或读到的行数（-1表示不知道）
        /// </summary>
        protected delegate int ExecuteHandler();

        /// <summary>
        /// Subclasses supply the connection that Open, Close and IsClosed act on.
        /// </summary>
        public abstract DatabaseType DatabaseType { get; }
        public abstract IDbConnection DbConnection { get; }
        public abstract IDbTransaction BeginTransaction();

        /// <summary>
        /// Every ExecuteDataset overload below ends here, passing null for missing parameters and
        /// tableName, so implementations receive those nulls.
        /// </summary>
        public abstract DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);
        /// <summary>
        /// Paged form with startRecord and maxRecords and no CommandType; no overload here forwards
        /// to it.
        /// </summary>
        public abstract DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName);
        /// <summary>
        /// The plain overloads pass null for row and sqlStruct; only ExecuteNonQuery(row,
        /// sqlStruct) sets them.
        /// </summary>
        public abstract int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct);
        public abstract IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
        public abstract object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
        public abstract XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

        /// <summary>
        /// 连接是否已关闭
        /// </summary>
        public bool IsClosed
        {
            // A null connection counts as closed; any state other than Closed, such as Broken,
            // makes this false.
            get { return DbConnection == null || DbConnection.State == ConnectionState.Closed; }
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public virtual void Open()
        {
            // Opens only when the state is not Open, so a second call does nothing; this requires
            // DbConnection to be non-null.
            if (DbConnection.State != ConnectionState.Open)
            {
                DbConnection.Open();
            }
        }

        /// <summary>
        /// 关闭数据库连接并释放连接对象
        /// </summary>
        public virtual void Close()
        {
            // Close is skipped for an already closed connection, but Dispose runs whenever a
            // connection object exists.
            if (DbConnection != null)
            {
                if (DbConnection.State != ConnectionState.Closed)
                {
                    DbConnection.Close();
                }
                DbConnection.Dispose();
            }
        }

        #region ExecuteDataset
        public DataSet ExecuteDataset(string commandText)
        {
            // No DataSet or table name is given, so a fresh DataSet is created and tableName is
            // passed as null.
            return ExecuteDataset(CommandType.Text, commandText, null, new DataSet(), null);
        }

        public DataSet ExecuteDataset(string commandText, DataSet ds)
        {
            return ExecuteDataset(CommandType.Text, commandText, null, ds, null);
        }

        /// <summary>
        /// The caller's DataSet is passed through, so results go into that object rather than a new
        /// one.
        /// </summary>
        public DataSet ExecuteDataset(string commandText, DataSet ds, string tableName)
        {
            return ExecuteDataset(CommandType.Text, commandText, null, ds, tableName);
        }

        public DataSet ExecuteDataset(string commandText, string tableName)
        {
            return ExecuteDataset(CommandType.Text, commandText, null, new DataSet(), tableName);
        }

        public DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteDataset(CommandType.Text, commandText, commandParameters, new DataSet(), null);
        }

        public DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds)
        {
            return ExecuteDataset(CommandType.Text, commandText, commandParameters, ds, null);
        }

        public DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, string tableName)
        {
            return ExecuteDataset(CommandType.Text, commandText, commandParameters, new DataSet(), tableName);
        }

        public DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName)
        {
            return ExecuteDataset(CommandType.Text, commandText, commandParameters, ds, tableName);
        }

        public DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteDataset(commandType, commandText, commandParameters, new DataSet(), null);
        }

        public DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds)
        {
            return ExecuteDataset(commandType, commandText, commandParameters, ds, null);
        }
        #endregion

        #region ExecuteNonQuery
        public int ExecuteNonQuery(string commandText)
        {
            // Text command with no parameters and no row binding; the result is whatever the
            // implementation returns as the affected row count.
            return ExecuteNonQuery(CommandType.Text, commandText, null, null, null);
        }

        public int ExecuteNonQuery(string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteNonQuery(CommandType.Text, commandText, commandParameters, null, null);
        }

        public int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteNonQuery(commandType, commandText, commandParameters, null, null);
        }

        /// <summary>
        /// 以数据行的值绑定sqlStruct的参数字段并执行
        /// </summary>
        public int ExecuteNonQuery(DataRow row, SqlStruct sqlStruct)
        {
            // Takes the statement text from sqlStruct and, unlike the other overloads, passes an
            // empty collection rather than null, together with the row and sqlStruct.
            return ExecuteNonQuery(CommandType.Text, sqlStruct.SqlString, new QueryParameterCollection(), row, sqlStruct);
        }
        #endregion

        #region ExecuteReader / ExecuteScalar
        public IDataReader ExecuteReader(string commandText)
        {
            // The returned reader comes straight from the implementation; the caller is
            // responsible for closing it.
            return ExecuteReader(CommandType.Text, commandText, null);
        }

        public IDataReader ExecuteReader(string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteReader(CommandType.Text, commandText, commandParameters);
        }

        public object ExecuteScalar(string commandText)
        {
            return ExecuteScalar(CommandType.Text, commandText, null);
        }

        public object ExecuteScalar(string commandText, QueryParameterCollection commandParameters)
        {
            return ExecuteScalar(CommandType.Text, commandText, commandParameters);
        }
        #endregion

        /// <summary>
        /// 从DataReader获取Clob类型的值
        /// </summary>
        public virtual string GetClob(IDataReader reader, int index)
        {
            // DBNull becomes an empty string, so callers cannot tell a null CLOB from an empty
            // one; other values go through ToString.
            return reader.IsDBNull(index) ? string.Empty : reader.GetValue(index).ToString();
        }

        /// <summary>
        /// 从DataReader获取Blob类型的值，空值为null
        /// </summary>
        public virtual byte[] GetBlob(IDataReader reader, int index)
        {
            // A non-null value must already be a byte[]; anything else makes the cast throw
            // InvalidCastException.
            return reader.IsDBNull(index) ? null : (byte[])reader.GetValue(index);
        }

        /// <summary>
        /// 执行委托，并把方法名、语句、参数和行数写入日志
        /// </summary>
        protected void LogOutPut(ExecuteHandler handler, string methodName, string commandText, QueryParameterCollection commandParameters)
        {
            // Timing starts before the handler runs, so ms covers the statement's execution. If
            // the handler throws, the exception propagates and nothing is logged.
            DateTime start = DateTime.Now;
            int rows = handler();
            // The logger is looked up on each call, and the message is built only when debug
            // output is enabled.
            LogService log = LogService.Createinstance("DataAccess");
            if (log.IsDebugEnabled)
            {
                StringBuilder text = new StringBuilder();
                text.Append(methodName).Append(": ").Append(commandText);
                if (commandParameters != null)
                {
                    foreach (QueryParameter p in commandParameters)
                    {
                        // Each parameter is written as [name=value]; a null Value appends nothing,
                        // giving for example [p1=].
                        text.Append(" [").Append(p.ParameterName).Append('=').Append(p.Value).Append(']');
                    }
                }
                // For example, one parameter p1=5 affecting 2 rows in 3.7 ms logs
                // "ExecuteNonQuery: <text> [p1=5] rows=2 ms=3"; the cast drops the fraction, and
                // rows=-1 means the count was unknown.
                text.Append(" rows=").Append(rows).Append(" ms=").Append((int)(DateTime.Now - start).TotalMilliseconds);
                log.Debug(text.ToString());
            }
        }
    }
}
