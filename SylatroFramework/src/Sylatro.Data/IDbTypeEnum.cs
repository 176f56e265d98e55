/*
 * Converts a database type name into a numeric, database-specific type code.
 */
namespace Sylatro.Data
{
    /// <summary>
    /// 把数据库类型名称转换成具体数据库的类型枚举值
    /// </summary>
    public interface IDbTypeEnum
    {
        int GetTypeEnum(string dbType);
    }
}
