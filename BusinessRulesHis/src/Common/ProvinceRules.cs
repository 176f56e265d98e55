/*
 * Manages province records through ProvinceDAO, opening a new connection for each call and closing
 * it in a finally block. The three write methods run inside a SingleTransaction and, on any
 * failure, roll back and rethrow as LogonException; the finders run without a transaction.
 * insertEntity first gives each newly added row of the first table a PROVINCEID from MaxSerialNo,
 * zero-padded to four characters. It then passes the whole DataSet, including rows not in the
 * Added state, to the DAO's updateEntity.
 */
using System;
using System.Data;

using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Common
{
    public class ProvinceRules
    {
        public ProvinceRules()
        {
        }

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                // Only rows of Tables[0] are scanned; with no rows, no keys are generated and the
                // DAO is still called.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    string maxSerialNo;
                    // Rows in any other state keep their existing PROVINCEID.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial is fetched over the transaction's own connection, once per
                        // Added row; e.g. a returned "7" becomes "0007", while a value already
                        // four or more characters long is left as is by PadLeft.
                        maxSerialNo = MaxSerialNo.GetMaxSerialNo(data, "T_PROVINCE");
                        maxSerialNo = maxSerialNo.PadLeft(4, '0');
                        dr["PROVINCEID"] = maxSerialNo;
                    }
                }
                // The DataSet, now carrying the generated keys in its added rows, goes to the
                // DAO's updateEntity; Commit follows only if that call succeeds.
                t_ProvinceDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                t_ProvinceDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                t_ProvinceDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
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
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                return t_ProvinceDAO.FindByPrimaryKey(strKeyValue);                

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
        /// Overload taking an ArrayList of key values, forwarded whole to the DAO's matching
        /// overload; an argument of any other static type binds to the object overload above.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                return t_ProvinceDAO.FindByPrimaryKey(KeyValue);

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
        /// Forwards its single object argument to the DAO's FindByCustom; what it matches on is
        /// decided there.
        /// </summary>
        public DataSet FindByCustom(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                return t_ProvinceDAO.FindByCustom(strKeyValue);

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


        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ProvinceDAO t_ProvinceDAO = new ProvinceDAO(data);
                return t_ProvinceDAO.FindAll();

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

    }
}
