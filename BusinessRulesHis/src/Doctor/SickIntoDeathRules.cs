/*
 * Runs insert, update, delete and lookup calls for one DAO, each on its own data access object
 * that is opened here and closed in a finally block. Writes run in one transaction, committed on
 * success or rolled back on any exception, which is rethrown as a LogonException around the
 * original. Inserts first give every row a RECORDID from EMaxValueDAO.GetMaxNo.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;

using EntityDAO.His.Common;
using EntityDAO.His.Doctor;

namespace BusinessRules.His.Doctor
{
    public class SickIntoDeathRules
    {
        public SickIntoDeathRules()
        {
        }

        /// <summary>
        /// Needs a table 0 with a RECORDID column. With an empty table no numbers are fetched, but
        /// a connection and transaction are still opened and committed.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                row.BeginEdit();
                // Each row gets its own GetMaxNo result, padded with leading zeros to ten
                // characters: 123 becomes 0000000123. PadLeft never truncates, so a longer result
                // is kept whole. These calls run before the connection and transaction below
                // exist, so they are outside that transaction, and an exception here propagates
                // without the LogonException wrapping.
                row["RECORDID"] = EMaxValueDAO.GetMaxNo("R_SICKINTODEATH").PadLeft(10, '0');
                row.EndEdit();
            }
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                dao.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Passes the set to the DAO unchanged, inside one transaction; the DAO decides which rows
        /// are written.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                dao.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same pattern as update: one transaction around the DAO call, rollback and LogonException
        /// on any failure.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                dao.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Reads take no transaction; Close in finally runs after the DAO's result has been
        /// obtained.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        
        /// <summary>
        /// 查询病人在科的最后一次死亡记录
        /// </summary>
        /// <param name="InhosID"></param>
        /// <returns></returns>
        public DataSet FindSickInfo(string InhosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SickIntoDeathDAO dao = new SickIntoDeathDAO(dataAccess);
                // Same read pattern as FindByPrimaryKey, keyed only by the InhosID passed in.
                return dao.FindSickInfo(InhosID);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
       
    }
}
