/*
 * Each public method opens its own connection from DataAccessFactory, runs one or two
 * NH_ZLANDYP_INFODAO calls and closes the connection in a finally block. The write methods
 * updateEntity, deleteEntity, updateNHEntity and insertEntity run inside a SingleTransaction. That
 * transaction commits only after every DAO call in the method returns and rolls back on an
 * exception from the try block. The lookups and DeleteByPrimaryKey use no transaction.
 * updateEntity is the only method with logic of its own: it splits incoming rows into a drug
 * relation set and a ZL relation set, then saves both. Exceptions raised inside the try blocks are
 * rethrown as LogonException, with the original exception kept as the inner exception.
 */
using System;
using SystemFramework.NewCommon;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// The class holds no fields, and each call builds its own connection and DAO, so nothing
    /// carries over from one call to the next.
    /// </summary>
    public class NH_ZLANDYP_INFORules
    {
        #region Constructors

        public NH_ZLANDYP_INFORules()
        {
        }

        #endregion


        /// <summary>
        /// Copies each row of the first table of entityData into the drug set or the ZL set, then
        /// saves both through the DAO in one transaction. If the second save fails, the first is
        /// undone too.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //connection with database
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open and Begin run before the try, so a failure in either one propagates as it is,
            // is not wrapped in LogonException and does not reach the Rollback call.
            data.Open();

            //begin transaction processing
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                MIItemRelationYPData ypmi=new MIItemRelationYPData();
                MIItemRelationZLData zlmi = new MIItemRelationZLData();
                // entityData must hold at least one table. A null data set or a missing table
                // throws inside the try, which leads to a rollback and a LogonException.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // A DBNull MEDTYPE becomes an empty string through ToString, so such rows go
                    // to the ZL branch. Only the exact text 药品 selects the drug branch.
                    if (row["MEDTYPE"].ToString() == "药品")
                    {
                        // NewRow gives a detached row with the target table's schema, and that
                        // schema must contain every column assigned below or the assignment
                        // throws.
                        DataRow ypRow = ypmi.Tables[0].NewRow();
                        ypRow["ITEMIDHIS"] = row["ITEMIDHIS"];
                        ypRow["MEDICARETYPE"] = row["MEDICARETYPE"];
                        ypRow["ITEMIDMED"] = row["ITEMIDMED"];
                        ypRow["IMPORTDT"] = row["IMPORTDT"];
                        ypRow["TRANDT"] = row["TRANDT"];

                        ypRow["PRE1"] = row["PRE1"];                            //医保国标码
                        // The source columns XMLB and XMMC land in PRE2 and PRE3 under new names,
                        // while PRE1 keeps its name.
                        ypRow["PRE2"] = row["XMLB"];                            //医保项目类别
                        ypRow["PRE3"] = row["XMMC"];                            //医保项目名称

                        // The row joins the set only when it is added here, and only rows in the
                        // table are passed to the DAO.
                        ypmi.Tables[0].Rows.Add(ypRow);
                    }
                    else
                    {
                        DataRow zlRow = zlmi.Tables[0].NewRow();
                        zlRow["ITEMIDHIS"] = row["ITEMIDHIS"];
                        zlRow["MEDICARETYPE"] = row["MEDICARETYPE"];
                        zlRow["ITEMIDMED"] = row["ITEMIDMED"];
                        zlRow["IMPORTDT"] = row["IMPORTDT"];
                        zlRow["TRANDT"] = row["TRANDT"];

                        zlRow["PRE1"] = row["PRE1"];                            //医保国标码
                        zlRow["PRE2"] = row["XMLB"];                            //医保项目类别
                        zlRow["PRE3"] = row["XMMC"];                            //医保项目名称

                        zlmi.Tables[0].Rows.Add(zlRow);
                    }
                }
                // Both sets are always passed, even when one of them is empty. For example, input
                // made only of drug rows still calls updateZLEntity with an empty table.
                dao.updateYPEntity(ypmi);
                dao.updateZLEntity(zlmi);
                // Commit comes only after both DAO calls, so one set is never kept without the
                // other.
                tran.Commit();
            }
            catch (Exception e)
            {

                // Rollback undoes whatever the DAO calls wrote before the failure, before the
                // error is rethrown.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Hands the whole data set to the DAO's deleteEntity inside its own transaction; the DAO
        /// decides which rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //connection with database
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //begin transaction processing
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {

                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // A read needs no transaction. The finally block closes the connection before the
            // caller receives the returned DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Same pattern as the single-key lookup, but the list of key values goes to the DAO
            // overload that takes an ArrayList.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 根据关键值删除数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            // Unlike deleteEntity, this delete runs without a SingleTransaction, so nothing is
            // rolled back if the DAO throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                return dao.FindAll();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindHISAll()
        {
            // Same shape as FindAll but calls the DAO's separate FindHISAll query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                return dao.FindHISAll();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }



        /// <summary>
        /// Inserts Insertds first and then updates Updateds, both in one transaction. If the update
        /// throws, the insert is rolled back as well.
        /// </summary>
        public void updateNHEntity(DataSet Insertds,DataSet Updateds)
        {
            //connection with database
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //begin transaction processing
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                dao.insertEntity(Insertds);
                dao.updateEntity(Updateds);
                tran.Commit();
            }
            catch (Exception e)
            {

                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Performs only the insert half of updateNHEntity, with its own transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //connection with database
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //begin transaction processing
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                NH_ZLANDYP_INFODAO dao = new NH_ZLANDYP_INFODAO(data);
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {

                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }

}
