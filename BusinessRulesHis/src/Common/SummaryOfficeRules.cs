/*
 * Business-layer entry points for summary-office data, each forwarding to a new SummaryOfficeDAO
 * built on a fresh IDataAccess from DataAccessFactory.instance. Every method opens its own
 * connection and closes it in a finally block, so no connection or state is kept between calls.
 * Most write methods run the DAO call inside a SingleTransaction that commits on success and rolls
 * back on an exception, while the lookups and deleteByOffice run without one. Exceptions thrown
 * inside each try block reach the caller as LogonException, carrying the original message and the
 * original exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so an instance can be created per use and shared freely.
    /// </summary>
    public class SummaryOfficeRules
    {
        public SummaryOfficeRules()
        {
        }

        //Add方法
        public void insertEntity(DataSet entityData)
        {
            // The connection belongs to this call alone; the finally block closes it whether the
            // DAO call succeeds or throws.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            // Open and Begin run before the try block, so an exception from either of them is not
            // rolled back here and is not wrapped in LogonException.
            tran.Begin();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back before rethrowing undoes whatever part of the insert the DAO had
                // already written on this connection.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        //Add方法
        public void insertEntity(DataSet entityData, string strOffice)
        {
            DataRow row;
            // dsItem is an empty SummaryOfficeData used as a staging set; its first table receives
            // one new row for each input row.
            SummaryOfficeData dsItem = new SummaryOfficeData();
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            tran.Begin();
            try
            {             
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                // Only ITEMID is copied from each row of the first input table, and every staged
                // row gets the same EXECOFFICEID; for example, input ITEMIDs 7 and 9 with
                // strOffice "12" stage (7, 12) and (9, 12). An empty input table stages nothing.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    row = dsItem.Tables[0].NewRow();
                    row["ITEMID"] = dr["ITEMID"];
                    // strOffice is converted again for every row; a non-numeric value throws on
                    // the first row, which leads to rollback and a LogonException, while a null
                    // string converts to 0.
                    row["EXECOFFICEID"] = Convert.ToInt32(strOffice);
                    dsItem.Tables[0].Rows.Add(row);
                }
                // The staged set is written with dao.updateEntity inside the same transaction, so
                // all staged rows commit together or not at all.
                dao.updateEntity(dsItem);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        //Update方法
        public void updateEntity(DataSet entityData)
        {
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            tran.Begin();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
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
                accesser.Close();
            }
        }

        //Update方法
        public void updateEntity(DataSet entityData, int OfficeID)
        {
            // Replaces the rows of one office: rows for OfficeID are deleted first, then
            // entityData is written, both on one connection and one transaction.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            tran.Begin();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                // The delete runs on this connection as part of tran, so it is rolled back
                // if the update below fails.
                bool Success = dao.deleteByOffice(OfficeID);
                // When deleteByOffice returns false, neither the update nor the commit runs, and
                // the method returns without raising an exception.
                if (Success)
                {
                    dao.updateEntity(entityData);
                    tran.Commit();
                }             
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        //Delete方法
        public void deleteEntity(DataSet entityData)
        {
            // The whole DataSet is passed to dao.deleteEntity in a single transaction, so either
            // all of its deletions commit or none do.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            tran.Begin();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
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
                accesser.Close();
            }
        }

        /// <summary>
        /// 通过主键查询表信息
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only, so no transaction is used; the returned DataSet is filled before finally
            // closes the connection.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {             
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               accesser.Close(); 
            }
        }

        /// <summary>
        /// 通过主键查询表信息
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The key list is forwarded unchanged; how its items map to key columns is decided by
            // SummaryOfficeDAO.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }
       
        /// <summary>
        /// 查询表全部数据实体
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               accesser.Close(); 
            }
        }

        /// <summary>
        /// 通过科室查询执行科室数据实体
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByOffice(string strOffice)
        {
            // strOffice is forwarded as given, without parsing, unlike FindAllByOfficeID which
            // takes the identifier form.
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindAllByOffice(strOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        /// <summary>
        /// 通过科室ID查询执行科室数据实体
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllByOfficeID(string strOfficeID)
        {
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindAllByOfficeID(strOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }
        
        /// <summary>
        /// Unlike updateEntity(DataSet, int), which calls the same DAO method inside a transaction,
        /// this runs without one and returns the DAO's bool unchanged.
        /// </summary>
        public bool deleteByOffice(int OfficeID)
        {
            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.deleteByOffice(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }




        /// <summary>
        /// Resolves both office names to OFFICEID values through OfficeDAO.FindByOfficeName and
        /// then queries SummaryOfficeDAO by those ids. A name with no matching row leaves its id at
        /// 0, and that 0 is passed on to the query.
        /// </summary>
        public DataSet FindSourceExecOfficeDistinctnessObjectOffice(string strObjectOffice, string strSourceOffice)
        {
            int sourceOfficeId = 0;
            int objectOfficeId = 0;
            // One accesser serves both the OfficeDAO lookups and the later SummaryOfficeDAO query.
            // The lookups run before accesser1.Open() and outside the try block, so their
            // exceptions are not wrapped in LogonException.
            IDataAccess accesser1 = DataAccessFactory.instance.CreateDataAccess();
            OfficeDAO dao = new OfficeDAO(accesser1);
            OfficeData dsItem = (OfficeData)dao.FindByOfficeName(strSourceOffice);
            if (dsItem.Tables[0].Rows.Count != 0)
            {
                // When a name matches several rows, only the first row's OFFICEID is used.
                sourceOfficeId = Convert.ToInt32(dsItem.Tables[0].Rows[0]["OFFICEID"]);
            }
            dsItem.Tables.Clear();
            dsItem = (OfficeData)dao.FindByOfficeName(strObjectOffice);
            if (dsItem.Tables[0].Rows.Count != 0)
            {
                objectOfficeId = Convert.ToInt32(dsItem.Tables[0].Rows[0]["OFFICEID"]);
            }
            accesser1.Open();
            try
            {
                SummaryOfficeDAO dao1 = new SummaryOfficeDAO(accesser1);
                // The ids go in the same order as the name parameters, object first and then
                // source; for example, an unknown source name and an object id of 5 pass (5, 0).
                return dao1.FindSourceExecOfficeDistinctnessObjectOffice(objectOfficeId, sourceOfficeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser1.Close();
            }
        }


        public DataSet FindChargeitemOffice(string Chargeitemcode)
        {

            IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindChargeitemOffice(Chargeitemcode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        /// <summary>
        /// Same lookup as the single-argument overload, narrowed by OfficeName; both strings are
        /// forwarded as given.
        /// </summary>
        public DataSet FindChargeitemOffice(string Chargeitemcode,string OfficeName)
        {
           IDataAccess accesser = DataAccessFactory.instance.CreateDataAccess();
            accesser.Open();
            try
            {
                SummaryOfficeDAO dao = new SummaryOfficeDAO(accesser);
                return dao.FindChargeitemOffice(Chargeitemcode, OfficeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }
    }

    
}
