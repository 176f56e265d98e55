/*
 * Exposes business operations for disinfection records and their detail rows, each opening its own
 * connection through the factory, delegating to DesinfectionRecordDAO and closing the connection
 * in finally. The DataSet-based writes and both auditing methods run inside a SingleTransaction
 * that is committed on success and rolled back on error, while the single-row detail and record
 * methods, the queries and the delete by bill number run without one. Inserting a record generates
 * a bill number, stamps it on the header row and copies it to every detail row before the DAO
 * writes both tables, so header and details share one key. Every exception is rethrown as a
 * LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.ProvideService;
using IDataAccess = Sylatro.Data.IDataAccess;
using DataAccessFactory = Sylatro.Data.DataAccessFactory;
using EntityDAO.His.Common;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 消毒登记业务处理类
    /// </summary>
    public class DesinfectionRecordRules
    {
        /// <summary>
        /// 数据插入方法
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // One connection serves the number lookup, the transaction and the DAO, so the new
            // number is drawn and the rows are written within the same transaction, and finally
            // closes the connection on every path.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                // The lookup is called with the column name DESINFECTIONNO and an empty third
                // argument, and the returned string becomes the tail of the new bill number.
                string strMaxNo = ProvideServiceMaxID.GetMaxID(access, "DESINFECTIONNO", string.Empty);
                // The value is padded to at least eight characters and given the literal XD
                // prefix, so a returned "123" gives "XD00000123", while a value longer than eight
                // characters is kept whole and the result then runs past ten characters.
                strMaxNo = "XD" + strMaxNo.PadLeft(8, '0');
                // Only the first header row is numbered, and the named table must exist and have a
                // row, otherwise the null table or index error is caught below, rolled back and
                // rethrown as LogonException.
                entityData.Tables["PRS_DESINFECTION_RECORD"].Rows[0]["DESINFECTIONNO"] = strMaxNo;
                // OPERATEDATE is always overwritten with the local clock at insert time, replacing
                // any value the caller set.
                entityData.Tables["PRS_DESINFECTION_RECORD"].Rows[0]["OPERATEDATE"] = DateTime.Now;
                // Every detail row gets the same number as the header so the two tables link on
                // DESINFECTIONNO, and with no detail rows the loop is skipped and only the header
                // is numbered.
                for (int i = 0; i < entityData.Tables["PRS_DESINFECTION_DETAIL"].Rows.Count; i++)
                {
                    entityData.Tables["PRS_DESINFECTION_DETAIL"].Rows[i]["DESINFECTIONNO"] = strMaxNo;
                }
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);

                // The DAO receives the whole DataSet with both tables filled in, and because this
                // happens before Commit, a failure here rolls back the entire insert.
                recordDAO.insertEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                // The original exception survives only as InnerException, so callers catch
                // LogonException for any failure in this class.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }

        }

        /// <summary>
        /// 数据更新方法
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // Unlike insert, no bill number or operate date is set here, so those values come
                // from whatever the caller put in the DataSet.
                recordDAO.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 数据删除方法 
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 按主键获得一条记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The return happens inside try, so finally still closes the connection after the
                // DAO has produced the DataSet.
                return recordDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }

        }
        /// <summary>
        /// 查找消毒效果
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesEffect()
        {
            // This and the other parameterless finds below share one pattern: no transaction, a
            // single DAO call, the connection closed in finally and any error wrapped.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.FindDesEffect();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找消毒状态
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesState()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.FindDesState();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInfo()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.FindOfficeInfo();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找负责人员
        /// </summary>
        /// <param name="Officeid">科室ID</param>
        /// <returns></returns>
        public DataSet FindResponsibilityPerson(string Officeid)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // Officeid is handed to the DAO exactly as given, with no trimming or null check
                // here.
                return recordDAO.FindResponsibilityPerson(Officeid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 获取消毒单据号的最大值
        /// </summary>
        /// <returns></returns>
        public int GetDesinfectionMaxNo()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The DAO's int is returned directly, and insertEntity does not use this method,
                // drawing its numbers from ProvideServiceMaxID instead.
                return recordDAO.GetDesinfectionMaxNo();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询包明细信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetPackageDetailInfo()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.GetPackageDetailInfo();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询消毒方式
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesMode()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.FindDesMode();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询消毒单信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesBillInfo()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // This parameterless overload is separate from FindDesBillInfo(storeroomId,
                // auditingState), which passes a storeroom ID and an auditing state to the DAO.
                return recordDAO.FindDesBillInfo();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 将消毒记录的审核标志修改为已审核
        /// </summary>
        /// <param name="entityData"></param>
        public void AuditingEntity(DataSet entityData, string OperatorID, DateTime operatedate, string DesinfectionNO)
        {
            // The connection and transaction are shared by both DAO calls below.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The auditing fields for the bill are written first from the operator, date and
                // bill number, then the rows in entityData; both run on one access before Commit,
                // so if the second call fails the rollback covers the first as well.
                recordDAO.UpdateAuditingInfo(OperatorID, operatedate, DesinfectionNO);
                recordDAO.AuditingEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// This lighter overload passes only the operator and bill number to the two-argument DAO
        /// method, with no date or DataSet, but it still runs inside its own transaction.
        /// </summary>
        public void AuditingEntity(string OperatorID, string desinfectionNO)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                recordDAO.UpdateAuditingInfo(OperatorID, desinfectionNO);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据消毒单号查询该消毒单的所有包
        /// </summary>
        /// <param name="DesinfectionNo">消毒单号</param>
        /// <returns></returns>
        public DataSet FindAllDesInfo(string DesinfectionNo)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The bill number is passed to the DAO unchanged, so the caller must supply it in
                // the same form the records store.
                return recordDAO.FindAllDesInfo(DesinfectionNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询消毒单中最大的SMALLNO
        /// </summary>
        /// <param name="DesinfectionNo"></param>
        /// <returns></returns>
        public int FindMaxDesSmallNo(string DesinfectionNo)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The value is returned as the DAO gives it, and this method neither adds to it
                // nor reserves it.
                return recordDAO.FindMaxDesSmallNo(DesinfectionNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 插入明细记录
        /// </summary>
        /// <param name="detailRow"></param>
        public void InsertDetailData(DataRow detailRow)
        {
            // Unlike the DataSet writes, this and the single-row update, delete and record methods
            // below open no SingleTransaction, so nothing here groups several calls or rolls
            // anything back on failure; the exception is only wrapped.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);

                recordDAO.InsertDetailData(detailRow);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 更新明细记录
        /// </summary>
        /// <param name="detailRow"></param>
        public void UpdateDetailData(DataRow detailRow)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);

                // The detail row goes to the DAO unchanged, on a fresh connection for this call
                // alone.
                recordDAO.UpdateDetailData(detailRow);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 删除明细记录
        /// </summary>
        /// <param name="detailRow"></param>
        public void DeleteDetailData(DataRow detailRow)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);

                // As with the insert and update of a single row, there is no transaction and no
                // rollback here, and each call opens and closes its own connection.
                recordDAO.DeleteDetailData(detailRow);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 更新主记录
        /// </summary>
        /// <param name="recordRow"></param>
        public void UpdateRecordData(DataRow recordRow)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);

                // Only the header row is passed, so any detail rows need their own
                // InsertDetailData, UpdateDetailData or DeleteDetailData calls, each on a separate
                // connection.
                recordDAO.UpdateRecordData(recordRow);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询未消毒的消毒单信息
        /// </summary>
        /// <param name="storeroomId">科室ID</param>
        /// <param name="auditingState">审核状态</param>
        /// <returns>包含未消毒的消毒单信息的DataSet</returns>
        public DataSet FindDesBillInfo(string storeroomId, int auditingState)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // Both storeroomId and auditingState reach the DAO unchanged, and the integer
                // state is interpreted there.
                return recordDAO.FindDesBillInfo(storeroomId, auditingState);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询指定消毒单信息
        /// </summary>
        /// <param name="desinfectionNo">消毒单号</param>
        /// <returns></returns>
        public DataSet FindDesinfectionInfo(string desinfectionNo)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                // The bill number is passed as given, and an empty or unknown number simply yields
                // whatever the DAO returns for it.
                return recordDAO.FindDesinfectionInfo(desinfectionNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据消毒单号删除记录
        /// </summary>
        /// <param name="desinfectionNo">消毒单号</param>
        public void deleteEntity(string desinfectionNo)
        {
            // This overload deletes by bill number rather than by DataSet and, unlike the DataSet
            // overload, opens no SingleTransaction, so failures are wrapped but nothing is rolled
            // back here.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                recordDAO.deleteEntity(desinfectionNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// The start and end times are strings passed straight to the DAO, with no parsing or range
        /// check here, so their format is whatever the DAO's query accepts.
        /// </summary>
        public DataSet FindOfficeDesinfectionStat(string startTime, string endTime)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionRecordDAO recordDAO = new DesinfectionRecordDAO(access);
                return recordDAO.FindOfficeDesinfectionStat(startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
    }
}
