/*
 * Runs each operation on the records handled by TempDocAdviceConPrtDAO on its own connection.
 * Every method gets a connection from the data-access factory, opens it, hands it to a new DAO and
 * closes it in a finally block. The four write methods (insertEntity, updateEntity, deleteEntity
 * and deletemost) also begin a SingleTransaction on that connection. They commit after the DAO
 * call and roll back if it throws. Every failure, whether from a read or a write, is rethrown as a
 * LogonException carrying the original message and exception. No state survives between calls, so
 * the methods can be called in any order.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Collections;
namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; each method builds its
    /// connection, transaction and DAO locally.
    /// </summary>
    public class TempDocAdviceConPrtRule
    {
        /// <summary>
        /// 通过临时医嘱数据表插入实体
        /// </summary>
        /// <param name="table">实体数据表</param>
        public void insertEntity(DataTable table)
        {
            // Each call gets its own connection, which stays open for the whole method and is
            // closed in the finally block whether the insert succeeds or fails.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is bound to the same connection the DAO receives below, so
            // everything the DAO writes for the table is committed or rolled back as one unit.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
                dao.insertEntity(table);

                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so no partial write survives; ex is kept as
                // the inner exception, so its stack trace stays reachable through the
                // LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after Commit or after Rollback and the throw, so the connection is
                // released on both paths.
                data.Close();
            }
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The id and the mark are passed unchanged to the DAO inside one transaction; which rows
        /// are removed is decided there.
        /// </summary>
        public void deletemost(string inhosid, int currentInHosMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
                dao.deletemost(inhosid, currentInHosMark);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 标准操作
        /// <summary>
        /// Opens no transaction; the DAO's DataSet is returned as is, and the finally block closes
        /// the connection after the return value has been produced.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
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
        /// Same as the overload above, but the key values are handed to the DAO as an ArrayList.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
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
        /// Here the mark is a string, while deletemost takes it as an int; in both cases it is
        /// passed through unchanged.
        /// </summary>
        public DataSet FindAll(string inhosid, string CURRENTINHOSMARK)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
                return dao.FindAll(inhosid, CURRENTINHOSMARK);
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
        /// Unlike the four write methods above, no SingleTransaction is begun here, so there is no
        /// commit or rollback step; an exception is only wrapped and rethrown.
        /// </summary>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Doctor.TempDocAdviceConPrtDAO dao = new EntityDAO.His.Doctor.TempDocAdviceConPrtDAO(data);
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

        #endregion
    }
}
