using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// CPVariationReportDAO 临床路径变异情况统计表 Data Access Object
    /// </summary>
    public class CPVariationReportDAO : CPReportBaseDAO
    {        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataaccess">指定的缺省数据库操作访问对象</param>
        public CPVariationReportDAO(IDataAccess dataaccess)
            : base(dataaccess)
        { 
        }
    }
}
