/*
 * Passes office infusion summary operations through to OfficeInfusionSumDAO, opening a dedicated
 * connection for each call and keeping no state between calls. Each method takes an IDataAccess
 * from DataAccessFactory, opens it, constructs the DAO on it and closes it in finally. Insert,
 * update and delete run inside a SingleTransaction on that connection: they commit on success and
 * roll back before rethrowing. The query methods open no transaction. Every exception from inside
 * the try is rethrown as LogonException, with the original exception as the inner exception.
 */
using System;
using System.Data;
using System.Collections;

using EntityDAO.His.Pharmacy;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Pharmacy
{
	/// <summary>
	/// OfficeInfusionSumRules 的摘要说明。
	/// </summary>			
	public class OfficeInfusionSumRules
	{		
		#region 构造子
		/// <summary>
		/// Nothing is set up here and there are no fields, so every method behaves the same on any
		/// instance.
		/// </summary>
		public OfficeInfusionSumRules()
		{
		}

		#endregion

		#region 增加表的记录行 
	
        /// <summary>
        /// Inserts entityData's rows through the DAO as one transaction: Commit runs after the DAO
        /// returns, and Rollback runs if it throws.
        /// </summary>
        public void insertEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction and the DAO share the one dataAccess, so the DAO's writes run under
            // this transaction.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {                
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                
                dao.insertEntity(entityData);
                
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback precedes the rethrow, so the transaction is ended before finally closes
                // the connection.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}
 
		#endregion 
	
		#region 更新表的记录行
		
        /// <summary>
        /// Follows the same begin, call, commit-or-rollback, close order as insertEntity, using the
        /// DAO's update.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                dao.updateEntity(entityData);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

		#endregion

		#region 根据主键删除表的记录行

        /// <summary>
        /// Applies the same transactional pattern around the DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);                
                dao.deleteEntity(entityData);
                
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}
		
		#endregion 
	
		#region 根据主键进行查询以获得单表的记录集 
	    
        /// <summary>
        /// Query only: the connection is opened and closed, but no transaction is begun.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{                        
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {	
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
		}

        /// <summary>
        /// In this ArrayList overload, the key list goes to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		#endregion

        #region 药剂科室日批药量统计业务方法

        /// <summary>
        /// 根据科室ID查询批药日期时间
        /// </summary>
        /// <param name="officeId">科室ID</param>
        public DataSet FindOfficeSumDateTime(string officeId)
        {
            // officeId is forwarded as a string, with no check here for null or empty values.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                return dao.FindOfficeSumDateTime(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID查询日批药汇总信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="endTime">结束时间</param>
        public DataSet FindOfficeSumInfo(string officeId, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                // endTime is passed through as a DateTime; the DAO decides how it bounds the
                // summary.
                return dao.FindOfficeSumInfo(officeId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID查询药品退药信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        public DataSet FindOfficeInfo(string officeId)
        {
            // This is the one-argument overload; the two-argument FindOfficeInfo below adds a
            // startTime filter and calls the DAO's matching overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                return dao.FindOfficeInfo(officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID查询药品退药信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">批药开始日期时间</param>
        public DataSet FindOfficeInfo(string officeId, DateTime startTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OfficeInfusionSumDAO dao = new OfficeInfusionSumDAO(dataAccess);
                // startTime passes through unchanged, and this class never compares it with any
                // end time.
                return dao.FindOfficeInfo(officeId, startTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
