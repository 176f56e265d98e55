/*
 * Provides DataSet-based writes and lookups for checklist detail rows through ChecklistsDetailDAO.
 * Each method opens its own data access from DataAccessFactory and closes it in finally. The write
 * methods wrap the DAO work in a SingleTransaction, rolling back and rethrowing as LogonException
 * on failure. Inserting details can also update the state of a checklist through CheckListsDAO on
 * the same data access. Commit is called only after both steps succeed, and Rollback runs if
 * either one throws.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    public class ChecklistsDetailRules
    {
        public ChecklistsDetailRules()
        {

        }

        /// <summary>
        /// The detail rows are inserted first, and the checklist state is updated only after that
        /// insert returns.
        /// </summary>
        public void insertEntity(DataSet entityData, string checklistno)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                dao.insertEntity(entityData);
                // Only the exact empty string skips the state update. A null checklistno does not
                // equal "" and is passed on to updataState.
                if (checklistno != "")
                {
                    // The second DAO is built on the same data access as the first, inside the
                    // transaction begun above.
                    CheckListsDAO dao2 = new CheckListsDAO(data);
                    dao2.updataState(checklistno);
                }
                // Commit comes after both DAO calls, so an exception from updataState reaches the
                // catch and triggers Rollback for the whole operation.
                trans.Commit();

            }
            catch (Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Saves changes in the DataSet through the DAO within one transaction. No checklist state
        /// is touched here.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// Deletion goes through the detail DAO only and does not update any checklist's state.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }


        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// Overload that takes the key values as a list and forwards them unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's DataSet for the given checklist number. Reads run without a
        /// transaction.
        /// </summary>
        public DataSet GetAllByCheckListNo(string checklistno)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChecklistsDetailDAO dao = new ChecklistsDetailDAO(data);
                return dao.GetAllByCheckListNo(checklistno);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
