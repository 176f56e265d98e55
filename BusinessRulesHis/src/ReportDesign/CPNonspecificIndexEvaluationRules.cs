/*
 * Runs one CPNonspecificIndexEvaluationDAO query for a disease, office and sampling range on a
 * fresh connection and returns its table unchanged. The connection is opened before the try block,
 * so a failure to open propagates as is. Failures in the query are rethrown as LogonException, and
 * the connection is closed in finally either way.
 */
using System;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;
using System.Data;

namespace BusinessRules.His.ReportDesign
{
    public  class CPNonspecificIndexEvaluationRules
    {
        /// <summary>
        /// 查询报表数据
        /// </summary>
        /// <param name="diseasName">疾病</param>
        /// <param name="officeName">查询科室名称</param>
        /// <param name="startDate">抽样时间</param>
        /// <param name="endDate">抽样时间</param>
        /// <returns>需要抽取的信息</returns>
        public DataTable GetStatementsSet(string diseasName, string officeName, DateTime startDate, DateTime endDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CPNonspecificIndexEvaluationDAO dao = new CPNonspecificIndexEvaluationDAO(dataAccess);
                DataTable DT = dao.GetStatementsSet(diseasName, officeName, startDate, endDate);
                return DT;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
