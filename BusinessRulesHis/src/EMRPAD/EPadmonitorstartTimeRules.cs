/*
 * Reads one DateTime from EPadmonitorstartTimeDAO for a pad name id, inside a single-connection
 * transaction. The connection comes straight from DataAccessFactory and is closed in finally
 * whether the read succeeds or fails.
 */
using System;
using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;

namespace BusinessRules.His.EMRPAD
{
    public class EPadmonitorstartTimeRules
    {
        #region IEPadmonitorstartTimeRules 自定义方法

        public DateTime GetPadMonitorStartTime(string padnameid, int? otherConnectionStringIndex = null, params object[] arguments)
        {
            //打开连接
            //SingleTransaction互为事务
            //MultiTransaction多库事务
            //NoTransaction 非事务

            IDataAccess data;

            //支持多库
            if (otherConnectionStringIndex.HasValue)
            {
                // A non-null index selects that configured connection; null falls back to the
                // factory default below.
                data = DataAccessFactory.instance.CreateDataAccess(otherConnectionStringIndex.Value);
            }
            else
            {
                data = DataAccessFactory.instance.CreateDataAccess();
            }

            data.Open();

            SingleTransaction transaction = new SingleTransaction(data);
            //开启事务
            transaction.Begin();
            // Open and Begin sit outside the try, so failures there skip Rollback and reach the
            // caller without the LogonException wrapping.
            try
            {
                EPadmonitorstartTimeDAO dao = new EPadmonitorstartTimeDAO(data);


                // arguments is passed to the DAO unchanged and may be empty.
                DateTime result = dao.GetPadMonitorStartTime(padnameid, arguments);

                //提交事务
                transaction.Commit();

                return result;
            }
            catch (Exception ex)
            {
                //回滚事务
                transaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }


        #endregion
    }
}
