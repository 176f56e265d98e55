/*
 * Wraps the MedordRationalAuditDataDAO calls for the MedordRationalAuditData table, one fresh
 * IDataAccess per call. The three write methods open a connection, begin a SingleTransaction, call
 * the DAO, and commit, or roll back and rethrow as LogonException. The five lookups forward their
 * arguments to the matching DAO finder and return its DataSet. The class has no fields, so calls
 * share no state and need no order.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Pharmacy;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// Business rules for pharmacist audits of doctors' orders; each method owns its connection and
    /// closes it in finally.
    /// </summary>
    public class MedordRationalAuditDataRules
    {
        /// <summary>
        /// The constructor does nothing; each method gets its connection from
        /// DataAccessFactory.instance itself.
        /// </summary>
        public MedordRationalAuditDataRules()
        {

        }

        /// <summary>
        /// Stamps every row with one shared audit time so a batch carries a single timestamp.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin run before the try block, so an error they raise reaches the caller
            // as it is, not wrapped in LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);
                // DateTime.Now is read once, before the loop, so all rows get the same local time.
                // For example, three rows all get one value even if the loop runs past a clock
                // tick.
                DateTime CurDate = DateTime.Now;
                // Only Tables[0] is stamped; rows in any other table of the DataSet are passed on
                // unchanged. If that table has no AUDITTIME column, the indexer throws and the
                // catch rolls back.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["AUDITTIME"] = CurDate;
                    dr.EndEdit();
                }
                // AcceptChanges makes the rows Unchanged; the DAO insert must therefore not rely
                // on the Added row state.
                entityData.AcceptChanges();

                // The DAO gets the connection that tx wraps, so its insert falls inside this
                // transaction.
                medordRationalAuditDataDao.insertEntity(entityData);

                // Commit runs only after the DAO returns, so a failure partway through the rows
                // leaves none of them stored.
                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                // The new exception keeps the original message and holds the original as its inner
                // exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally runs after Commit, or after Rollback and the rethrow, so the
                // connection is closed either way.
                data.Close();
            }
        }

        /// <summary>
        /// Same transaction and rethrow pattern as insertEntity, without touching AUDITTIME.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                // Here rows are neither stamped nor accepted, so the DAO gets the DataSet with the
                // row states the caller left on it.
                medordRationalAuditDataDao.updateEntity(entityData);

                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                // The DataSet goes to the DAO as is, inside the same commit-or-rollback pattern as
                // the insert and update.
                medordRationalAuditDataDao.deleteEntity(entityData);

                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Read only lookups below run without a transaction and wrap any error in LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                // The DataSet is returned after the finally closes the connection. A DataSet holds
                // its rows apart from the connection, so the caller can still read them.
                return medordRationalAuditDataDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// Overload resolution picks this method only when the argument's static type is ArrayList.
        /// An ArrayList typed as object goes to the object overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                return medordRationalAuditDataDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// All five filters are passed through unchanged; their empty or null handling is left to
        /// the DAO.
        /// </summary>
        public DataSet FindByAuditState(string inhosid, string medordType, string currencyMark,string parentNo, string AuditState)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                return medordRationalAuditDataDao.FindByAuditState(inhosid, medordType, currencyMark, parentNo, AuditState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 查询药剂科处方
        /// </summary>
        public DataSet FindAuditlMedord(int medordType, string officeID)
        {
            // medordType is an int here, whereas FindByAuditState takes it as a string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

               return medordRationalAuditDataDao.FindAuditlMedord(medordType, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        public DataSet FindAllAuditlByOfficeID(string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                MedordRationalAuditDataDAO medordRationalAuditDataDao = new MedordRationalAuditDataDAO(data);

                // This lookup filters on officeID alone.
                return medordRationalAuditDataDao.FindAllAuditlByOfficeID(officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
    }

}
