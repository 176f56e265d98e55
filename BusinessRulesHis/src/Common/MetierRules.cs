/*
 * Writes changed METIERID-keyed rows to the database and reads them back. Each public method gets
 * its own connection from DataAccessFactory. The three write methods begin a SingleTransaction and
 * pass the whole DataSet to MetierDAO.updateEntity. They then commit, or roll back and rethrow as
 * LogonException. The readers skip the transaction. insertEntity first fills METIERID on added
 * rows, so the DAO receives rows whose keys are already set. Every path closes the connection in
 * finally, so no connection outlives the call that opened it.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 职业基础表的表示逻辑层
    /// </summary>
    public class MetierRules
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entityData">职业字典数据集</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Open and Begin run before the try, so a failure there is not wrapped in
            // LogonException and no Close is attempted. After the try is entered, any failure
            // rolls back and closes.
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                string newMetierID;
                // Only rows of Tables[0] in the Added state get a key. Modified, Deleted and
                // Unchanged rows in the same set still go to the DAO with the values they already
                // hold.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == System.Data.DataRowState.Added)
                    {
                        // GetMaxSerialNo is called once per added row, on the same connection as
                        // the later write. For example, a returned "7" becomes "0007", while a
                        // value of four or more characters is left as it is by PadLeft.
                        newMetierID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(CurAccess, "S_METIER");
                        newMetierID = newMetierID.PadLeft(4, '0');
                        dr["METIERID"] = newMetierID;
                    }
                }


                // Keys must be assigned before this call, because the DAO is handed the rows with
                // whatever METIERID they hold at this point.
                mierdao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                // The original exception becomes the inner exception and its message is reused, so
                // callers see a LogonException for every failure in this class.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">职业基础表数据集</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                mierdao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">职业基础表数据集</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            SingleTransaction trans = new SingleTransaction(CurAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                // The body is the same as updateEntity, down to the DAO call. Both methods
                // therefore act alike for the same DataSet, and what is removed depends only on
                // the rows the caller marked.
                mierdao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimerKey(object strKeyValue)
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();

            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                // The DataSet is taken before finally closes the connection, so the caller works
                // with it after the connection is already closed.
                return mierdao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }


        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindAll()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                return mierdao.FindAll();
            }
            catch (Exception e)
            {
                // Reads have no transaction, so a failure here is only wrapped in LogonException,
                // with nothing to roll back.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }


        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            IDataAccess CurAccess = DataAccessFactory.instance.CreateDataAccess();
            CurAccess.Open();
            try
            {
                EntityDAO.His.Common.MetierDAO mierdao = new EntityDAO.His.Common.MetierDAO(CurAccess);
                // Same open, query and close steps as FindAll; only the DAO query differs.
                return mierdao.FindAllNameByDistinct();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                CurAccess.Close();
            }

        }

        public MetierRules()
        {
        }
    }
}
