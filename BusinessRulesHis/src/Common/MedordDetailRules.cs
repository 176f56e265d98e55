/*
 * Runs MedordDetail operations through MedordDetailDAO: inserts, updates and deletes of DataSets,
 * lookups by single or composite key, all detail rows for one MEDORDID, all rows of the CD_ITEM
 * read, and an int count for one MEDORDID. Every method creates and opens its own IDataAccess,
 * builds a DAO on it and closes it in finally. The three write methods add a SingleTransaction
 * that commits after the DAO call or rolls back on failure; the five reads run without one. Every
 * exception leaves as LogonException wrapping the original, and no state is kept between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using BusinessRules.His;
using IBusinessRules.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// 实现MedordDetail表对象的所有DataBase访问操作
	/// </summary>
	public class MedordDetailRules 
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MedordDetailRules() { ;}
        /// <summary>
        /// Table MedordDetail 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "MedordDetail".</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own data-access object, so separate calls never share a
            // connection or transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            // The transaction is bound to the same object the DAO receives, so Commit or Rollback
            // settles the DAO's writes.
            SingleTransaction st=new SingleTransaction(da);
            st.Begin();
            try
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                dao.insertEntity(entityData);
                // Commit stays inside the try, so a failing commit still triggers the Rollback
                // below.
                st.Commit();
            } 
            catch(Exception ex) 
            {
                st.Rollback();
                // The original exception becomes the inner exception of a LogonException, and its
                // message is copied over.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                // The finally closes the connection on success and after the rethrow alike.
                da.Close();
            }
        }

        /// <summary>
        /// Table MedordDetail 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "MedordDetail".</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            SingleTransaction st=new SingleTransaction(da);
            st.Begin();
            try 
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // Follows the same sequence as insertEntity, with updateEntity as the DAO call.
                dao.updateEntity(entityData);
                st.Commit();
            } 
            catch(Exception ex) 
            {
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table MedordDetail 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "MedordDetail".</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            SingleTransaction st=new SingleTransaction(da);
            st.Begin();
            try 
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // Deletes use the same transactional wrapper, so a failed delete is rolled back
                // before the rethrow.
                dao.deleteEntity(entityData);
                st.Commit();
            } 
            catch(Exception ex) 
            {
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table MedordDetail 按主键主键查询对象的实现方法	 
        /// </summary>
        /// <param name="strKeyValue"> object of key value</param>
        /// <returns>An DataSet of "MedordDetail".</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            try 
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // Reads open no transaction. The DataSet is built before the finally closes the
                // connection and stays usable afterwards.
                return dao.FindByPrimaryKey(strKeyValue); 
            } 
            catch(Exception ex) 
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据复合键查询表MedordDetail记录方法
        /// </summary>
        /// <param name="KeyValue">An ArrayList include some "MedordDetail" values of key.</param>
        /// <returns>An DataSet of "MedordDetail".</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            try 
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // This file does not import System.Collections, so the parameter type is written
                // in full. An argument typed as ArrayList selects this overload over the object
                // one.
                return dao.FindByPrimaryKey(KeyValue); 
            } 
            catch(Exception ex) 
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                da.Close();
            }
        }




        /// <summary>
        /// Table MedordDetail 根据医嘱ID得到明细对象的实现方法	 
        /// </summary>
        /// <param name="MEDORDID">医嘱ID</param>
        /// <returns>An DataSet of "MedordDetail".</returns>
        public DataSet FindAllByMedordID(String MEDORDID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();	
            try 
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // MEDORDID reaches the DAO unchanged. A null or empty ID is not checked here.
                return dao.FindAllByMedordID(MEDORDID); 
            } 
            catch(Exception ex) 
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            } 
            finally 
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table CD_ITEM 查询所有对象的实现方法 
        /// </summary>
        /// <returns>An DataSet of "CD_ITEM".</returns>
        public DataSet FindAllCheckitem()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // This read takes no argument and goes through the same MedordDetailDAO as the
                // other methods.
                return dao.FindAllCheckitem();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// 得到一个医嘱的停止的药品数量
        /// </summary>
        /// <param name="MEDORDID">医嘱ID</param>
        /// <returns>停止的药品数量</returns>
        public int FindSummaryInfoStopNumByMedordID(String MEDORDID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MedordDetailDAO dao = new MedordDetailDAO(da);
                // The int comes straight from the DAO, with no default supplied here. A failing
                // query therefore surfaces as LogonException, not as zero.
                return dao.FindSummaryInfoStopNumByMedordID(MEDORDID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed after the count is taken or after the rethrow.
                da.Close();
            }
        }
    }
}
