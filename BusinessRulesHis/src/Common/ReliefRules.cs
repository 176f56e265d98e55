/*
 * Wraps calls on ReliefDAO so that each call opens its own connection and closes it again in a
 * finally block. Insert, update and delete each begin a SingleTransaction, commit once the DAO
 * call returns and roll back on any exception. The lookups by key, by time span and for the latest
 * records run without a transaction. Inserts pass the DataSet to the DAO exactly as given, with no
 * ids filled in here. Exceptions inside the try blocks reach the caller as a LogonException with
 * the original message and inner exception.
 */
using System;
using System.Data;

using EntityData.His;
using EntityDAO.His;
using EntityDAO.His.Common;

using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Common
{
    public class ReliefRules
    {
        public ReliefRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity( DataSet entityData ) 
        {
            // Open and Begin run ahead of the try, so a failure here is not rolled back or
            // wrapped, and the Close in finally never runs.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                ReliefDAO dao = new ReliefDAO(dataAccess) ;
                // Any key values in the rows must already be set by the caller, since nothing in
                // this method assigns them before the DAO insert.
                dao.insertEntity(entityData);
                // Commit comes directly after the DAO call, so if the DAO throws, control lands in
                // the catch before anything is committed.
                trans.Commit();
            }
            catch ( Exception ex )
            {
                // Rollback is called before wrapping so that the writes of the failed call are
                // undone by the transaction before the finally closes the connection.
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity( DataSet entityData ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                ReliefDAO dao = new ReliefDAO( dataAccess );
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch ( Exception ex )
            {
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region deleteEntity
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity( DataSet entityData ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
                 
            try
            {
                ReliefDAO dao = new ReliefDAO(dataAccess);
                // The delete uses the same begin, commit and rollback pattern as the other writes,
                // so a failure partway through the DataSet leaves none of its deletions committed.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch ( Exception ex )
            {
                trans.Rollback();
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// 按主键查找记录
        /// </summary>
        public DataSet FindByPrimaryKey( object strKeyValue ) 
        {
            
            // This read path begins no transaction. The finally closes the connection once the DAO
            // result is in hand for return.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                ReliefDAO dao = new ReliefDAO( dataAccess );
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Overload for keys made of several values, passed as an ArrayList to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue ) 
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                ReliefDAO dao = new ReliefDAO( dataAccess );
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        /// <summary> 
        /// 根据时间段查找记录
        /// </summary>
        public DataSet GetReliefRecord( System.DateTime startTime, System.DateTime endTime ) 
        {
            
            // Both bounds go to the DAO as given. Nothing here checks that startTime comes before
            // endTime or moves either one to a day boundary.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                ReliefDAO dao = new ReliefDAO( dataAccess );
                return dao.GetReliefRecord(startTime, endTime);
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary> 
        /// 查找最近一天的记录
        /// </summary>
        public DataSet GetLastReliefRecord() 
        {
            
            // Takes no arguments, so which records count as the latest is decided entirely by the
            // DAO query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();           
            try
            {
                ReliefDAO dao = new ReliefDAO( dataAccess );
                return dao.GetLastReliefRecord();
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
} // End of namespace
