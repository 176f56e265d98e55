/*
 * EPadQualityCtrlDetialRules passes quality-control detail data, carried in DataSets, to
 * EPadQualityCtrlDetialDAO. Each method creates a new IDataAccess from DataAccessFactory.instance,
 * opens it, builds a DAO over it and makes a single DAO call. It then closes the connection in a
 * finally block. The insert, update and delete methods wrap their call in a SingleTransaction that
 * commits on success and rolls back on failure, while lookups and reports run without a
 * transaction. Every failure reaches the caller as a LogonException that wraps the original
 * exception.
 */
using System;
using System.Collections;

using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// 质控信息编辑表 业务规则层类
    /// 
    /// 任务紧急度等级：5级
    /// </summary>
    public class EPadQualityCtrlDetialRules
    {
        #region 构造方法
        /// <summary>
        /// The class has no fields, so the constructor sets nothing up and any instance behaves the
        /// same as any other.
        /// </summary>
        public EPadQualityCtrlDetialRules()
        { }
        #endregion

        #region 业务方法

        /// <summary>
        /// 插入 质控表
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess;
            // Each call gets its own IDataAccess from the factory, with no way to pick another
            // connection.
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            SingleTransaction tran = new SingleTransaction(m_DataAccess); //开始事务
            // The transaction is started on the same IDataAccess that the DAO receives below, so
            // the DAO's writes fall inside it.
            tran.Begin();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);
                // The whole DataSet is handed over in one call. If the DAO throws partway, the
                // rollback below undoes whatever it had already written.
                paraDAO.insertEntity(entityData);

                tran.Commit();
            }
            catch (Exception ex)
            {
                // The work is rolled back before the exception is wrapped, and the original
                // exception is kept as the inner exception.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed whether the commit succeeded or the work was rolled
                // back.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 修改 质控表
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            SingleTransaction tran = new SingleTransaction(m_DataAccess); //开始事务
            tran.Begin();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);
                // This uses the same transactional pattern as insertEntity, with the DAO's update
                // call in place of the insert.
                paraDAO.updateEntity(entityData);

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 删除 质控表
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            SingleTransaction tran = new SingleTransaction(m_DataAccess); //开始事务
            tran.Begin();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);
                // This uses the same transactional pattern, with the DAO's delete call.
                paraDAO.deleteEntity(entityData);

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据质控表主键查达记录
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // This is a read, so no transaction is used. An ArrayList argument, or a literal null,
            // binds to the more specific ArrayList overload below rather than to this one.
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);

                // strKeyValue is passed to the DAO unchanged, and the DataSet it returns is the
                // result.
                return paraDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据质控表主键查达记录
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);

                // The list of key values is forwarded unchanged, and this layer adds no validation
                // of its own.
                return paraDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 获取质控报表数据
        /// </summary>
        /// <param name="strCondition">条件</param>
        /// <returns>DataSet</returns>
        public DataSet GetQuilityContrlDetialReportData(string strCondition)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);

                // strCondition goes to the DAO unchanged. The connection closes after the DataSet
                // has been produced.
                return paraDAO.GetQuilityContrlDetialReportData(strCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 获取质控报表数据
        /// </summary>
        /// <param name="issuedStartDate">开始日期</param>
        /// <param name="issuedEndDate">结束日期 </param>
        /// <param name="askmegStartDate">等级开始日期 </param>
        /// <param name="askmegEndDate">等级结束日期</param>
        /// <param name="strCondition">查询条件</param>
        /// <returns>DataSet</returns>
        public DataSet GetQuilityContrlDetialReportDataForTabQCdeatil(DateTime issuedStartDate, DateTime issuedEndDate, DateTime askmegStartDate, DateTime askmegEndDate, string strCondition)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);

                // The four dates and strCondition are forwarded as given, and nothing here checks
                // that a start date precedes its end date.
                return paraDAO.GetQuilityContrlDetialReportDataForTabQCdeatil(issuedStartDate, issuedEndDate, askmegStartDate, askmegEndDate, strCondition);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// (按医生质控)获取质控报表数据
        /// </summary>
        /// <param name="BegincheckdDate">开始日期</param>
        /// <param name="EndcheckdDate">结束日期 </param>
        /// <param name="strCondition">查询条件</param>
        /// <returns>DataSet</returns>
        public DataSet GetQuilityContrlDetialReportDataforTabQCdoctor(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO paraDAO = new EntityDAO.His.ErpPad.EPadQualityCtrlDetialDAO(m_DataAccess);

                // The date range and condition are forwarded unchanged, and failures are wrapped
                // in LogonException like the other queries.
                return paraDAO.GetQuilityContrlDetialReportDataforTabQCdoctor(BegincheckdDate, EndcheckdDate, strCondition);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        #endregion
    }
}
