/*
 * Runs read-only report queries on ReportOperationDAO, each on a connection the method opens
 * itself. No method begins a transaction. Failures surface as LogonException wrapping the original
 * exception. The connection is closed in finally before the DataSet reaches the caller.
 */
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Operation;
using EntityDAO.His.Common;

namespace BusinessRules.His.Operation
{
	/// <summary>
	/// 手术报表统计业务类
	/// </summary>
	public class ReportOperationRules
	{
		/// <summary>
		/// There are no fields, so calls on one instance do not affect each other.
		/// </summary>
		public ReportOperationRules()
		{
		}

        /// <summary>
        /// 查询手术收费记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="occurofficeID"></param>
        /// <returns></returns>
        public   DataSet FindOperationBillDrawLeechdom(DateTime startTime,DateTime endTime,string occurofficeID)
        {
            // Read-only; no transaction is opened.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportOperationDAO dao = new ReportOperationDAO(da);
                // All three arguments go through unchanged. Whether endTime is inclusive, and what
                // happens if startTime is later than endTime, is left to the DAO.
                return dao.FindOperationBillDrawLeechdom(startTime,endTime,occurofficeID);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e); 
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Same query as the overload above but without the date range.
        /// </summary>
        public  DataSet FindOperationBillDrawLeechdom ( string occurofficeID )
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportOperationDAO dao = new ReportOperationDAO(da);
                // occurofficeID is not checked for null or empty here; the DAO receives it as
                // given.
                return dao.FindOperationBillDrawLeechdom(occurofficeID);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e); 
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据时间段查询手术卫生材料表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public  DataSet GetAllInfoByDate(DateTime startDate,DateTime endDate)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                ReportOperationDAO dao = new ReportOperationDAO(da);
                // No time of day is trimmed from startDate or endDate here, so any time part
                // reaches the DAO as passed.
                return dao.GetAllInfoByDate(startDate,endDate);
            }
            catch(Exception e)
            {
                // The finally block still closes the connection after this throw.
                throw new LogonException(e.Message, e); 
            }
            finally
            {
                da.Close();
            }
        }

    }
}
