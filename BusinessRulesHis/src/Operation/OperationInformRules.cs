/*
 * Business layer for surgery application records. Each data method opens its own connection from
 * DataAccessFactory, builds an OperationInformDAO on it (plus an OperationChangeDAO in
 * updateInformAndinsertChange), hands the work to the DAO and closes the connection in a finally
 * block, whether the call succeeds or fails. insertEntity, updateEntity,
 * updateInformAndinsertChange and deleteEntity wrap the DAO work in a SingleTransaction begun
 * right after Open, committed only after the DAO returns and rolled back on any exception. Every
 * other method, including UpdateExamstate and DeleteExam, calls the DAO with no transaction. No
 * state is kept between calls, so the methods can be called in any order. Failures are rethrown as
 * LogonException with the original as inner exception, except in UpdateExamstate, DeleteExam,
 * FindBedID and FindPatientName, which throw a plain Exception holding only the message.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Operation;


namespace BusinessRules.His.Operation
{
    /// <summary>
    /// 手术申请信息业务处理类
    /// </summary>
    public class OperationInformRules
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OperationInformRules()
        {
        }
        /// <summary>
        /// 添加一条手术申请信息记录
        /// </summary>
        /// <param name="entityData">手术申请记录数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // A fresh connection is made for this call. The transaction, the serial-number lookups
            // and the DAO below all run on this one connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction begins before any key is generated, so the serial-number lookups and
            // the insert run inside it and are committed or rolled back together.
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            OperationInformDAO dao = new OperationInformDAO(dataAccess);
            try
            {
                string strSFNo;
                // Only the first table of the DataSet is scanned, so rows in any other table get
                // no generated key here. An empty table skips the loop, and the DAO insert is
                // still called.
                foreach (DataRow sr in entityData.Tables[0].Rows)  //此循环的作用是为手术类型记录添加i一个流水号（此单号是该手术申请记录的主键）
                {
                    // Only rows still marked Added get a new key. Modified, Unchanged or Deleted
                    // rows keep whatever OPERATIONINFORMNO they already hold. Each Added row costs
                    // one GetMaxSerialNo call, so three new rows mean three lookups.
                    if (sr.RowState == DataRowState.Added)
                    {
                        //生成手术类型流水号作为记录的主键
                        strSFNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OPERATIONINFORM");
                        // Left-pads with zeros to ten characters. For example, "123" becomes
                        // "0000000123". A value already ten or more characters long is left as it
                        // is.
                        strSFNo = strSFNo.PadLeft(10, '0');
                        // The key is written into the row before the insert call, so every added
                        // row reaches the DAO with its OPERATIONINFORMNO filled in.
                        sr["OPERATIONINFORMNO"] = strSFNo;
                    }
                }
                //addEntity
                dao.insertEntity(entityData);
                // Reached only when every Added row has a key and the DAO insert did not throw.
                tran.Commit();
            }
            catch (Exception e)
            {
                // Undoes the insert and any other work done on this connection since Begin, before
                // the error is rethrown.
                tran.Rollback();
                // Unlike the other methods, this message appends e.Source to e.Message. The
                // original exception is kept as the inner exception.
                throw new LogonException(e.Message + e.Source, e);
            }
            finally
            {
                // Runs after either Commit or Rollback, so the connection is released on both
                // paths.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">手术申请数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // One connection per call, shared by the transaction and the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The whole DataSet goes to the DAO, which decides which rows are written. This
                // layer does no row filtering or key handling.
                dao.updateEntity(entityData);
                // Commit comes only after the DAO returns. Any exception skips it and goes to
                // Rollback.
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                // Wraps the failure in LogonException with the original as inner exception, after
                // the rollback.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 术后修改手术申请记录及添加改变记录
        /// </summary>
        /// <param name="entityInform">手术申请记录数据集</param>
        /// <param name="insertChange">手术改变记录数据集</param>
        public void updateInformAndinsertChange(DataSet entityInform, DataSet insertChange)
        {
            // Both DAOs below are built on this one connection and share the single transaction
            // begun on it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The inform update runs first. If the change insert on the next step throws, the
                // rollback also undoes this update, so the two writes are saved together or not at
                // all.
                dao.updateEntity(entityInform);

                OperationChangeDAO dao1 = new OperationChangeDAO(dataAccess);
                // entityInform and insertChange are separate DataSets. Each goes only to its own
                // DAO.
                dao1.insertEntity(insertChange);

                // Commit only after both the update and the change insert have succeeded.
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rolls back both writes, not just the one that failed.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
            

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">手术申请数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same pattern as updateEntity: one connection and one transaction around a single DAO
            // call.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Which rows are deleted is decided by the DAO from the DataSet it is given.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                // On failure nothing deleted through this connection since Begin stays in place.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查询记录（返回一条记录）
        /// </summary>
        /// <param name="strKeyValue">查询主键</param>
        /// <returns>手术申请数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read methods open a connection but start no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The DataSet is produced before the finally block closes the connection, so the
                // caller gets it only after the connection is already closed.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                // Query failures are wrapped in LogonException with the original exception as
                // inner.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查询记录（返回一条记录）
        /// </summary>
        /// <param name="KeyValue">查询主键(多个主键)</param>
        /// <returns>手术申请数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload for several key values passed together in an ArrayList. Their count and
            // order are whatever the DAO expects.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The list goes to the DAO unchanged. No check of its length or contents is made
                // here.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Returns what the DAO's FindAll yields. No filter is applied in this layer.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询手术通知(已检)
        /// </summary>
        public DataSet FindAllButEXAMSTATE()
        {
            // No transaction here: the DAO result is returned directly and the connection is
            // closed afterwards.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Any filtering on the exam state happens inside the DAO, not in this method.
                return dao.FindAllButEXAMSTATE();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询患者所在的科室
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeInOperationInform()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Takes no argument, so whatever selection is made comes from the DAO query alone.
                return dao.FindOfficeInOperationInform();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据病区查询患者所在的科室
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeInOperation()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Also takes no parameter. This layer adds no ward or office filter of its own.
                return dao.FindOfficeInOperation();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 返回患者的在院信息
        /// </summary>
        /// <param name="strOffice">科室</param>
        /// <returns>数据集</returns>
        public DataSet FindInpatientByOffice(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The office value is passed as an object, without conversion, so its expected
                // type is set by the DAO.
                return dao.FindInpatientByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询手术通知(已检)
        /// </summary>
        /// <param name="strOffice">科室</param>
        public DataSet FindExamInpatientByOffice(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Same office argument as FindInpatientByOffice, but it goes to a different DAO
                // query.
                return dao.FindExamInpatientByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询手术通知(已检)--排除STATE(原因是：状态不为daibanli，就不能办理通知)
        /// </summary>
        /// <param name="strOffice">科室</param>
        public DataSet FindExamSTATEInpatientByOffice(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The state exclusion described above is applied in the DAO query. This method
                // only forwards the office value.
                return dao.FindExamSTATEInpatientByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按手术申请单号查询
        /// </summary>
        /// <param name="OperationNO">手术申请单号</param>
        public DataSet FindAllByOperationNO(string OperationNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Takes the application number as a string. FindOneByOperationNO takes an object
                // instead.
                return dao.FindAllByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询手术通知(已检)
        /// </summary>
        /// <param name="OperationNO">手术申请单号</param>
        public DataSet FindOneByOperationNOnormal(string OperationNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The string number goes to the DAO as given, without trimming or padding.
                return dao.FindOneByOperationNOnormal(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按手术申请单号查询
        /// </summary>
        /// <param name="OperationNO">手术申请单号</param>
        public DataSet FindOneByOperationNO(object  OperationNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The object number is passed through untouched, so callers may supply any type
                // the DAO accepts.
                return dao.FindOneByOperationNO(OperationNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按申请科室查询
        /// </summary>
        /// <param name="OfficeID">科室</param>
        public DataSet FindAllByOfficeID(string OfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The office ID is forwarded as a string with no validation. An empty or null
                // value is handled only by the DAO.
                return dao.FindAllByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按科室查询
        /// </summary>
        /// <param name="strOffice">科室</param>
        public DataSet FindAllByOfficeButEXAMSTATE(string strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // One of three office queries (plain, ONE and TWO). All take the same string and
                // differ only in the DAO method called.
                return dao.FindAllByOfficeButEXAMSTATE(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按科室查询
        /// </summary>
        /// <param name="strOffice">科室</param>
        public DataSet FindAllByOfficeButEXAMSTATEONE(string strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Same argument and pattern as FindAllByOfficeButEXAMSTATE, calling the DAO's ONE
                // variant.
                return dao.FindAllByOfficeButEXAMSTATEONE(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按科室查询
        /// </summary>
        /// <param name="strOffice">科室</param>
        public DataSet FindAllByOfficeButEXAMSTATETWO(string strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Calls the DAO's TWO variant. The result set comes back as the DAO built it.
                return dao.FindAllByOfficeButEXAMSTATETWO(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 检索出当前记录的最大手术申请单号
        /// </summary>
        /// <returns>单号</returns>
        public string FindMaxOperationNO()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Returns the DAO's string as is. Unlike the keys built in insertEntity, no
                // padding or parsing is done here.
                return dao.FindMaxOperationNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 检索出当前记录的最大手术审批单号
        /// </summary>
        /// <returns>单号</returns>
        public string FindMaxExamOperationNO()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Same pattern as FindMaxOperationNO, calling the DAO's exam-number query.
                return dao.FindMaxExamOperationNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 检索出当前记录的最大手术通知单号
        /// </summary>
        /// <returns>单号</returns>
        public string FindMaxOperationInformNO()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Same pattern again, calling the DAO's inform-number query. The string is
                // returned unchanged.
                return dao.FindMaxOperationInformNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询术前审批已经申请过手术的所有信息
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindExamOperationNO()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The result is a DataSet rather than a single number, taken straight from the
                // DAO.
                return dao.FindExamOperationNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Twin of FindExamOperationNO that calls the DAO's FindExamOperationNO2. No argument is
        /// passed or checked here.
        /// </summary>
        public DataSet FindExamOperationNO2()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The DataSet is returned as the DAO built it, before the connection is closed.
                return dao.FindExamOperationNO2();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 术前检查(返回患者的在院信息)
        /// </summary>
        /// <param name="strOffice">科室</param>
        /// <returns>数据集</returns>
        public DataSet FindInpatientByOfficeExamState(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The office value is forwarded as an object to the DAO's exam-state query.
                return dao.FindInpatientByOfficeExamState(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 返回患者的所在科室ID
        /// </summary>
        /// <param name="strOffice">科室</param>
        /// <returns>数据集</returns>
        public DataSet FindOfficeIDByOffice(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The office object goes straight to the DAO. The DataSet carries whatever ID
                // columns that query selects.
                return dao.FindOfficeIDByOffice(strOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按医生姓名查询医生的UserID
        /// </summary>
        /// <param name="UserName">姓名</param>
        /// <returns>数据集</returns>
        public DataSet FindUSerIDByUserName(object UserName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The user name is passed as an object. A name matching several users or none is
                // left to the DAO and the caller.
                return dao.FindUSerIDByUserName(UserName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按疾病诊断查询诊断的DIAGNOSEID
        /// </summary>
        /// <param name="SicknessName">疾病名称</param>
        /// <returns>数据集</returns>
        public DataSet FindSicknessIDBySicknessName(object SicknessName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Name-to-ID lookup done entirely by the DAO. An unknown name yields whatever the
                // DAO returns.
                return dao.FindSicknessIDBySicknessName(SicknessName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按手术名称查询手术类型ID
        /// </summary>
        /// <param name="Operations">手术名称</param>
        /// <returns>数据集</returns>
        public DataSet FindOpsIDByOperations(object Operations)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Same lookup pattern for operation names, returning the DAO's DataSet unchanged.
                return dao.FindOpsIDByOperations(Operations);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新术前审批已申请标志
        /// </summary>
        /// <param name="operationinno">手术申请单号</param>
        public void UpdateExamstate(string operationinno)
        {
            // This write runs without a SingleTransaction in this layer, so the DAO's change is
            // not wrapped in Begin, Commit or Rollback here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Only the application number string is passed. Which flag value is set is decided
                // by the DAO.
                dao.UpdateExamstate(operationinno);
            }
            catch (Exception e)
            {
                // Failures are rethrown as a plain Exception carrying only the message. The
                // original is not attached as inner exception, so a caller catching LogonException
                // will not catch this.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the office value to the DAO's FindInpatientByOfficeone query and returns its
        /// DataSet.
        /// </summary>
        public DataSet FindInpatientByOfficeone(object strOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The office object is passed through unchanged, as in FindInpatientByOffice.
                return dao.FindInpatientByOfficeone(strOffice);
            }
            catch (Exception e)
            {
                // Unlike the delete and update methods around it, this read wraps failures in
                // LogonException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除术前审批记录
        /// </summary>
        /// <param name="operationinformno">手术通知单号</param>
        public void DeleteExam(string operationinformno)
        {
            // Another write with no transaction in this layer. It runs directly on the open
            // connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Deletion is keyed only by the inform number string. How many rows match is up to
                // the DAO.
                dao.DeleteExam(operationinformno);
            }
            catch (Exception e)
            {
                // As in UpdateExamstate, this throws a plain Exception with only the message, not
                // a LogonException.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
       /// 根据住院号查询床位
       /// </summary>
       /// <param name="inhosid">住院号</param>
        public DataSet FindBedID(string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
               DataSet ds1 = new DataSet();
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // The DAO's result is what the method returns.
                ds1 = dao.FindBedID(inhosid);
                return ds1;
            }
            catch (Exception e)
            {
                // Throws a plain Exception with only the message, so callers must catch Exception
                // rather than LogonException here.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据住院号查询姓名
        /// </summary>
        /// <param name="diagnoseid">住院号</param>
        public DataSet FindPatientName(string diagnoseid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds1 = new DataSet();
                OperationInformDAO dao = new OperationInformDAO(dataAccess);
                // Returns the DAO's DataSet for the given number. An unknown number yields
                // whatever the DAO returns.
                ds1 = dao.FindPatientName(diagnoseid);
                return ds1;
            }
            catch (Exception e)
            {
                // Same plain Exception rethrow as FindBedID. The inner exception is not kept.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
