/*
 * Business rules for PadNodeContent rows carried in DataSets. Each method creates a data access
 * from DataAccessFactory, works through a PadNodeContentDAO and closes the connection in finally,
 * rethrowing errors as LogonException. Insert, update and delete run inside a SingleTransaction
 * that is rolled back on failure, while the find methods read without one. Before insertion, every
 * row's EPADNODEID is resolved: when a stored node matches on EPADNODENAME, EPADTYPE and INHOSID
 * its id is reused, and otherwise a new serial is drawn.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ErpPad;
using EntityDAO.His.Common;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    ///HIS系统,业务规则层
    ///表PadNodeContent的业务规则层基类
    /// </summary>
    public class PadNodeContentRules
    {
        /// <summary>
        /// Only the first table of entityData is read. If the DataSet has no table, the indexing
        /// throws and the transaction is rolled back.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                PadNodeContentDAO padDao = new PadNodeContentDAO(dataAccess);
                // First pass: only rows with no matching stored node get a new id. The id is the
                // serial left-padded with zeros to four characters, so "7" becomes "0007".
                foreach (System.Data.DataRow dr in entityData.Tables[0].Rows)
                {
                    DataSet ds = padDao.GetEpadNode(dr["EPADNODENAME"].ToString(), dr["EPADTYPE"].ToString(), dr["INHOSID"].ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {

                    }
                    else
                        dr["EPADNODEID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "E_PADNODECONTENT").PadLeft(4, '0');
                }
                // Marks every row Unchanged before the second pass, so only rows whose EPADNODEID
                // is reassigned below are Modified when the DataSet reaches the DAO.
                entityData.AcceptChanges();
                // Second pass: a row that matches a stored node takes the EPADNODEID from the
                // first matching result row. Rows that do not match keep the serial assigned in
                // the first pass.
                foreach (System.Data.DataRow dr in entityData.Tables[0].Rows)
                {
                    DataSet ds = padDao.GetEpadNode(dr["EPADNODENAME"].ToString(), dr["EPADTYPE"].ToString(), dr["INHOSID"].ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        dr["EPADNODEID"] = ds.Tables[0].Rows[0]["EPADNODEID"];
                    }
                }
                // The DAO insert runs in the same transaction, and the commit follows only if it
                // succeeds.
                padDao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 将一个包含(1)个表PadNodeContent中记录的DataSet更新至数据库中
        /// </summary>
        /// <param name="entityData">一个包含(1)个表PadNodeContent中记录的DataSet对象</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);

            tran.Begin();

            try
            {
                PadNodeContentDAO padNodeContentDAO = new PadNodeContentDAO(dataAccess);

                // The DataSet is passed to the DAO as given, with no id handling on update.
                padNodeContentDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 将表PadNodeContent的一条记录删除
        /// </summary>
        /// <param name="entityData">一个包含(1)个表PadNodeContent中记录的DataSet对象</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);

            tran.Begin();

            try
            {
                PadNodeContentDAO padNodeContentDAO = new PadNodeContentDAO(dataAccess);
                // Deletion is fully delegated to the DAO inside the transaction, with a rollback
                // if it throws.
                padNodeContentDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 由关键字检索表PadNodeContent的一条记录
        /// </summary>
        /// <param name="strKeyValue">本表的关键字只有(1)个字段（字段EPADNODEID数据类型CHAR）</param>
        /// <returns>查询获得的数据集</returns> 
        public DataSet FindByPrimaryKey(
            object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                PadNodeContentDAO padNodeContentDAO = new PadNodeContentDAO(dataAccess);

                // Single-value key lookup, with no transaction.
                return padNodeContentDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 由关键字检索表PadNodeContent的一条记录
        /// </summary>
        /// <param name="KeyValue">本表的关键字只有(1)个字段（字段EPADNODEID数据类型CHAR）</param>
        /// <returns> 所查询获得的数据集</returns>
        public DataSet FindByPrimaryKey(
            System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                PadNodeContentDAO padNodeContentDAO = new PadNodeContentDAO(dataAccess);

                // Same lookup as above, but with the key supplied as an ArrayList.
                return padNodeContentDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        public DataSet GetEpadNode(string inhosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                PadNodeContentDAO padNodeContentDAO = new PadNodeContentDAO(dataAccess);
                EPadTypeDAO epdao = new EPadTypeDAO(dataAccess);
                // Returns null when the pad type lookup by the fixed name gives null or no rows.
                // The same lookup is repeated up to three times in this method.
                if (epdao.GetPadTypeByName("入院记录") == null || epdao.GetPadTypeByName("入院记录").Tables[0].Rows.Count <= 0)
                {
                    return null;
                }

                // Uses the PADNAMEID of the first row the pad type lookup returns, together with
                // inhosID, to select the nodes.
                return padNodeContentDAO.GetEpadNode(epdao.GetPadTypeByName("入院记录").Tables[0].Rows[0]["PADNAMEID"].ToString(), inhosID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
