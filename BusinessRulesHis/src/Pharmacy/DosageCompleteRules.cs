/*
 * Passes dispensing-completion operations through to DosageCompleteDAO, giving each call its own
 * connection and keeping no state between calls. Every method takes a fresh IDataAccess from
 * DataAccessFactory, opens it, builds a DosageCompleteDAO on that same connection, and closes it
 * in a finally block. Insert, update and delete also run the DAO call inside a SingleTransaction,
 * which is committed on success and rolled back on any exception. Every exception raised inside
 * the try is rethrown as LogonException, carrying the original message and the original exception
 * as its inner exception.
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
	/// DosageCompleteRules 的摘要说明。
	/// </summary>			
	public class DosageCompleteRules
	{		
		#region 构造子
		/// <summary>
		/// The class holds no fields, so instances are interchangeable and each call stands on its
		/// own.
		/// </summary>
		public DosageCompleteRules()
		{
		}

		#endregion

		#region 增加表的记录行 
	
        /// <summary>
        /// Saves the rows of entityData through the DAO inside one transaction; if the DAO throws,
        /// Rollback runs before the wrapped exception leaves this method.
        /// </summary>
        public void insertEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open and Begin run before the try, so an error while opening or starting the
            // transaction propagates as the original exception rather than as LogonException.
            dataAccess.Open();
            // The transaction is built on the same dataAccess that is handed to the DAO below, so
            // the DAO's statements run on this transaction's connection.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {                
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                
                dao.insertEntity(entityData);
                
                // Commit is reached only if the DAO call returned without throwing.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // The wrapper keeps ex as its inner exception, so a caller that needs the
                // underlying database error must read InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, after Commit or Rollback, and releases the
                // connection opened for this call.
                dataAccess.Close();
            }
		}
 
		#endregion 
	
		#region 更新表的记录行
		
        /// <summary>
        /// Follows the same open, begin, commit-or-rollback, close sequence as insertEntity,
        /// applied to the DAO's update of entityData.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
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
        /// Follows the same transactional sequence; DosageCompleteDAO decides from entityData which
        /// rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);                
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
        /// Read-only lookup: only the connection is opened and closed around the DAO query, and no
        /// transaction is started.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{                        
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                // Returning from inside the try still runs the finally block, so the connection is
                // closed after the DataSet has been produced.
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
        /// This overload takes an ArrayList of key values and forwards it unchanged to the matching
        /// DAO overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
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

        #region 自定义业务方法

        /// <summary>
        /// 根据药剂科室ID和药剂科药房查询病人药品信息
        /// </summary>
        /// <param name="pharmacyId">药剂科id</param>
        /// <param name="windowId">药剂科药房id</param>
        /// <param name="state">发药状态</param>
        public DataSet FindPatientInfoList(string pharmacyId, string windowId, int state, string dateTime)
        {
            // state is an int and dateTime a string; both go to the DAO as given, with no parsing
            // or validation here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                return dao.FindPatientInfoList(pharmacyId, windowId, state, dateTime);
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
        /// 根据发药细表ID查询病人的用药
        /// </summary>
        /// <param name="detailID">发药细表ID</param>
        public DataSet FindDosageInfo(string detailID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                return dao.FindDosageInfo(detailID);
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
        /// 根据发药细表ID查询病人基本信息
        /// </summary>
        /// <param name="detailID">发药细表ID</param>
        public DataSet FindPatientInfo(string detailID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                return dao.FindPatientInfo(detailID);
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
        /// 根据药剂科室ID和药剂科药房查询人数
        /// </summary>
        public int FindNoSendPharmacyCount(string pharmacyId, string PharmarywindowId)
        {
            // The DAO's int is returned directly; any DAO failure surfaces as a LogonException, so
            // no default count is returned on error.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                return dao.FindNoSendPharmacyCount(pharmacyId, PharmarywindowId);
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
        /// 根据药剂科室ID和药剂科药房以及状态查询药品信息
        /// </summary>
        public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                // This method and the four-argument FindPatientInfo below take the same filter
                // arguments and differ only in which DAO query they call.
                return dao.FindMedicineInfo(pharmacyId, windowId, state, detailaccountID);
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
        /// 根据药剂科室ID和药剂科药房以及状态查询病人基本信息信息
        /// </summary>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DosageCompleteDAO dao = new DosageCompleteDAO(dataAccess);
                // This is the four-argument overload; the one-argument FindPatientInfo above looks
                // up by detail ID instead.
                return dao.FindPatientInfo(pharmacyId, windowId, state, detailaccountID);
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
