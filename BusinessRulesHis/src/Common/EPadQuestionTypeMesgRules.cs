///**********************************************
///* 业务场景名：APAD
///* 功能说明：APAD应用条目编辑
///**********************************************

using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Provides save, delete and lookup operations for question message records, each done through
    /// an EPadQuestionTypeMesgDAO built on a new connection from DataAccessFactory, so calls share
    /// no connection or state. Writes run inside a SingleTransaction that commits on success and
    /// rolls back on any exception, while reads use no transaction. Every method closes its
    /// connection in a finally block and rethrows failures as LogonException with the original as
    /// inner exception. insertEntity first stamps new rows with a generated key, then saves through
    /// the same DAO update path that updateEntity uses.
    /// </summary>
    public class EPadQuestionTypeMesgRules
    {
        public EPadQuestionTypeMesgRules()
        {

        }

        /// <summary>
        /// Only rows of the first table still in the Added state get a key. Modified or deleted
        /// rows in the same DataSet reach the DAO unchanged, and an empty table goes straight to
        /// the save.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
             foreach (DataRow dr in entityData.Tables[0].Rows)
             {
                 if (dr.RowState == DataRowState.Added)
                 {
                     dr.BeginEdit();
                     // The generated number is left-padded with zeros to five characters, so "42"
                     // becomes "00042". A value already five or more characters long is kept as it
                     // is. Keys are assigned before the connection opens, outside the transaction
                     // below.
                     dr["QUESTIONMSGID"] =  EMaxValueDAO.GetMaxNo("E_PADQUESTION_MESG").PadLeft(5, '0');            
                     dr.EndEdit();

                 }

             }

            
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // The transaction is begun before the DAO is created, so the whole DataSet save is
            // committed or rolled back as one unit.
            trans.Begin();
           
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                // Wrapping happens after the rollback call, so callers only ever see a
                // LogonException. The original exception stays reachable through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }



        /// <summary>
        /// Saves through the same DAO method as insertEntity but assigns no keys, so added rows
        /// keep whatever QUESTIONMSGID they already hold.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
                // Deletion goes through the DAO's own deleteEntity rather than updateEntity,
                // inside the same commit-or-rollback pattern.
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Lookups open no transaction. The DataSet is obtained from the DAO before the finally
        /// block closes the connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
               
                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// The overload is chosen by static type, so an ArrayList held in a variable typed object
        /// reaches the single-key overload above instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
               
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// The pinyin argument goes to the DAO without any null or empty check here.
        /// </summary>
        public DataSet FindTemplateData(string pinyin)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
             
                return dao.FindTemplateData(pinyin);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
                return dao.FindAll();
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// As with the other reads, a DAO failure surfaces as LogonException rather than its
        /// original exception type.
        /// </summary>
        public DataSet FindAllBYQuestionType(string QuestionType)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                EPadQuestionTypeMesgDAO dao = new EPadQuestionTypeMesgDAO(entityConn);
                return dao.FindAllBYQuestionType(QuestionType);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }




    }
}
