/*
 * Every public method gets its own IDataAccess from the factory, opens it, builds a
 * MaterialMaxIdDAO over it and closes it in finally, so no connection or DAO is shared between
 * calls. Insert, update and delete also run in a SingleTransaction that commits after the DAO call
 * and rolls back on any exception; the finders run without one. Every failure is rethrown as a
 * LogonException carrying the original message, with the caught exception as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.Storeroom;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
    public class MaterialMaxIdRules
    {
        #region MaterialMaxIdRules
        public MaterialMaxIdRules()
        { }
        #endregion

        #region insertData

        public void insertEntity(DataSet entityData)
        {
            // The transaction and the DAO are both built on this one access object, so the DAO's
            // writes fall inside the transaction that Commit or Rollback ends.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                materialMaxId.insertEntity(entityData);

                // Commit is reached only if the DAO call returns; if it throws, control jumps to
                // the catch and the insert is rolled back.
                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                // Close runs on success and on failure, after Commit or Rollback, so the
                // connection is released at the end of every call.
                da.Close();
            }
        }


        #endregion

        #region updateData

        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                materialMaxId.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region deleteData

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                materialMaxId.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// This lookup is read-only, so no transaction is opened; the DAO's DataSet is passed back
        /// as is.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                return materialMaxId.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                return materialMaxId.FindByPrimaryKey(KeyValue);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindMaxId
        /// <summary>
        /// The DAO's string is returned unchanged for the given material number; no padding or
        /// prefix is added here, unlike the CG and OCG numbers built in StockPlanRules.
        /// </summary>
        public string FindMaxId(string materialNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MaterialMaxIdDAO materialMaxId = new MaterialMaxIdDAO(da);
                return materialMaxId.FindMaxId(materialNo);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion
    }

}
