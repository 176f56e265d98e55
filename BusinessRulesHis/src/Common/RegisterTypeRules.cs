/*
 * Wraps RegisterTypeDAO for register-type records. Each public method creates its own IDataAccess
 * from DataAccessFactory.instance, opens it, builds a DAO on it and closes it in a finally block,
 * so no connection is kept between calls. Reads return the DAO's DataSet directly. Insert, update
 * and delete run inside a SingleTransaction that commits on success and rolls back on an exception
 * inside the try, which is then rethrown as LogonException with the original as the inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    public class RegisterTypeRules
    {
        public RegisterTypeRules()
        {
        }
        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="strValue">查询条件</param>
        /// <returns>DataSet</returns>
        public DataSet FindByCustom(object strValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // Open and the DAO construction happen before the try, so a failure in either escapes
            // without wrapping and skips the Close in the finally.
            RegisterTypeDAO register = new RegisterTypeDAO(dataAccess);
            try
            {
                // The DAO is called with the condition that the caller passed in strValue.
                return register.FindByCustom(strValue);
            }
            catch (Exception e)
            {
                // Only this method adds a fixed prefix ahead of the inner exception's message.
                throw new LogonException("初始化挂号类别失败，" + e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 插入信息
        /// </summary>
        /// <param name="EntityData"></param>
        public void InsertEntity(DataSet EntityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            // The transaction starts before any serial number is fetched, so the IDs drawn in the
            // loop and the insert are committed or rolled back together.
            trans.Begin();
            try
            {
                RegisterTypeDAO register = new RegisterTypeDAO(dataAccess);
                string newIDValue;
                foreach (DataRow dr in EntityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a new ID; modified or unchanged rows keep
                    // the REGISTERTYPEID they already hold.
                    if (dr.RowState == DataRowState.Added)
                    {
                         // A serial number is fetched for each added row, on the same dataAccess
                         // that the transaction was built on.
                         newIDValue = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_REGISTER_TYPE");
                        // PadLeft only widens: "7" becomes "0007", while "12345" stays five
                        // characters because it is never truncated.
                        newIDValue = newIDValue.PadLeft(4, '0');
                        dr["REGISTERTYPEID"] = newIDValue;
                    }
                }
                // IDs were assigned only in Tables[0], but the whole DataSet is passed to the DAO.
                register.insertEntity(EntityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                // The rollback covers failures in the ID loop, in the insert and in Commit itself,
                // before the exception is rethrown.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="EntityData"></param>
        public void UpdateEntity(DataSet EntityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                RegisterTypeDAO register = new RegisterTypeDAO(dataAccess);
                register.updateEntity(EntityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                RegisterTypeDAO register = new RegisterTypeDAO(dataAccess);
                register.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
         }
        /// <summary>
        /// 查询所有挂号类型表：T_RegisterType
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RegisterTypeDAO register = new RegisterTypeDAO(dataAccess);
                // The return value is computed before the finally runs, so the connection closes
                // only after the DAO has produced the DataSet.
                return register.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
