/*
 * Sets out what each database back end must provide: its type, its connection and open state,
 * opening, closing and starting a transaction, and running commands. Commands can fill a DataSet,
 * return an affected-row count, return a reader, a scalar or XML, or read large text and binary
 * columns from a reader. The ExecuteDataset overloads differ only in which of command type,
 * parameter collection, target DataSet, table name and record range they take. Parameters arrive
 * as a QueryParameterCollection. DataAccessFactory creates the implementation, SingleTransaction
 * calls BeginTransaction, and PersistenceProperty reads DatabaseType.
 */
using System.Data;
using System.Xml;

namespace Sylatro.Data
{
    /// <summary>
    /// 数据访问接口：连接、事务和执行语句
    /// </summary>
    public interface IDataAccess
    {
        DatabaseType DatabaseType { get; }
        IDbConnection DbConnection { get; }
        bool IsClosed { get; }

        void Open();
        void Close();
        /// <summary>
        /// SingleTransaction.Begin relies on this, and the comment on Begin requires the connection
        /// to be open first.
        /// </summary>
        IDbTransaction BeginTransaction();

        DataSet ExecuteDataset(string commandText);
        DataSet ExecuteDataset(string commandText, DataSet ds);
        DataSet ExecuteDataset(string commandText, DataSet ds, string tableName);
        DataSet ExecuteDataset(string commandText, string tableName);
        DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters);
        DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds);
        DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, string tableName);
        DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);
        DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
        DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds);
        DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataSet ds, string tableName);
        DataSet ExecuteDataset(string commandText, QueryParameterCollection commandParameters, DataSet ds, int startRecord, int maxRecords, string tableName);

        int ExecuteNonQuery(string commandText);
        int ExecuteNonQuery(string commandText, QueryParameterCollection commandParameters);
        int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters);
        /// <summary>
        /// The SqlStruct gives the statement and, for each placeholder, the row field that feeds it
        /// (see ParamField).
        /// </summary>
        int ExecuteNonQuery(DataRow row, SqlStruct sqlStruct);
        int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection commandParameters, DataRow row, SqlStruct sqlStruct);

        IDataReader ExecuteReader(string commandText);
        IDataReader ExecuteReader(string commandText, QueryParameterCollection commandParameters);
        IDataReader ExecuteReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

        object ExecuteScalar(string commandText);
        object ExecuteScalar(string commandText, QueryParameterCollection commandParameters);
        object ExecuteScalar(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

        XmlReader ExecuteXmlReader(CommandType commandType, string commandText, QueryParameterCollection commandParameters);

        string GetClob(IDataReader reader, int index);
        byte[] GetBlob(IDataReader reader, int index);
    }
}
