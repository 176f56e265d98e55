/*
 * Wraps ImproveUserDataTableDAO so that each public call opens its own IDataAccess from
 * DataAccessFactory, hands it to a new DAO, and closes it in a finally block. The insert, update
 * and delete calls also run inside a SingleTransaction on that same connection. They commit after
 * the DAO returns and roll back on any exception. Inserts first stamp every row of the first table
 * with a USERDATAID taken from ReportIdAndFieldIdMaxNoDAO on the same connection. Every caught
 * exception is rethrown as LogonException, keeping the original message and the original exception
 * as its inner exception, and no state is kept between calls.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.PatientCase.ReportCommon;

namespace BusinessRules.His.PatientCase.ReportCommon
{
    public class ImproveUserDataTableRules
    {
        public ImproveUserDataTableRules()
        {
        }

        /// <summary>
        /// 添加对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection is made for each call, so nothing is shared between methods or
            // between calls.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            // Open and Begin sit before the try block, so a failure in either propagates as thrown
            // rather than as LogonException, and no Close is attempted for it.
            st.Begin();
            try
            {
                // Only rows of the first table get an ID; any other tables in the DataSet reach
                // the DAO unchanged. With zero rows, no serial number is requested and the DAO
                // insert still runs.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The serial number is requested once per row through the same dataAccess as
                    // the insert, so it runs inside the open transaction, and any USERDATAID
                    // already in the row is overwritten.
                    row["USERDATAID"] = ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(dataAccess, "IMPROVEUSERDATAID");
                }
                
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                
                dao.insertEntity(entityData);

                // Commit comes only after the DAO insert returns, so a failure in either the ID
                // lookup or the insert rolls both back.
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                // The original exception is kept as the inner exception, so callers can still
                // reach its type and stack trace.
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                dao.updateEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            } 
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                dao.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

         /// <summary>
        /// 根据自主键查找数据
        /// </summary>
        /// <param name="strKeyValue">实体数据编号</param>
        /// <returns>实体数据集</returns>
        public DataSet FindByPrimaryKey( Object strKeyValue)
        {
            // Read-only lookups open a connection but no transaction; the return value is computed
            // before the finally block closes the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                 return dao.FindByPrimaryKey( strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

          /// <summary>
        /// 根据关键字ArrayList查找数据
        /// </summary>
        /// <param name="KeyValue">关键字列表</param>
        /// <returns>实体数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                // The whole key list goes to the DAO in a single call on one connection.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 删除历史数据，只保留最近的一组数据
        /// </summary>
        public void deleteHistorytDateBeforeEveryTimes()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                // Takes no arguments; which history rows are removed is decided entirely inside
                // the DAO.
                dao.deleteHistorytDateBeforeEveryTimes();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 季报时使用， 查询原始数据库是否已经存在该季的数据( 是否已经生成了该报表)
        /// </summary>
        /// <param name="sReportId">季报ID</param>
        /// <param name="iReportType">1表示季报2表示年报3表示月报</param>
        /// <param name="dtStart">时间段开始</param>
        /// <param name="dtEnd">时间段结束</param>
        /// <returns></returns>
        public string FindQuarterReportDateIsExist(string sReportId,int iReportType, int M_Q_A, DateTime dtStart, DateTime dtEnd)
        {
            // A value of 1 selects the quarter lookup, which alone receives dtStart and dtEnd; any
            // value other than 1, 2 or 3 skips the DAO and returns string.Empty.
            int Type = iReportType;
            // The year comes from dtEnd, so a range that starts in December and ends in January is
            // looked up under the later year.
            int Year = dtEnd.Year;
            int M_Q_A_ID = M_Q_A;
            string str = string.Empty;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(dataAccess);
                if (Type == 1)//季报
                {
                    str = dao.FindQuarterReportDateIsExist(sReportId, Year, M_Q_A_ID, dtStart, dtEnd);
                }
                else if (Type == 2)//年报
                {
                    str = dao.FindAnnalsReportDateIsExist(sReportId, Year, M_Q_A_ID);
                }
                else if (Type == 3)//月报
                {
                    str = dao.FindAnnalsReportDateIsExist(sReportId, Year, M_Q_A_ID);
                }
                return str;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            } 
     
        }
    }
}
