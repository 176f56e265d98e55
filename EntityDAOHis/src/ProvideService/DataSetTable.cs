namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// 供应室数据表名
    /// </summary>
    public class DataSetTable
    {
        /// <summary>
        /// 包库存表
        /// </summary>
        public const string PRS_PACKAGELISTSTORAGE = "PRS_PACKAGELISTSTORAGE";
        /// <summary>
        /// 包字典表
        /// </summary>
        public const string PRS_PACKAGEDICTIONARY_RECORD = "PRS_PACKAGEDICTIONARY_RECORD";
    }
}
