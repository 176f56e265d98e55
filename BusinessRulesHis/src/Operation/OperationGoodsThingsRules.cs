/*
 * Serves the operation goods-detail table in the same way: each public method opens its own
 * connection, builds an OperationGoodsThingsDAO on it, delegates one call and closes the
 * connection in finally. insertEntity is the one method that spans two DAOs. It writes goods rows
 * and then OperationManDAO rows through one IDataAccess inside a single SingleTransaction, so both
 * inserts commit together or the whole call rolls back. The other writing methods use one DAO
 * inside a transaction, and the reads use none. Errors reach callers as LogonException wrapping
 * the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Operation;

namespace BusinessRules.His.Operation
{
    /// <summary>
    /// 操作用品明细表,对应表名：t_his_operation_goods_things
    /// Generate by DataBaseUtil
    /// </summary>


    public class OperationGoodsThingsRules
    {
        /// <summary>
        /// Has nothing to set up; the class has no fields, so instances carry no state between
        /// calls.
        /// </summary>
        public OperationGoodsThingsRules()
		{
        }

        /// <summary>
        /// This will insert an entity into database.
        /// </summary>	
        public void insertEntity(DataSet entityData,DataSet menentityData)
		{
			// entityData goes to OperationGoodsThingsDAO and menentityData to OperationManDAO,
			// both on the connection opened here.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OperationGoodsThingsDAO entityDao;
                entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                // Goods rows are inserted first, so if this throws, the OperationManDAO insert
                // never runs.
                entityDao.insertEntity(entityData);
                // Built on the same m_DataAccess as the goods DAO, so its insert belongs to the
                // transaction begun above. A failure here also sends control to the rollback of
                // the goods rows just written.
                OperationManDAO op1 = new OperationManDAO(m_DataAccess);
                op1.insertEntity(menentityData);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                // Neither insert has been committed at this point, so the rollback covers
                // everything this call wrote.
                singleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This will update datas for an entity into database.
        /// </summary>	
        public void updateEntity(DataSet entityData)
		{
			// Updates touch only the goods table; unlike insertEntity, no OperationManDAO call is
			// made.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OperationGoodsThingsDAO entityDao;
                entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                entityDao.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// This will delete a record of an entity based on a primary key.
        /// </summary>	
        public void deleteEntity(DataSet entityData)
		{
			// Like updateEntity, this deletes only through OperationGoodsThingsDAO. Rows written
			// by OperationManDAO in insertEntity are not touched here.
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(m_DataAccess);
            singleTransaction.Begin();
            try
            {
                OperationGoodsThingsDAO entityDao;
                entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                entityDao.deleteEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception e)
            {
                singleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This method select a record of an entity based on a primary key.
        /// </summary>		
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OperationGoodsThingsDAO entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                return entityDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// The compiler chooses this overload over the object overload when the argument's static
        /// type is ArrayList.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OperationGoodsThingsDAO entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                return entityDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// This method selects all records an entity.
        /// </summary>		
        public System.Data.DataSet FindAll()
		{
			IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OperationGoodsThingsDAO entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                return entityDao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// Reads the goods rows for one operation number, which is passed to the DAO as given.
        /// </summary>
        public System.Data.DataSet FindByOperationNO(string OperationNO)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OperationGoodsThingsDAO entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                return entityDao.FindByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// Adds a type argument that goes straight to the DAO. A call with only the operation
        /// number selects the overload above instead.
        /// </summary>
        public System.Data.DataSet FindByOperationNO(string OperationNO, string type)
        {
            IDataAccess m_DataAccess;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                OperationGoodsThingsDAO entityDao = new OperationGoodsThingsDAO(m_DataAccess);
                return entityDao.FindByOperationNO(OperationNO, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

    }
}
