/*
 * Runs PackageRequestDAO operations, each on its own IDataAccess from DataAccessFactory, opened at
 * the start and closed in finally. Insert, update, delete and auditing run inside a
 * SingleTransaction that commits on success and rolls back on any exception. Insert first stamps
 * every row with one shared request time and one serial REQUESTID. Auditing stamps one shared
 * AUDITINGTIME. The lookups and DeleteByPrimaryKey call the DAO without a transaction. All
 * exceptions reach the caller as LogonException with the original as inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;

namespace BusinessRules.His.ProvideService
{	
	/// <summary>
	/// PackageRequestRules 的摘要说明。
	/// </summary>
	public class PackageRequestRules
	{
		#region 构造函数
		public PackageRequestRules()
		{}
		#endregion
		
		#region 插入一条药品请领记录
		/// <summary>
		/// 在事务中插入一条药品请领记录
		/// </summary>
		/// <param name="entityData">DataSet类型药品请领数据</param>
		public void insertEntity(DataSet entityData)
		{
			// The connection is opened before SingleTransaction wraps it, so the serial number
			// lookup below runs inside the open transaction.
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction tranDB = new SingleTransaction(m_DataAccess);

			tranDB.Begin();
			try
			{
                // Taken once, before the loop, so every row in this insert gets an identical
                // REQUISITIONDATE.
                DateTime requisitionDate = DateTime.Now;
				PackageRequestDAO	packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // PadLeft(10,'0') turns a serial such as "57" into "0000000057". A value of ten or
                // more characters is left unchanged.
                string maxID = MaxSerialNo.GetMaxSerialNo(m_DataAccess, "PRS_PACKAGEREQUEST").PadLeft(10, '0');

                // Every row in Tables[0] gets the same REQUESTID, so a multi-row insert shares one
                // request number. The rows are changed in place, so the caller's DataSet keeps
                // these values even if the insert later rolls back.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr["REQUISITIONDATE"] = requisitionDate;
                    dr["REQUESTID"] = maxID;
                }
				
				// The rows carry the stamped date and ID when the DAO writes them, so stamping has
				// to come first.
				packageRequestDAO.insertEntity(entityData);

				tranDB.Commit();
			}
			catch(Exception objEx)
			{
				// Rollback comes before the rethrow so no part of the insert is committed.
				tranDB.Rollback();

				throw new LogonException(objEx.Message, objEx);
			}
			finally
			{
				m_DataAccess.Close();
			}            
		}
		#endregion

		#region 更新一条药品请领记录
		/// <summary>
		/// 在事务中更新一条药品请领记录
		/// </summary>
		/// <param name="entityData">DataSet类型药品请领数据</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction tranDB = new SingleTransaction(m_DataAccess);

			tranDB.Begin();

			try
			{
				// Unlike insertEntity, the rows are passed to the DAO as they are, with no date or
				// ID stamping.
				PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

				packageRequestDAO.updateEntity(entityData);

				tranDB.Commit();
			}
			catch(Exception objEx)
			{
				tranDB.Rollback();

				throw new LogonException(objEx.Message, objEx);
			}
			finally
			{
				m_DataAccess.Close();
			}                     
		}
		#endregion

		#region 删除一条药品请领记录
		/// <summary>
		/// 在事务中删除一条药品请领记录
		/// </summary>
		/// <param name="entityData">DataSet类型药品请领数据</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction tranDB = new SingleTransaction(m_DataAccess);

			tranDB.Begin();
			try
			{
				PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

				// Uses the same transactional sequence, so the DAO's deletions from entityData
				// commit or roll back together.
				packageRequestDAO.deleteEntity(entityData);

				tranDB.Commit();
			}
			catch(Exception objEx)
			{
				tranDB.Rollback();

				throw new LogonException(objEx.Message, objEx);
			}
			finally
			{
				m_DataAccess.Close();
			}            
		}
		#endregion

		#region 查询
		/// <summary>
		/// 根据记录ID查
		/// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // An argument with static type object binds to this overload, even when the value
                // it holds is an ArrayList.
                return packageRequestDAO.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception objEx) 
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

		/// <summary>
		/// 根据主健ID查 
		/// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // An ArrayList argument binds here because it is more specific than object. The
                // whole key list goes to the DAO.
                return packageRequestDAO.FindByPrimaryKey(KeyValue);
            }
            catch(Exception objEx) 
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		#endregion

        #region 查询操作
        /// <summary>
        /// 返回所有要请求结果数据集
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // The DataSet is obtained while the connection is open. The finally block closes
                // the connection after the return value is computed.
                return packageRequestDAO.FindAll();
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 删掉指定ID的药品请求计划
        /// </summary>
        /// <param name="strKeyValue">消息ID</param>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                // Runs without a SingleTransaction, so nothing here rolls back the DAO's work if
                // it fails partway.
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                packageRequestDAO.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 根据单号查询指定的单据
        /// <summary>
        /// 根据单号查询指定的单据
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="verified">是否审核完毕</param>
        /// <returns></returns>
        public DataSet FindInvoiceInfobyOfficeID(string officeID, bool verified)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // The verified flag goes to the DAO unchanged along with the office ID.
                return packageRequestDAO.FindInvoiceInfobyOfficeID(officeID, verified);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 通过request表的ID找关联的request条目
        /// <summary>
        /// 通过request表的ID找关联的request条目
        /// </summary>
        /// <param name="requestID">REQUEST表的ID</param>
        /// <returns>指定的Request条目</returns>
        public DataSet FindRequestByRequestID(string requestID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            try
            {
                PackageRequestDAO requestDAO = new PackageRequestDAO(m_DataAccess);

                // Same read pattern as the other lookups: open, query, wrap any failure in
                // LogonException, close.
                return requestDAO.FindRequestByRequestID(requestID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 通过ID找未停止的（String.Empty）request条目
        /// <summary>
        /// 通过ID找未停止的request条目
        /// </summary>
        /// <param name="requestID">REQUEST表的ID</param>
        /// <returns>指定的Request条目</returns>
        public DataSet FindRequestByRequestIDStopFlagFalse(string requestID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_DataAccess.Open();

            try
            {
                PackageRequestDAO requestDAO = new PackageRequestDAO(m_DataAccess);

                // The stop-flag condition is applied inside the DAO. This method only passes the
                // ID along.
                return requestDAO.FindRequestByRequestIDStopFlagFalse(requestID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion
        
        #region 根据库房ID查询数据
        /// <summary>
        /// FindRequestList
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="requestType">请求类型</param>
        /// <returns></returns>
        public DataSet FindRequestList(string storeroomId, int requestType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                PackageRequestDAO requestDAO = new PackageRequestDAO(m_DataAccess);

                // requestType is handed to the DAO as an int, unchecked here.
                return requestDAO.FindRequestList(storeroomId, requestType);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 药品请领信息的批准

        /// <summary>
        /// 在事务中更新数据和执行存储过程。
        /// </summary>
        /// <param name="entityData"></param>
        public void AuditingData(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // The connection is opened before the transaction begins, so the row stamping and the
            // DAO call share one transaction.
            SingleTransaction tranDB = new SingleTransaction(m_DataAccess);
            tranDB.Begin();
            try
            {
                // Taken once, so every audited row receives the same AUDITINGTIME.
                DateTime auditingTime = DateTime.Now;
                PackageRequestDAO requestDAO = new PackageRequestDAO(m_DataAccess);

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit bracket the change. The caller's DataSet keeps the new
                    // time even if the DAO call fails and the transaction rolls back.
                    dr.BeginEdit();
                    dr["AUDITINGTIME"] = auditingTime;
                    dr.EndEdit();
                }

                // Runs only after every row has been stamped, so the DAO sees AUDITINGTIME on all
                // rows.
                requestDAO.AuditingData(entityData);

                tranDB.Commit();
            }
            catch (Exception objEx)
            {
                tranDB.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 获取请求单的明细信息

        /// <summary>   
        /// 获取药品请求的详细信息（根据药品请求状态）
        /// </summary>
        /// <param name="requestID">药品请求ID</param>
        /// <param name="requestState">药品请求状态（0：已发药、1：未发药）</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(string requestID, int requestState)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // This overload passes the requestState filter to the DAO together with the
                // request ID.
                return packageRequestDAO.FindRequestInfo(requestID, requestState);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        } 
        #endregion

        #region 获取请求单的明细信息

        /// <summary>
        /// 获取药品请求的详细信息
        /// </summary>
        /// <param name="requestID">药品请求ID</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(string requestID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                PackageRequestDAO packageRequestDAO = new PackageRequestDAO(m_DataAccess);

                // The overload without a state passes only the request ID.
                return packageRequestDAO.FindRequestInfo(requestID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        } 
        #endregion
    }
}
