/*
 * Handles work-setting dictionary entries through T_WorkSetting_DicDAO, with each call opening its
 * own connection and closing it in a finally block. Writes, including raw SQL run through
 * ExecuteSql, go through a SingleTransaction begun inside the try, so an exception from Begin also
 * passes through the rollback-and-wrap path. Reads, including GetDataSetBySql, use no transaction.
 * insertEntity reduces the caller's DataSet to just the changed rows of its first table and
 * assigns a zero-padded WORKSETTINGID to each added row. It then hands that DataSet to the DAO's
 * insertEntity.
 */
using System;
using System.Data;

using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    public class T_WorkSetting_DicRules
    {
        public T_WorkSetting_DicRules()
        { 

        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                return t_WorkSetting_DicDAO.FindByPrimaryKey(strKeyValue);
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
        /// 删除操作
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            try
            {
                st.Begin();
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                t_WorkSetting_DicDAO.deleteEntity(entityData);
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
        /// 增加操作
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            try
            {
                st.Begin();
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                // GetChanges copies only the added, modified and deleted rows; it returns null
                // when Tables[0] has no pending changes, Tables.Add then throws, and the call ends
                // in rollback and a LogonException.
                DataTable change = entityData.Tables[0].GetChanges();
                // Clearing removes every table from the caller's DataSet, not only the first, so
                // after this call the caller's DataSet holds just the single table of changes.
                entityData.Tables.Clear();
                entityData.Tables.Add(change);                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    string maxSerialNo;
                    // Only Added rows get a key; modified and deleted rows in the change set go to
                    // the DAO untouched.
                    if (dr.RowState == DataRowState.Added)
                    { 
                         // Fetched once per Added row over the transaction's connection and
                         // left-padded with zeros to four characters, e.g. "12" becomes "0012".
                         maxSerialNo = MaxSerialNo.GetMaxSerialNo(data, "T_WORKSETTING_DIC");
                         maxSerialNo = maxSerialNo.PadLeft(4, '0');
                        // BeginEdit and EndEdit bracket the assignment, so the new key is the
                        // row's current value once EndEdit returns.
                        dr.BeginEdit();
                        dr["WORKSETTINGID"] = maxSerialNo;
                        dr.EndEdit();
                        
                    }
                }
                t_WorkSetting_DicDAO.insertEntity(entityData);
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
            try
            {
                st.Begin();
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                t_WorkSetting_DicDAO.updateEntity(entityData);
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

        public DataSet FindByAttributeName(string AttributeName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                return t_WorkSetting_DicDAO.FindByAttributeName(AttributeName);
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
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                return t_WorkSetting_DicDAO.FindAll();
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
        /// 根据sql语句执行返回dataset
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet GetDataSetBySql(string strSql)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                // The SQL text is run as given and without a transaction; callers supply the whole
                // statement.
                return t_WorkSetting_DicDAO.GetDataSetBySql(strSql);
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
        /// 执行sql语句返回int型数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int ExecuteSql(string strSql)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);

            try
            {
                st.Begin();
                T_WorkSetting_DicDAO t_WorkSetting_DicDAO = new T_WorkSetting_DicDAO(data);
                // The count is taken before Commit and returned only after Commit succeeds; a
                // failing Commit goes to the rollback and LogonException path instead of returning
                // the count.
                int result = t_WorkSetting_DicDAO.ExecuteSql(strSql);
                st.Commit();
                return result;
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
    }
}
