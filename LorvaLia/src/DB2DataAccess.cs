/*
 * Wraps one DB2 connection and an optional transaction behind the AbstractDataAccess interface,
 * running text or stored-procedure commands and returning datasets, affected-row counts, readers,
 * scalars, XML readers or CLOB text. Each Execute method builds a fresh DB2Command and passes it
 * through PrepareCommand, which rewrites ':' markers to '@', binds the shared connection and any
 * live transaction, and copies the caller's parameters in order. The command then runs inside a
 * delegate handed to LogOutPut together with the method name, SQL and parameters. Where output
 * parameters are copied back, this is done by position. Close defers to the base class and then
 * swaps in a new, unopened connection built from the same connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using IBM.Data.DB2;
using IBM.Data.DB2Types;
using Sylatro.Data;

namespace LorvaLia
{
    /// <summary>
    /// DB2数据访问组件。
    /// </summary>
    public class DB2DataAccess : AbstractDataAccess
    {
        /// <summary>
        /// The one connection every prepared command uses; Close replaces it with a new object
        /// rather than setting it to null.
        /// </summary>
        private IBM.Data.DB2.DB2Connection m_db2Connection = null;
        /// <summary>
        /// Set by BeginTransaction and read by PrepareCommand, which drops it once it no longer has
        /// a connection.
        /// </summary>
        private IBM.Data.DB2.DB2Transaction trans = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        public DB2DataAccess() { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="con"></param>
        public DB2DataAccess(DB2Connection con)
        {
            // The caller's connection is kept as given, whether open or closed.
            m_db2Connection = con;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="conString">DB2连接字符串</param>
        public DB2DataAccess(string conString)
        {
            // The connection is only created here, not opened.
            m_db2Connection = new DB2Connection(conString);
        }

        /// <summary>
        /// 获得当前的数据库类型，必须准确覆盖
        /// </summary>
        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.DB2; }
        }

        /// <summary>
        /// 得到当前使用的数据库连接
        /// </summary>
        public override IDbConnection DbConnection
        {
            get
            {
                // Returns the current field, so a reference taken before Close still points to the
                // old connection object, not the replacement.
                return this.m_db2Connection;
            }
        }

        /// <summary>
        /// 关闭数据库连接（如果不是事务模式）并且释放对象资源。
        /// </summary>
        public override void Close()
        {
            base.Close();
            // After base.Close runs, a new connection with the same connection string takes the
            // old one's place, so later commands still have a connection object to bind to.
            this.m_db2Connection = new DB2Connection(this.m_db2Connection.ConnectionString);
        }

        /// <summary>
        /// 启动数据库事务
        /// </summary>
        /// <returns></returns>
        public override IDbTransaction BeginTransaction()
        {
            // The transaction is kept in a field so that PrepareCommand attaches it to every later
            // command on this instance until it is committed or rolled back. The connection must
            // already be open.
            trans = this.m_db2Connection.BeginTransaction();
            return trans;
        }

        #region public virtual DataSet ExecuteDataset(...) 执行查询，返回数据集
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <param name="ds">数据集</param>
        /// <param name="tableName">表名</param>
        /// <returns>包含记录的数据集</returns>
        public override DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName)
        {
            // The delegate's return value goes to LogOutPut with the method name, SQL and
            // parameters; here it is the row count of the dataset's first table.
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                this.PrepareCommand(cmd, commandType, commandText, commandParameters);
                DB2DataAdapter adp = new DB2DataAdapter(cmd);
                // A null or empty table name lets the adapter use its default table naming;
                // otherwise rows go into the named table, which the adapter creates if it is
                // missing.
                if (object.Equals(tableName, null) || tableName.Length < 1)
                {
                    adp.Fill(ds);
                }
                else
                {
                    adp.Fill(ds, tableName);
                }
                // PrepareCommand added cmd.Parameters in the same order as commandParameters, so
                // index i names the same parameter in both; only Output direction values are
                // copied back, not InputOutput or ReturnValue.
                for (int index = 0; index < cmd.Parameters.Count; index++)
                {
                    if (cmd.Parameters[index].Direction == ParameterDirection.Output)
                        commandParameters[index].Value = cmd.Parameters[index].Value;
                }
                // Clearing detaches the DB2 parameters from this command once their values have
                // been read.
                cmd.Parameters.Clear();
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only the first table is counted, even when rows went into another named
                    // table: a dataset already holding table "A" with 5 rows, filled into "B" with
                    // 12 rows, yields 5.
                    return ds.Tables[0].Rows.Count;
                }
                else
                {
                    return 0;
                }
            }, "ExecuteDataset", commandText, commandParameters);
            return ds;
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <param name="ds">数据集</param>
        /// <param name="startRecord">开始记录的索引</param>
        /// <param name="maxRecords">返回的最大记录数量</param>
        /// <param name="tableName">表名</param>
        /// <returns>包含记录的数据集</returns>
        public override DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName)
        {
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                this.PrepareCommand(cmd, CommandType.Text, commandText, commandParameters);
                DB2DataAdapter adp = new DB2DataAdapter(cmd);
                // Unlike the other overload, a whitespace-only name also counts as missing, and
                // then startRecord and maxRecords are ignored and every row is filled.
                if (object.Equals(tableName, null) || tableName.Trim() == string.Empty)
                {
                    adp.Fill(ds);
                }
                else
                {
                    // The adapter skips startRecord rows and keeps at most maxRecords, so
                    // startRecord 20 and maxRecords 10 give rows 21 to 30; maxRecords 0 keeps all
                    // rows after the start.
                    adp.Fill(ds, startRecord, maxRecords, tableName);
                }
                // This overload copies no output parameter values back to the caller.
                cmd.Parameters.Clear();
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0].Rows.Count;
                }
                else
                {
                    return 0;
                }
            }, "ExecuteDataset", commandText, commandParameters);
            return ds;
        }
        #endregion

        #region public virtual int ExecuteNonQuery(...) 执行查询，返回受影响行数
        /// <summary>
        /// 执行查询语句，返回受影响行数
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <param name="row">存储过程参数化查询时才使用的参数</param>
        /// <param name="sqlStruct">存储过程参数化查询时才使用的格式化参数</param>
        /// <returns>受影响行数</returns>
        public override int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct)
        {
            // Captured by the delegate, so the count it assigns is visible here after LogOutPut
            // returns.
            int tmpValue = 0;
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                // Without a SqlStruct, the command text and parameters are used as passed; with
                // one, its SQL is used instead and its parameters are appended to
                // commandParameters with values taken from the row.
                if (sqlStruct == null)
                {
                    this.PrepareCommand(cmd, commandType, commandText, commandParameters);
                }
                else
                {
                    for (int i = 0; i < sqlStruct.ParamFields.Length; i++)
                    {
                        // A parameter name whose '_' is not at index 1 takes the row's current
                        // value, while one such as "@_ID", with '_' right after the first
                        // character, takes the row's Original version.
                        if (sqlStruct.ParamFields[i].ParamName.IndexOf('_') != 1)
                        {
                            commandParameters.Add(sqlStruct.ParamFields[i].ParamName, row[sqlStruct.ParamFields[i].FieldName]);
                        }
                        else
                            commandParameters.Add(sqlStruct.ParamFields[i].ParamName, row[sqlStruct.ParamFields[i].FieldName, DataRowVersion.Original]);
                    }
                    // The command always runs as text here, whatever commandType was passed, while
                    // LogOutPut still receives the original commandText.
                    this.PrepareCommand(cmd, CommandType.Text, sqlStruct.SqlString, commandParameters);
                }
                tmpValue = cmd.ExecuteNonQuery();
                for (int index = 0; index < cmd.Parameters.Count; index++)
                {
                    if (cmd.Parameters[index].Direction == ParameterDirection.Output)
                        commandParameters[index].Value = cmd.Parameters[index].Value;
                }
                cmd.Parameters.Clear();
                return tmpValue;
            }, "ExecuteNonQuery", commandText, commandParameters);
            return tmpValue;
        }
        #endregion

        #region public virtual IDataReader ExecuteReader(...) 执行查询，返回IDataReader对象
        /// <summary>
        /// 执行查询，返回IDataReader对象
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <returns>IDataReader对象</returns>
        public override IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            IDataReader dr = null;
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                this.PrepareCommand(cmd, commandType, commandText, commandParameters);
                dr = cmd.ExecuteReader();
                cmd.Parameters.Clear();
                // The delegate returns -1 because no row count is known before the caller reads
                // the reader.
                return -1;
            }, "ExecuteReader", commandText, commandParameters);

            return dr;
        }
        #endregion

        #region public virtual object ExecuteScalar(...) 执行查询，返回Object
        /// <summary>
        /// 执行查询，返回Object
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <returns>Object</returns>
        public override object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            object tmpValue = null;
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                this.PrepareCommand(cmd, commandType, commandText, commandParameters);
                // ExecuteScalar yields the first column of the first row, or null when the result
                // has no rows.
                tmpValue = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return -1;
            }, "ExecuteScalar", commandText, commandParameters);

            return tmpValue;
        }
        #endregion

        #region public virtual XmlReader ExecuteXmlReader(...) 执行查询， 返回XmlReader对象
        /// <summary>
        /// 执行查询， 返回XmlReader对象
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        /// <returns>XmlReader对象</returns>
        public override XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            XmlReader reader = null;
            this.LogOutPut(delegate()
            {
                DB2Command cmd = new DB2Command();
                this.PrepareCommand(cmd, commandType, commandText, commandParameters);
                reader = cmd.ExecuteXmlReader();
                cmd.Parameters.Clear();
                // As with the reader, -1 stands in for a row count that is not known here.
                return -1;
            }, "ExecuteXmlReader", commandText, commandParameters);

            return reader;
        }
        #endregion

        #region public virtual string GetClob(IDataReader reader, int index) 从DataReader获取Clob类型的值
        /// <summary>
        /// 从DataReader获取Clob类型的值
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <param name="index">索引</param>
        /// <returns>Clob类型的值</returns>
        public override string GetClob(IDataReader reader, int index)
        {
            // The reader must be a DB2DataReader: with any other reader r is null, the first
            // attempt's error is swallowed, and GetDB2Clob below then throws.
            IBM.Data.DB2.DB2DataReader r = reader as IBM.Data.DB2.DB2DataReader;
            string tmpStr;
            // 首先尝试直接ToString()获取值
            try
            {
                tmpStr = r[index].ToString();
                // A DBNull or empty value gives an empty string here, so control falls through to
                // the reflection attempts instead of returning.
                if (!string.IsNullOrEmpty(tmpStr))
                {
                    return tmpStr;
                }
            }
            catch { }
            // 否则通过DB2Clob的内部字段获取值
            IBM.Data.DB2Types.DB2Clob clob = r.GetDB2Clob(index);
            object tmpObj;
            try
            {
                // Reads the DB2Clob's non-public instance field named "a" by reflection and
                // returns its text if it is set; any failure, including the field being absent, is
                // swallowed.
                tmpObj = clob.GetType().GetField("a", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.ExactBinding).GetValue(clob);
                if (tmpObj != null) return tmpObj.ToString();
            }
            catch { }
            try
            {
                // Same lookup with a field named "m_value"; if neither field yields a value, the
                // result is an empty string.
                tmpObj = clob.GetType().GetField("m_value", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.ExactBinding).GetValue(clob);
                if (tmpObj != null) return tmpObj.ToString();
            }
            catch { }

            return string.Empty;
        }
        #endregion

        #region private void PrepareCommand(DB2Command cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        /// <summary>
        /// 通用的命令包装方法
        /// </summary>
        /// <param name="cmd">具体数据库的命令对象</param>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">内嵌要执行的语句</param>
        /// <param name="commandParameters">参数字段</param>
        private void PrepareCommand(DB2Command cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            // Every ':' outside single-quoted literals becomes '@'. This lets ':name' markers
            // work as '@name'.
            commandText = ReplaceMarkers(commandText);
            cmd.CommandType = commandType;
            cmd.CommandText = commandText;
            // Every command runs on this instance's shared connection.
            cmd.Connection = this.m_db2Connection;
            // A transaction that has been committed or rolled back has no connection and is dropped.
            if (this.trans != null && this.trans.Connection == null) this.trans = null;
            // Null when no transaction is active, in which case the command runs outside any
            // transaction.
            cmd.Transaction = this.trans;
            // CommandTimeout is in seconds, so each command may run up to ten minutes before it
            // times out.
            cmd.CommandTimeout = 600;

            if (commandParameters != null && commandParameters.Count > 0)
            {
                for (int i = 0; i < commandParameters.Count; i++)
                {
                    // The rename is written back into the caller's collection, so a ":id"
                    // parameter is still "@id" after the call, matching the text ReplaceMarkers
                    // produced.
                    commandParameters[i].ParameterName = commandParameters[i].ParameterName.Replace(":", "@");
                    cmd.Parameters.Add(commandParameters[i].ParameterName, commandParameters[i].Value);
                    // cmd starts with no parameters, so cmd.Parameters[i] is the one just added.
                    cmd.Parameters[i].Direction = commandParameters[i].Direction;
                    if (object.Equals(commandParameters[i].DbType, null)) continue;
                    else if (commandParameters[i].DbType != DB2Type.Invalid.GetHashCode())
                        cmd.Parameters[i].DB2Type = (DB2Type)commandParameters[i].DbType;
                }
            }
        }

        private static string ReplaceMarkers(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
            bool inLiteral = false;
            foreach (char c in text)
            {
                if (c == '\'') inLiteral = !inLiteral;
                sb.Append(c == ':' && !inLiteral ? '@' : c);
            }
            return sb.ToString();
        }
        #endregion
    }
}
