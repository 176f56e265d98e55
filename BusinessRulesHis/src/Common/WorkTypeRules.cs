/*
 * Wraps data-access calls for work-type records so that each call opens its own database session.
 * Each method gets a fresh data access object from the factory, opens it, passes it to a new
 * WorkTypeDAO and closes it in finally, so no connection is kept between calls. Writes run inside
 * a SingleTransaction that commits only after the DAO call returns. On any exception the
 * transaction rolls back and the error is rethrown as LogonException carrying the original
 * message. insertEntity also assigns keys to newly added rows before saving.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so every method is self-contained and needs no setup call beforehand.
    /// </summary>
    public class WorkTypeRules
    {
        public WorkTypeRules()
        {
        }

        # region 系统自动生成的代码，请勿修改

        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                string ID;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a key. Modified, deleted and unchanged rows
                    // keep their TYPEID and still go to the DAO below.
                    if (row.RowState == DataRowState.Added)
                    {
                        // The serial number is fetched through the same da, so the lookup runs
                        // inside the open transaction. It is called once per added row so each row
                        // gets its own value.
                        ID = MaxSerialNo.GetMaxSerialNo(da, "T_WORKTYPE");
                        // Left-pads to four characters: "7" becomes "0007". A value that is
                        // already four or more characters long is left unchanged.
                        ID = ID.PadLeft(4, '0');
                        row["TYPEID"] = ID;
                    }
                }
                // The whole DataSet goes to the DAO's updateEntity, including rows the loop did
                // not touch. Commit follows only if this call returns without throwing.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                // Undoes the key lookups and writes made in this transaction, then rethrows the
                // error with the original exception as the inner exception.
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Runs after either commit or rollback, closing the connection whether or not an
                // exception escaped.
                da.Close();
            }
        }

        /// <summary>
        /// 修改一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                // Unlike insertEntity, no keys are assigned here, so Added rows reach the DAO with
                // whatever TYPEID the caller set.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                // The delete runs inside the transaction, so a failure rolls back everything this
                // call changed.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据表的主键检索数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回实体</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                // finally still closes da after the DAO has produced the returned DataSet.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// This overload takes the key values as an ArrayList and passes them unchanged to the
        /// DAO's matching overload. It opens, closes and wraps errors the same way as the
        /// single-key version.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                WorkTypeDAO dao = new WorkTypeDAO(da);
                // Reads use no transaction, but errors are wrapped in LogonException just as in
                // the write methods.
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion
    }
}
