/*
 * Business rules for InfectionsILL records held in DataSets. Every method opens a connection from
 * DataAccessFactory, works through an InfectionsILLDAO and closes the connection in finally,
 * rethrowing any error as LogonException. insertEntity, updateEntity and deleteEntity run inside a
 * SingleTransaction that commits on success and rolls back on failure. The lookups and
 * DeleteByPrimaryKey run without a transaction. Before insertion, each row in the first table is
 * given a fresh ILLCODE, so any code the caller supplied is overwritten.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Infection;


namespace BusinessRules.His.Infection
{
    /// <summary>
    ///HIS系统,业务规则层</br>
    ///表InfectionsILL的业务规则层基类</br>
    ///这是一个警告,表明当生成本类对象时除了对现有的主键接口升级外，不应对本类作任何修改！
    /// </summary>
    public class InfectionsILLRules
    {
        /// <summary>
        /// 向表InfectionsILL插入一条记录
        /// </summary>
        /// <param name="entityData">一个包含(1)个表InfectionsILL中记录的DataSet对象</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);

            tran.Begin();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);
                // Each row gets its own serial from GetMaxSerialNo with the "IF_INFECTIOUSILL"
                // key. The call is given the same data access that holds the open transaction.
                foreach (System.Data.DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // PadLeft(10, '0') makes a serial such as "42" into "0000000042" and leaves
                    // longer serials unchanged. BeginEdit and EndEdit bracket the assignment so
                    // that it is committed to the row as one edit.
                    dr["ILLCODE"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "IF_INFECTIOUSILL").PadLeft(10, '0');
                    dr.EndEdit();
                }
                // The DAO receives the rows with their new codes already set.
                mInfectionsILLDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                // A rollback does not undo the ILLCODE values already written into the caller's
                // DataSet rows.
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 将一个包含(1)个表InfectionsILL中记录的DataSet更新至数据库中
        /// </summary>
        /// <param name="entityData">一个包含(1)个表InfectionsILL中记录的DataSet对象</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);

            tran.Begin();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // The DataSet is passed to the DAO unchanged, with no key handling, inside the
                // transaction.
                mInfectionsILLDAO.updateEntity(entityData);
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
        /// 将表InfectionsILL的一条记录删除
        /// </summary>
        /// <param name="entityData">一个包含(1)个表InfectionsILL中记录的DataSet对象</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);

            tran.Begin();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);
                // Deletion is delegated to the DAO inside the transaction and is undone by the
                // rollback if the DAO throws.
                mInfectionsILLDAO.deleteEntity(entityData);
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
        /// 由关键字检索表InfectionsILL的一条记录
        /// </summary>
        /// <param name="strKeyValue">本表的关键字只有(1)个字段（字段ILLCODE数据类型CHAR）</param>
        /// <returns>查询获得的数据集</returns> 
        public DataSet FindByPrimaryKey(
            object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // Key lookup with no transaction. The DAO's DataSet is returned as it is.
                return mInfectionsILLDAO.FindByPrimaryKey(strKeyValue);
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
        /// 由关键字检索表InfectionsILL的一条记录
        /// </summary>
        /// <param name="KeyValue">本表的关键字只有(1)个字段（字段ILLCODE数据类型CHAR）</param>
        /// <returns> 所查询获得的数据集</returns>
        public DataSet FindByPrimaryKey(
            System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // Same lookup, with the key supplied as an ArrayList.
                return mInfectionsILLDAO.FindByPrimaryKey(KeyValue);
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
        /// 检索表InfectionsILL的所有记录
        /// </summary>
        /// <returns>查询获得的数据集中包含表InfectionsILL的所有记录的集合</returns> 
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {

                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // Returns the DAO's full result without filtering it.
                return mInfectionsILLDAO.FindAll();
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
        /// 由关键字删除表InfectionsILL的一条记录
        /// </summary>
        /// <param name="strKeyValue">本表的关键字只有(1)个字段（字段ILLCODE数据类型CHAR）</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);
                // Unlike deleteEntity, this delete runs without a SingleTransaction. An error is
                // still rethrown as LogonException, and the connection is still closed.
                mInfectionsILLDAO.DeleteByPrimaryKey(strKeyValue);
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
        /// 按传染病类型检索表InfectionsILL的一条记录
        /// </summary>
        /// <returns> 所查询获得的数据集</returns>
        public DataSet FindByILLType()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // Takes no type argument, so the DAO alone decides which type it filters on.
                return mInfectionsILLDAO.FindByILLType();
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
        /// 按上报记录号检索表InfectionsILL的一条记录
        /// </summary>
        /// <returns> 所查询获得的数据集</returns>
        public DataSet FindByReportID(int rid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                InfectionsILLDAO mInfectionsILLDAO = new InfectionsILLDAO(dataAccess);

                // rid is passed to the DAO as an int, and the DAO's DataSet is returned unchanged.
                return mInfectionsILLDAO.FindByReportID(rid);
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
