/*
 * Business layer for medical-record-type rows over MedRecTypeDAO, with MaxSerialNo supplying
 * MEDRECID values for new rows under the name C_MEDRECTYPE. Each call creates, opens and in
 * finally closes its own data access, and the instance keeps no state. insertEntity, updateEntity
 * and deleteEntity run in a SingleTransaction, committing after the DAO call returns and rolling
 * back on any exception. The lookups, including those by in-hospital ID and stay count, run
 * without one. All caught exceptions are rethrown as LogonException with the original attached.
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
    /// cer C_病历类型表
    /// </summary>
    public class MedRecTypeRules
    {
        /// <summary>
        /// 病历类型表.
        /// </summary>
        public MedRecTypeRules()
        { }

        /// <summary>
        /// 用于新增记录至C_病历类型表 的方法.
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
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                //给主键赋值
                string maxSerial;
                // Only Tables[0] is walked; with no tables the indexer throws inside the try, so
                // the transaction rolls back and a LogonException follows.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only newly added rows get a MEDRECID; modified, unchanged and deleted rows
                    // keep the value they carry.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Each added row triggers its own call on the transaction's data access,
                        // so the serial lookups take part in the same transaction as the write.
                        maxSerial = MaxSerialNo.GetMaxSerialNo(dataAccess, "C_MEDRECTYPE");
                        // Pads to four characters with zeros without cutting longer values: "42"
                        // becomes "0042", and "10000" stays "10000".
                        maxSerial = maxSerial.PadLeft(4, '0');
                        // Assigning the key keeps the row in the Added state, so it is still
                        // written as a new row.
                        dr["MEDRECID"] = maxSerial;
                    }
                }
                // After numbering, the whole DataSet goes to the DAO's updateEntity, the same call
                // the public updateEntity makes; the two public methods differ only in the key
                // assignment above.
                medRecTypeDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Closing comes after Commit or Rollback, so the transaction is finished before
                // its data access is released.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于更新C_病历类型表特定的记录的方法.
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
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // No keys are generated here, so an added row passed to this method reaches the
                // DAO with whatever MEDRECID the caller gave it.
                medRecTypeDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                // The original exception is kept as InnerException, so its stack trace is not
                // lost.
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于删除C_病历类型表特定的记录的方法.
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
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // The DataSet is passed unchanged; row selection for deletion happens in the DAO.
                medRecTypeDAO.deleteEntity(entityData);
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
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // Called with one key object; an argument whose static type is ArrayList binds to
                // the overload below.
                return medRecTypeDAO.FindByPrimaryKey(strKeyValue);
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
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // Forwards the list as is; the result DataSet is built before finally closes the
                // connection.
                return medRecTypeDAO.FindByPrimaryKey(KeyValue);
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
        /// 查找C_病历类型表所有记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAll()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                return medRecTypeDAO.FindAll();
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
        /// 根据用户类型查找C_病历类型表记录的方法.
        /// </summary>
        /// <param name="usertype">用户类型</param>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAllbyType(string usertype)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // The user type string is forwarded unchanged; no trimming or validation happens
                // here.
                return medRecTypeDAO.FindAllbyType(usertype);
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
        /// 根据病人ID和第几次住院查询病人病历夹里病历内容
        /// </summary>
        /// <param name="inHosID">住院ID</param>
        /// <param name="inHosTimes">第几次住院</param>
        /// <returns>返回病人病历夹里病历内容</returns>
        public DataSet FindWritedPadAndFixedPadByInHosID(string inHosID, int inHosTimes)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // Both the in-hospital ID and the stay count go to the DAO as given; a count of
                // zero or less is not checked here.
                return medRecTypeDAO.FindWritedPadAndFixedPadByInHosID(inHosID, inHosTimes);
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
        /// 根据是否固定夹取病历类型
        /// </summary>
        /// <param name="isFixed">是否固定夹</param>
        /// <returns>病历类型数据集</returns>
        public DataSet FindMedRecTypeByIsFixed(int isFixed)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // isFixed is passed as an int with no range check, so any value reaches the DAO.
                return medRecTypeDAO.FindMedRecTypeByIsFixed(isFixed);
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
        /// 根据住院ID和住院次数查询该病人已写的病历信息
        /// </summary>
        /// <param name="inHosID">住院ID</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <returns>返回数据集</returns>
        public DataSet FindWritedPadByInHosID(string inHosID, int inHosTimes)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedRecTypeDAO medRecTypeDAO = new MedRecTypeDAO(dataAccess);
                // Takes the same two arguments as FindWritedPadAndFixedPadByInHosID but calls a
                // different DAO query.
                return medRecTypeDAO.FindWritedPadByInHosID(inHosID, inHosTimes);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Runs after the DAO returns or throws, so the connection is closed whether the
                // lookup succeeds or fails.
                dataAccess.Close();
            }

        }
    } 
}
