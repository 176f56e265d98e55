/*
 * Forwards doctor-recipe calls to DoctorRecipeManageDAO. Each method gets a new data access from
 * DataAccessFactory, opens it, builds the DAO on it, forwards the call and closes the connection
 * in a finally block. insertEntity, updateEntity and deleteEntity also run inside a
 * SingleTransaction, which is committed on success and rolled back before the error is rethrown;
 * the other methods run without one. No state is kept between calls, so the methods can be called
 * in any order. The entity and primary-key methods raise errors as LogonException, while the user
 * queries, InsertOrUpdateData and FindDoctorInfoByUserID raise a plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 医生处方管理
    /// </summary>
    public class DoctorRecipeManageRules
    {
        /// <summary>
        /// Holds no fields; each method creates and closes its own connection, so one instance can
        /// serve any number of calls.
        /// </summary>
        public DoctorRecipeManageRules()
        {
        }

        ///<summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A fresh data access for this call; the finally block closes it whether the insert
            // commits or fails.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is bound to the same data access that the serial-number lookup and
            // the DAO use, so both run inside it.
            SingleTransaction _tran = new SingleTransaction(data);
            _tran.Begin();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                //增加流水号
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // EndEdit closes the edit before the DAO runs, so the new USERID is the row's
                    // current value when it is written.
                    dr.BeginEdit();
                    // Every row of the first table gets its own serial-number lookup, padded with
                    // zeros to ten characters: a result of "123" becomes "0000000123", and a
                    // result that already has ten or more characters is left as it is. Only
                    // Tables[0] is numbered. An empty table skips the loop but still reaches
                    // dao.insertEntity.
                    dr["USERID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "DOCTORRECIPEMANAGE").PadLeft(10,'0');
                    dr.EndEdit();
                }
                dao.insertEntity(entityData);

                _tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the wrapped rethrow, and the finally block then closes the
                // connection. A DataSet with no tables also ends up here, because Tables[0]
                // throws.
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        ///<summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction _tran = new SingleTransaction(data);
            _tran.Begin();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                // The DataSet goes to the DAO as given; unlike insertEntity, no key values are
                // assigned here.
                dao.updateEntity(entityData);
                _tran.Commit();
            }
            catch (Exception ex)
            {
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        ///<summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction _tran = new SingleTransaction(data);
            _tran.Begin();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                // Deletes through the DAO inside the transaction; compare DeleteByPrimaryKey,
                // which opens none.
                dao.deleteEntity(entityData);
                _tran.Commit();
            }
            catch (Exception ex)
            {
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                // The value is returned from inside try, and finally closes the connection before
                // the caller receives it; the DataSet is an in-memory copy, so it stays usable.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                // Same as the single-key overload, except that the whole ArrayList of key values
                // goes to the DAO.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// GenCodeTemplate1.vsz
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Deletes by key without a SingleTransaction, so nothing is explicitly committed or rolled
        /// back here; failures are still wrapped in LogonException.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //获得所有用户
        public DataSet FindUserAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                return dao.FindUserAll();
            }
            catch (Exception ex)
            {
                // Unlike the entity methods, this query and the ones below rethrow a plain
                // Exception that carries the original message and the inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //根据科室和角色名称获取用户信息
        public DataSet FindUserAllByWorkKind(string Officeid, string WorkKind)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                // The office id and work kind go to the DAO unchanged; no null or empty check
                // happens here.
                return dao.FindUserAllByWorkKind(Officeid, WorkKind);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //通过科室查询用户
        public DataSet FindUserByOffice(string office,string role,string userName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                return dao.FindUserByOffice(office, role, userName);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns whatever integer the DAO reports; no transaction is opened at this level.
        /// </summary>
        public int InsertOrUpdateData(DataSet dsdata)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                return dao.InsertOrUpdateData(dsdata);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Read-only lookup by user id, following the same open, forward and close pattern.
        /// </summary>
        public DataSet FindDoctorInfoByUserID(string userid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.DoctorRecipeManageDAO dao = new EntityDAO.His.Common.DoctorRecipeManageDAO(data);
                return dao.FindDoctorInfoByUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
