/*
 * Business layer over ProvideServicePackedDetailDAO for packed-package detail data. Each method
 * creates its own IDataAccess connection, passes it to a new DAO, and closes it in a finally
 * block. insertEntity runs the DAO insert inside a SingleTransaction, committing on success and
 * rolling back before rethrowing. The read methods run without a transaction and turn any failure
 * inside the try block into a LogonException carrying the original as InnerException.
 */
#region

using System;
using System.Data;
using EntityDAO.His.ProvideService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

#endregion

namespace BusinessRules.His.ProvideService
{
    public class ProvideServicePackedDetailRules
    {
        public void insertEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            // Open and Begin sit outside the try block, so an exception from either is not wrapped
            // and skips the finally block's Close.
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                da.insertEntity(entityData);
                // Commit follows the DAO insert directly; if either throws, the catch rolls back
                // before wrapping.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                // The DataSet is returned before Close runs in finally and remains readable after
                // the connection is closed.
                return da.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public DataSet FindAllInfo()
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                // This parameterless call opens its own connection; insertDesinfectionData in
                // DesinfectionManageRules instead calls the DAO's per-package FindAllInfo on its
                // own transactional connection.
                return da.FindAllInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public DataSet FindMaterialInfo()
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                // No arguments are passed and nothing is added to the DAO's result at this layer.
                return da.FindMaterialInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        public DataSet QueryMaterialInfo()
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                // Calls a different DAO method from FindMaterialInfo, also without arguments; the
                // result passes through unchanged.
                return da.QueryMaterialInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }
        public int GetPackedDetailID(int PackageID)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            try
            {
                ProvideServicePackedDetailDAO da = new ProvideServicePackedDetailDAO(db);
                // The int comes straight from the DAO; a failure never yields a fallback value but
                // surfaces as a LogonException.
                return da.GetPackedDetailID(PackageID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }
    }
}
