/*
 * Holds the C_MEDUSAGE table name as a single constant.
 */
namespace EntityDAO.His.Common
{
    /// <summary>
    /// 药物用法（表：C_MEDUSAGE）数据集的描述。
    /// </summary>
    public class clsMedUsageDES
    {
        public const string TABLE_NAME = "C_MEDUSAGE";
    }
}
