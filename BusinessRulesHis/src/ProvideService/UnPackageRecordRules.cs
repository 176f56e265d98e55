/*
 * Wraps UnPackageRecordDAO and the storage DAOs for unpack records. Each public method gets a
 * fresh connection from DataAccessFactory, builds its DAOs on that one connection, and closes it
 * in a finally block. Writes that change data run inside a SingleTransaction that commits on
 * success and rolls back on any exception, while the finders and the string-keyed delete run
 * without one. insertEntity builds the record number and stamps the header and detail rows before
 * the DAO writes them. Auditing marks a record as audited and moves stock in one transaction, and
 * caught exceptions are rethrown as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// UnPackageRecordRules 的摘要说明。
    /// </summary>
    public class UnPackageRecordRules
    {
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="entityData">数据库数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin run before the try, so a failure in either is thrown as is, with no
            // rollback and no LogonException wrapping.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                // The counter is read on the transaction's connection, and its string becomes the
                // numeric tail of the record number built below.
                string currentId = ProvideServiceMaxID.GetMaxID(dataAccess, "UNPACKAGENO",string.Empty);
                //拼装拆包单号CB+药房编码
                string startCode = "CB"+ entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows[0]["STOREROOMID"].ToString();
                // Worked example: storeroom ID "05" gives startCode "CB05" (4 chars), so counter
                // "123" is padded to 6 digits, "000123", giving "CB05000123". PadLeft never
                // truncates, so a longer counter yields a number over 10 characters. A storeroom
                // ID over 8 characters makes the width negative, PadLeft throws, and the insert
                // rolls back.
                currentId = startCode+currentId.PadLeft(10-startCode.Length,'0');
                // Only the first header row is numbered and dated; an empty PRS_UNPACKAGE_RECORD
                // table throws on Rows[0] and the transaction rolls back.
                entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows[0]["UNPACKAGENO"] = currentId;
                // The date comes from this process's clock, overwriting whatever the caller put in
                // the row.
                entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows[0]["UNPACKAGEDATE"] = DateTime.Now;
                // Every detail row gets the header's number so the DAO writes them linked to it; a
                // detail row in the Deleted state would throw on this assignment.
                for (int j = 0; j < entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows.Count; j++)
                {
                    entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows[j]["UNPACKAGENO"] = currentId;
                }
                // Number and date are filled in before this call, so header and details reach the
                // DAO complete and are written within the one transaction.
                unPackageRecordDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback undoes this connection's writes; the caller sees only a LogonException
                // carrying the original message and inner exception.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entityData">数据库数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                // The DataSet is handed over unchanged; no fields are stamped here, so the rows
                // keep the number and date they already hold.
                unPackageRecordDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除一条实体
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                tran.Commit();
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键值查找相应的记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>查询的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // Finders open no transaction; the finally block still closes the connection when the
            // return statement runs.
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                return unPackageRecordDAO.FindByPrimaryKey(strKeyValue);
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
        /// 查找所有数据
        /// </summary>
        public DataSet FindAllPackageStorageInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                return unPackageRecordDAO.FindAllPackageStorageInfo();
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
        /// 通过登陆员ID查找所有拆包单信息
        /// </summary>
        public DataSet FindAllUnPackageInfo(string operatorId,int auditingState)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                // operatorId and auditingState pass straight to the DAO; no range check on
                // auditingState happens here.
                return unPackageRecordDAO.FindAllUnPackageInfo(operatorId, auditingState);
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
        /// 查找一条拆包单信息
        /// </summary>
        public DataSet FindUnPackageInfo(string unPackageNo,string storeroomId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                return unPackageRecordDAO.FindUnPackageInfo(unPackageNo,storeroomId);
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
        /// 删除拆包单信息
        /// </summary>
        public void deleteEntity(string unPackageNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // No SingleTransaction is opened here, so the DAO call gets no Begin, Commit or
            // Rollback from this method; a failure is only wrapped in LogonException.
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                unPackageRecordDAO.deleteEntity(unPackageNo);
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
        /// 拆包单审核

        /// </summary>
        public void Auditing(DataSet ds)
        {
            // The outer try also covers CreateDataAccess, Open and Begin, which sit outside the
            // inner try. A LogonException from the inner catch is caught here too and wrapped once
            // more with the same message.
            try
            {
                IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
                dataAccess.Open();
                SingleTransaction tran = new SingleTransaction(dataAccess);
                tran.Begin();
                try
                {
                    DataRow dr = null;
                    UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                    PackageStoreroomStorageDAO packageStoreroomStorageDAO = new PackageStoreroomStorageDAO(dataAccess);
                    MedicStorageDAO medicStorageDAO = new MedicStorageDAO(dataAccess);

                    // Table 0 is the header; its first row supplies UNPACKAGENO, AUDITINGPERSONID
                    // and STOREROOMID to every later step.
                    dr = ds.Tables[0].Rows[0];

                    //审核标记
                    string markState = unPackageRecordDAO.FindAuditStateMark(dr["UNPACKAGENO"].ToString());
                    // The check runs inside the transaction before any write. A mark of "1" aborts
                    // with the record number in the message and rolls back, so a second audit of
                    // the same record changes nothing.
                    if ("1" == markState)
                        throw new Exception("该“" + ds.Tables[0].Rows[0]["UNPACKAGENO"].ToString() + "”拆包单已经审核!");

                    //1:更新拆包记录中的审核标记，审核日期
                    unPackageRecordDAO.UnPackageAuditing(dr["UNPACKAGENO"].ToString(), dr["AUDITINGPERSONID"].ToString());

                    //2: 更新统包药品在指定药房指定批号的存量 药房库存表
                    foreach (DataRow drd in ds.Tables["PRS_UNPACKAGE_DETAIL"].Rows)
                    {
                        // Each detail's AMOUNT is negated before the call: AMOUNT 3 passes -3 for
                        // the header's storeroom and the detail's package and batch.
                        // Convert.ToInt32 throws on a DBNull amount, which rolls back the whole
                        // audit.
                        packageStoreroomStorageDAO.UpdateStoreroomAmount(dr["STOREROOMID"].ToString(), drd["PACKAGEID"].ToString(), drd["BATCHSERIALNO"].ToString(), -1 * Convert.ToInt32(drd["AMOUNT"]));
                    }
                    //3：统包药品中的药品在药房中的存量
                    DataSet dataSet = new DataSet();
                    // Runs after the audit mark and the package stock updates, on the same
                    // connection and inside the same uncommitted transaction; its result feeds
                    // UpdateMaterialAmount directly.
                    dataSet = unPackageRecordDAO.GetPackageMaterailInfo(dr["UNPACKAGENO"].ToString());
                    medicStorageDAO.UpdateMaterialAmount(dataSet);

                    // Commit comes only after all three steps succeed; any failure before it rolls
                    // back the mark and every stock change together.
                    tran.Commit();
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    dataAccess.Close();
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindUnPackagePrintInfo(string unPackageNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                UnPackageRecordDAO unPackageRecordDAO = new UnPackageRecordDAO(dataAccess);
                // Same read pattern as the other finders, keyed only by the record number, with no
                // storeroom argument.
                return unPackageRecordDAO.FindUnPackagePrintInfo(unPackageNo);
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

    }
}
