/*
 * Business layer for execution-frequency rows over PerfromFreqDAO, with MaxSerialNo supplying
 * FREQID values for new rows under the name C_PERFORMFREQ. Every method opens a data access of its
 * own and closes it in finally, and the instance holds no fields. The three write methods wrap the
 * DAO call in a SingleTransaction, committing after it returns and rolling back on any exception.
 * The lookups by key, frequency value, custom condition, ID, name or not-stopped status run
 * without one. Caught exceptions are rethrown as LogonException with the original message and
 * inner exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// cer C_执行频次表
    /// </summary>
    public class PerfromFreqRules
    {
        /// <summary>
        /// 执行频次表.
        /// </summary>
        public PerfromFreqRules()
        { }

        /// <summary>
        /// 用于新增记录至C_执行频次表 的方法.
        /// </summary>
        /// <param name="entityData">记录的集合</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                // The DAO is tied to the data access that holds the transaction, so its write and
                // the serial lookups below share that transaction.
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);

                //添加之前先给频次ID赋值
                string maxSerial;
                // Scans only Tables[0]; a DataSet without tables fails here inside the try,
                // causing a rollback and a LogonException.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state receive a FREQID; edited and deleted rows keep
                    // theirs.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // One serial request per added row: three new rows mean three calls, each
                        // on the transaction's data access.
                        maxSerial = MaxSerialNo.GetMaxSerialNo(dataAccess, "C_PERFORMFREQ");
                        // Left-pads to four characters: "5" gives "0005", while a value already
                        // four or more characters long, such as "1234" or "10001", is unchanged.
                        maxSerial = maxSerial.PadLeft(4, '0');
                        // The row remains Added after this assignment, so the DAO still treats it
                        // as new.
                        dr["FREQID"] = maxSerial;
                    }
                }
                // The numbered DataSet goes to the DAO's updateEntity, the same call the public
                // updateEntity makes, so the two public methods differ only in the numbering step.
                perfromFreqDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Close runs once Commit or Rollback has finished, on both paths.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于更新C_执行频次表特定的记录的方法.
        /// </summary>
        /// <param name="entityData">被更新的记录的集合</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Rows are handed over as they are; added rows passed here get no generated
                // FREQID.
                perfromFreqDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于删除C_执行频次表特定的记录的方法.
        /// </summary>
        /// <param name="entityData">被删除的记录的集合</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Deletion is committed only if the DAO call returns; an exception skips Commit
                // and rolls the transaction back.
                perfromFreqDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 主键查找.
        /// </summary>
        /// <param name="strKeyValue">需要查找的关键字</param>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Single-key overload; a key passed as an ArrayList-typed argument resolves to the
                // next method instead.
                return perfromFreqDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于主键查找的方法.
        /// </summary>
        /// <param name="KeyValue">需要查找的关键字列表</param>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // The list reaches the DAO unchanged; its elements and order are the DAO's
                // concern.
                return perfromFreqDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找C_执行频次表所有记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAll()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Returns every row the DAO's FindAll yields, with no filtering here.
                return perfromFreqDAO.FindAll();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据PerformFreq值查找C_执行频次表的记录
        /// </summary>
        /// <param name="PerformFreq">PerformFreq值</param>
        /// <returns>PerformFreq值查到的记录数据</returns>
        public System.Data.DataSet FindByPerformFreq(string PerformFreq)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Looks up by the frequency value string rather than by FREQID, which FindByFreqID
                // covers.
                return perfromFreqDAO.FindByPerformFreq(PerformFreq);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 根据条件查找C_执行频次表的记录
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>该条件查询的记录数据</returns>
        public System.Data.DataSet FindByCustom(string condition)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // The condition text is forwarded verbatim; an empty or invalid condition is left
                // to the DAO, and any error it raises returns as a LogonException.
                return perfromFreqDAO.FindByCustom(condition);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据FreqID值查找C_执行频次表的记录
        /// </summary>
        /// <param name="FreqID">FreqID值</param>
        /// <returns>FreqID值查到的记录数据</returns>
        public System.Data.DataSet FindByFreqID(string FreqID)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // The ID string is forwarded unchanged, with no padding added.
                return perfromFreqDAO.FindByFreqID(FreqID);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 根据频次名称查找C_执行频次表的记录
        /// </summary>
        /// <param name="FreqID">频次名称</param>
        /// <returns>频次名称查到的记录数据</returns>
        public System.Data.DataSet FindByFreqName(string FreqID)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // The parameter named FreqID here carries the frequency name and is passed to the
                // DAO's name lookup, not to the ID lookup above.
                return perfromFreqDAO.FindByFreqName(FreqID);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找C_执行频次表所有未停用记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAllNotStop()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(dataAccess);
                // Which rows count as not stopped is decided in the DAO; this method adds only
                // connection handling and exception wrapping.
                return perfromFreqDAO.FindAllNotStop();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Closed after the DAO's DataSet is returned or its exception wrapped, so the data
                // access opened for this call is released either way.
                dataAccess.Close();
            }
        }
    }
}
