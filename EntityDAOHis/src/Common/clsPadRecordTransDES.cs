/*
 * Holds the E_PADRECORD_TRANS table name as a single constant.
 */
namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病历转科记录（表：E_PADRECORD_TRANS）数据集的描述。
    /// </summary>
    public class clsPadRecordTransDES
    {
        public const string TABLE_NAME = "E_PADRECORD_TRANS";
    }
}
