/*
 * Writes rows to and reads rows from a code table through HQMSICDCODEDAO, opening a fresh data
 * access for each call and closing it in a finally block. The insert runs inside a
 * SingleTransaction that commits on success and rolls back on any exception, while the query runs
 * without one. Failures inside the try blocks reach the caller as a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// HQMS新增ICDCODE表.
    /// </summary>
    public class HQMSICDCODERules
    {
        /// <summary>
        /// HQMS新增ICDCODE表构造方法.
        /// </summary>
        public HQMSICDCODERules()
        { }

        /// <summary>
        /// 用于新增记录至C_ICDCODE表 的方法.
        /// </summary>
        /// <param name="entityData">记录的集合</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                // The DAO is built on the same data access the transaction was started on, so its
                // insert takes part in that transaction.
                EntityDAO.His.Common.HQMSICDCODEDAO hQMSInterfaceDAO = new EntityDAO.His.Common.HQMSICDCODEDAO(dataAccess);
                hQMSInterfaceDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 根据条件查找C_ICDCODE表的记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>该条件查询的记录数据</returns>
        public System.Data.DataSet FindByWhere(string where)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.HQMSICDCODEDAO hQMSInterfaceDAO = new EntityDAO.His.Common.HQMSICDCODEDAO(dataAccess);
                // The return value is computed before the finally block closes the connection.
                return hQMSInterfaceDAO.FindByWhere(where);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }


}
