/*
 * Lists the database kinds a data-access object can report through its DatabaseType property.
 */
namespace Sylatro.Data
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType
    {
        DB2,
        SqlServer,
        Oracle,
        ODBC,
        OleDbClient,
        MsAccess,
        Sybase,
        OdbcInformixSE,
        PostgreSQL
    }
}
