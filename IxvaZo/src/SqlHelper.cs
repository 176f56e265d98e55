/*
 * Maps column type names to SQL Server type codes and runs SQL Server commands for the
 * AbstractDataAccess base. Each Execute method builds a SqlCommand inside a delegate that it
 * passes to LogOutPut together with the operation name, SQL text and parameters; the delegate
 * returns a row count, or -1 where none applies. PrepareCommand is the common step: it rewrites
 * ':' placeholders to '@', attaches the instance's single connection and current transaction, and
 * copies the parameters, using DbTypeEnum to adjust their SQL types. Commands only join a
 * transaction if BeginTransaction was called before them, and Close swaps in a fresh connection
 * object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using Sylatro.Data;
namespace IxvaZo
{
    /// <summary>
    /// 数据类型枚举
    /// sqlserver
    /// </summary>
    public class DbTypeEnum : IDbTypeEnum
    {
        public DbTypeEnum()
        {

        }
        /// <summary>
        /// Trims and upper-cases the name, so " nvarchar " matches like "NVARCHAR", and returns the
        /// SqlDbType member's underlying integer, because an int-based enum's GetHashCode is its
        /// numeric value. "VARCHAR" and "STRING" both map to VarChar.
        /// </summary>
        public int GetTypeEnum(string dbType)
        {
            switch (dbType.Trim().ToUpper())
            {
                case "BIT":
                    return SqlDbType.Bit.GetHashCode();
                case "BINARY":
                    return SqlDbType.Binary.GetHashCode();
                case "BIGINT":
                    return SqlDbType.BigInt.GetHashCode();
                case "CHAR":
                    return SqlDbType.Char.GetHashCode();
                case "DATETIME":
                    return SqlDbType.DateTime.GetHashCode();
                case "DECIMAL":
                    return SqlDbType.Decimal.GetHashCode();
                case "FLOAT":
                    return SqlDbType.Float.GetHashCode();
                case "IMAGE":
                    return SqlDbType.Image.GetHashCode();
                case "INT":
                    return SqlDbType.Int.GetHashCode();
                case "MONEY":
                    return SqlDbType.Money.GetHashCode();
                case "TEXT":
                    return SqlDbType.Text.GetHashCode();
                case "TIMESTAMP":
                    return SqlDbType.Timestamp.GetHashCode();
                case "VARCHAR":
                case "STRING":
                    return SqlDbType.VarChar.GetHashCode();
                case "NVARCHAR":
                    return SqlDbType.NVarChar.GetHashCode();
                // Any name not listed yields 0; PrepareCommand treats 0 as "no match" and leaves
                // the parameter's type alone.
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// MSSQL数据访问类
    /// </summary>

    public class MSSqlDataAccess : AbstractDataAccess
    {
        /// <summary>
        /// 初始化连接
        /// </summary>
        private SqlConnection m_DbConnection;

        /// <summary>
        /// 事物
        /// </summary>
        private SqlTransaction trans = null;

        #region 构造函数
        /// <summary>
        /// Leaves the connection field unset; no shown member assigns it afterwards.
        /// </summary>
        public MSSqlDataAccess()
        {
        }
        public MSSqlDataAccess(SqlConnection conn)
        {
            m_DbConnection = conn;
        }

        /// <summary>
        /// connectionString
        /// </summary>
        /// <param name="connectionString"></param>
        public MSSqlDataAccess(string connectionString)
        {
            // Appends a 30-second connect timeout and a pool limit of 512 connections to whatever
            // string the caller passes.
            m_DbConnection = new SqlConnection(connectionString + ";Connect Timeout=30;Max Pool Size = 512;");
        }
        #endregion

        #region 公共方法和属性
        /// <summary>
        /// 重写 关闭此连接
        /// </summary>
        public override void Close()
        {
            base.Close();
            // After the base close, the field holds a new, unopened connection built from the same
            // string, so the instance can be reused; IDbConnection references taken earlier still
            // point at the old object.
            m_DbConnection = new SqlConnection(m_DbConnection.ConnectionString);
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public override DatabaseType DatabaseType
        {
            get
            {
                return DatabaseType.SqlServer;
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        public override IDbConnection DbConnection
        {
            get
            {
                return m_DbConnection;
            }
        }

        /// <summary>
        /// 开始事物
        /// </summary>
        public override IDbTransaction BeginTransaction()
        {
            // SqlConnection.BeginTransaction needs an open connection. The transaction is kept in
            // the field so that PrepareCommand attaches it to every later command on this
            // instance.
            trans = m_DbConnection.BeginTransaction();
            return trans;
        }
        /// <summary>
        /// 返回受影响行数
        /// </summary>
        /// <param name="commandType">Sql命令类型(存储过程或T-sql等)</param>
        /// <param name="commandText">存储过程名称或者Sql语句</param>
        /// <param name="commandParameters">Sql语句参数</param>
        /// <param name="row">数据集中一行数据</param>
        /// <param name="sqlStruct">执行的Sql语句</param>
        /// <returns>执行命令所影响的行数</returns>
        public override int ExecuteNonQuery(CommandType commandType,
            string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct)
        {
            int tmpValue = 0;
            // With a SqlStruct, its SqlString replaces the passed text before logging, so the log
            // shows the statement that is actually run.
            if (sqlStruct != null)
                commandText = sqlStruct.SqlString;

            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                //通过PrepareCommand方法将参数逐个加入到SqlCommand的参数集合中
                if (sqlStruct == null)
                    PrepareCommand(cmd, commandType, commandText, commandParameters);
                else
                {
                    // Each ParamField adds one parameter to the caller's collection, so
                    // commandParameters must not be null here, and it grows with every call.
                    for (int j = 0; j < sqlStruct.ParamFields.Length; j++)
                    {
                        // Reads the row's current value unless '_' is the second character of the
                        // parameter name. For example, "@_Id" has '_' at index 1, so the column's
                        // Original version is read instead.
                        if (sqlStruct.ParamFields[j].ParamName.IndexOf('_') != 1)
                        {
                            commandParameters.Add(sqlStruct.ParamFields[j].ParamName, row[sqlStruct.ParamFields[j].FieldName]);
                        }
                        else
                        {
                            commandParameters.Add(sqlStruct.ParamFields[j].ParamName, row[sqlStruct.ParamFields[j].FieldName, DataRowVersion.Original]);
                        }
                    }
                    // A SqlStruct always runs as plain text, whatever commandType was passed.
                    PrepareCommand(cmd, CommandType.Text, sqlStruct.SqlString, commandParameters);
                }
                tmpValue = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return tmpValue;
            }, "ExecuteNonQuery", commandText, commandParameters);
            // tmpValue is only assigned inside the delegate given to LogOutPut; the method returns
            // whatever it holds afterwards, and 0 if the delegate never set it.
            return tmpValue;
        }

        /// <summary>
        /// 根据相应的存储过程返回DataSet数据集结果,可指定事务或连接形式
        /// </summary>
        /// <param name="commandType">commandType</param>
        /// <param name="commandText">commandText</param>
        /// <param name="commandParameters">Sql参数</param>
        /// <param name="ds">dataset数据</param>
        public override DataSet ExecuteDataset(CommandType commandType,
            string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName)
        {
            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, commandType, commandText, commandParameters);
                // A CommandTimeout of 0 means no time limit; the other Execute methods keep
                // SqlCommand's default of 30 seconds.
                cmd.CommandTimeout = 0;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                if (tableName == null || tableName.Length < 1)
                    da.Fill(ds);
                else
                    da.Fill(ds, tableName);
                // Copying by index works because PrepareCommand adds parameters in the same order
                // as commandParameters. Only Output parameters are copied; InputOutput and
                // ReturnValue values are not. This must run before Clear, which empties
                // cmd.Parameters.
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    if (cmd.Parameters[i].Direction == ParameterDirection.Output)
                        commandParameters[i].Value = cmd.Parameters[i].Value;
                }

                cmd.Parameters.Clear();
                // The logged count is taken from the first table in the DataSet, which need not be
                // the one just filled when tableName is given.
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

        /// <summary>
        /// 根据sqlstr返回DataSet数据集结果,可指定事务或连接形式
        /// </summary>
        /// <param name="commandText">Sql命令</param>
        /// <param name="commandParameters">sqlparameter参数</param>
        /// <param name="ds">dataset数据</param>
        /// <param name="startRecord">开始记录</param>
        /// <param name="maxRecords">最大记录数</param>
        /// <param name="tableName">表名</param>
        public override DataSet ExecuteDataset(string commandText,
            QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName)
        {
            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, CommandType.Text, commandText, commandParameters);
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Paging applies only when a table name is given; with no name, startRecord and
                // maxRecords are ignored and every row is filled.
                if (tableName == null || tableName.Trim() == string.Empty)
                    da.Fill(ds);
                else
                    da.Fill(ds, startRecord, maxRecords, tableName);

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

        /// <summary>
        /// 以DataReader对象形式返回查询数据
        /// </summary>
        /// <param name="commandType">commandType</param>
        /// <param name="commandText">commandText</param>
        /// <param name="commandParameters">commandParameters</param>
        public override IDataReader ExecuteReader(CommandType commandType,
            string commandText, QueryParameterCollection commandParameters)
        {
            IDataReader dr = null;
            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, commandType, commandText, commandParameters);
                // The reader is returned while it is still open and is bound to this instance's
                // connection; -1 is logged because no row count is known yet.
                dr = cmd.ExecuteReader();
                cmd.Parameters.Clear();
                return -1;
            }, "ExecuteReader", commandText, commandParameters);
            return dr;
        }

        /// <summary>
        /// 根据参数查询,并返回单值
        /// </summary>
        /// <param name="commandType">commandType</param>
        /// <param name="commandText">commandText</param>
        /// <param name="commandParameters">commandParameters</param>
        public override object ExecuteScalar(CommandType commandType,
            string commandText, QueryParameterCollection commandParameters)
        {
            object tmpValue = null;
            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, commandType, commandText, commandParameters);
                // ExecuteScalar yields the first column of the first row, or null when the result
                // set is empty.
                tmpValue = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return -1;
            }, "ExecuteScalar", commandText, commandParameters);
            return tmpValue;
        }

        /// <summary>
        /// Xml格式
        /// </summary>
        /// <param name="commandType">commandType</param>
        /// <param name="commandText">commandText</param>
        /// <param name="commandParameters">commandParameters</param>
        public override XmlReader ExecuteXmlReader(CommandType commandType,
            string commandText, QueryParameterCollection commandParameters)
        {
            XmlReader reader = null;
            // # write log #
            LogOutPut(delegate
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, commandType, commandText, commandParameters);
                reader = cmd.ExecuteXmlReader();
                cmd.Parameters.Clear();
                return -1;
            }, "ExecuteXmlReader", commandText, commandParameters);
            return reader;
        }
        #endregion

        #region private utility methods & constructors
        /// <summary>
        /// 将参数逐个加入到SqlCommand的参数集合中
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="commandType"></param>
        /// <param name="commandText"></param>
        /// <param name="commandParameters"></param>
        private void PrepareCommand(SqlCommand cmd, CommandType commandType, string commandText, QueryParameterCollection commandParameters)
        {
            // The order of the two replacements matters. Every ':' becomes '@' first, and only
            // then does "##" become ':', so "where id=:id" turns into "where id=@id", while a
            // colon that must survive is written as "##". Swapping the lines would turn "##" into
            // '@'.
            commandText = commandText.Replace(":", "@");
            commandText = commandText.Replace("##", ":");
            cmd.CommandType = commandType;
            cmd.CommandText = commandText;
            cmd.Connection = m_DbConnection;
            // Commands run under the stored transaction, or null if none was begun.
            cmd.Transaction = trans;
            DbTypeEnum dbTypeEnum = new DbTypeEnum();

            // 处理参数
            if (commandParameters != null && commandParameters.Count > 0)
            {
                for (int i = 0; i < commandParameters.Count; i++)
                {
                    // Writes the renamed parameter back into the caller's collection, so ":id"
                    // stays "@id" there after the call.
                    commandParameters[i].ParameterName = commandParameters[i].ParameterName.Replace(":", "@");
                    // A null value is sent as DBNull.Value, and AddWithValue infers the initial
                    // type from the value.
                    cmd.Parameters.AddWithValue(commandParameters[i].ParameterName, commandParameters[i].Value ?? DBNull.Value);
                    cmd.Parameters[i].Direction = commandParameters[i].Direction;
                    // Parameters without a declared DbType keep the type that AddWithValue
                    // inferred.
                    if (commandParameters[i].DbType == null)
                        continue;

                    // For stored procedures the declared DbType is cast directly to SqlDbType. The
                    // name lookup below still runs afterwards and can replace it.
                    if (cmd.CommandType == CommandType.StoredProcedure)
                        cmd.Parameters[i].SqlDbType = (SqlDbType)commandParameters[i].DbType;

                    // The type AddWithValue picked is looked up again by its name; names the map
                    // knows override SqlDbType, except String, which keeps its Unicode type, and
                    // unknown ones give 0 and keep the current type.
                    int typeEnum = dbTypeEnum.GetTypeEnum(cmd.Parameters[i].DbType.ToString());
                    // For example, DbType.DateTime becomes "DATETIME" and maps to
                    // SqlDbType.DateTime. DbType.Int32 becomes "INT32", which is not in the map,
                    // so the type is left unchanged.
                    if (typeEnum != 0 && cmd.Parameters[i].DbType != DbType.String)
                    {
                        cmd.Parameters[i].SqlDbType = (SqlDbType)typeEnum;
                    }
                }
            }
        }
        #endregion
    }
}
