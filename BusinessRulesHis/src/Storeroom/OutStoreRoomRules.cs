/*
 * Runs the business rules for outbound stock orders. Each public method gets an IDataAccess from
 * DataAccessFactory, opens it, and hands it to one or more DAOs or storage proxies. Any exception
 * becomes a LogonException that keeps the original as its inner exception, and most methods close
 * the access in a finally block. Inserting, auditing, updating and deleting orders run inside a
 * SingleTransaction on that same access and roll back on failure, while most reads pass DAO
 * results straight through. Inserting draws an order number from the private GetMaxOperationNo,
 * and the three-argument update reallocates edited quantities across stock batches with
 * FindMedicStorage and OraganizeOutStoreroomDetailData; no fields exist, so calls share no state
 * beyond the database.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using EntityData.His.Storeroom;
using EntityData.His.Pharmacy;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Pharmacy;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// 出库单 的摘要说明。
    /// </summary>
    public class OutStoreRoomRules
    {
        /// <summary>
        /// The class has no fields, so one instance can serve any sequence of calls; each method
        /// builds its own data access.
        /// </summary>
        public OutStoreRoomRules()
        { }

        /// <summary>
        /// 按条件取得某个出入库类型的所有正式药剂字典表信息
        /// </summary>
        /// <param name="Condition">查询条件</param>
        /// <param name="officeType">医疗办公室类型</param>
        /// <returns></returns>
        public DataSet FindByCustom(string Condition, string officeType, string storeroomId)
        {
            // The access is opened before the try block, so a failure in Open escapes as the
            // original exception rather than a LogonException, and the finally that closes it is
            // never entered.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            OutStoreRoomData entityData = new OutStoreRoomData();
            try
            {
                // The DAO result replaces the empty OutStoreRoomData created above; the loop then
                // expects Tables[1] to be the detail table with CHANGERATIO, AMOUNT and a writable
                // PACKAMOUNT column.
                entityData = (OutStoreRoomData)dao.FindByCustom(Condition, officeType, storeroomId);
                Sylatro.Framework.Common.UnitToPack utp = new Sylatro.Framework.Common.UnitToPack();
                //增加包装数量字段
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    // BeginEdit and EndEdit bracket the write so it is applied to the row as one
                    // edit; a row that was Unchanged becomes Modified.
                    row.BeginEdit();
                    // PACKAMOUNT is derived by UnitToPack.GetPackAmount from the row's CHANGERATIO
                    // and AMOUNT; a DBNull in either column makes Convert.ToInt32 throw
                    // InvalidCastException, which the catch below turns into a LogonException,
                    // failing the whole call.
                    row["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                    row.EndEdit();
                }
            }
            catch (Exception e)
            {
                // Every failure, including DAO and conversion errors, is rethrown as
                // LogonException with the original kept as InnerException, so callers only need to
                // catch one type.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closing in finally releases the access whether the query and the PACKAMOUNT pass
                // succeed or throw.
                data.Close();
            }
            // The returned set is the DAO's own set, with PACKAMOUNT filled in place on each
            // detail row.
            return entityData;
        }

        /// <summary>
        /// 新增供药科外售报表
        /// 按领药条码号查询【】的信息
        /// </summary>
        /// <param name="Condition">查询条件</param>
        /// <param name="officeType">医疗办公室类型</param>
        /// <param name="storeroomId">药库编号</param>
        /// <returns></returns>
        public DataSet FindBySmallstorageno(string Condition, string officeType, string storeroomId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            OutStoreRoomData entityData = new OutStoreRoomData();
            try
            {
                // Same flow as FindByCustom but backed by the DAO's FindBySmallstorageno query;
                // Tables[1] must hold CHANGERATIO, AMOUNT, PACKAMOUNT and MONEY.
                entityData = (OutStoreRoomData)dao.FindBySmallstorageno(Condition, officeType, storeroomId);
                Sylatro.Framework.Common.UnitToPack utp = new Sylatro.Framework.Common.UnitToPack();
                //增加包装数量字段
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    row.BeginEdit();
                    row["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                    // Math.Round on a decimal with no mode argument rounds midpoints to even, so
                    // 2.345 becomes 2.34 while 2.355 becomes 2.36; a DBNull MONEY makes
                    // Convert.ToDecimal throw, and the call fails as a LogonException.
                    row["MONEY"] = Math.Round(Convert.ToDecimal(row["MONEY"]), 2);//小数点保留两位并四舍五入
                    row.EndEdit();
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
            return entityData;
        }

        /// <summary>
        /// 按领药条码号查询出库单信息
        /// </summary>
        /// <param name="Condition">查询条件</param>
        /// <param name="officeType">医疗办公室类型</param>
        /// <param name="storeroomId">药库编号</param>
        /// <returns></returns>
        public DataSet FindBySmallstoragenoFull(string Condition, string officeType, string storeroomId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            OutStoreRoomData entityData = new OutStoreRoomData();
            try
            {
                // Post-processing is identical to FindBySmallstorageno and only the DAO query
                // differs, so a change to the PACKAMOUNT or MONEY handling has to be made in both
                // methods.
                entityData = (OutStoreRoomData)dao.FindBySmallstoragenoFull(Condition, officeType, storeroomId);
                Sylatro.Framework.Common.UnitToPack utp = new Sylatro.Framework.Common.UnitToPack();
                //增加包装数量字段
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    row.BeginEdit();
                    row["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                    row["MONEY"] = Math.Round(Convert.ToDecimal(row["MONEY"]), 2);//小数点保留两位并四舍五入
                    row.EndEdit();
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
            return entityData;
        }

        /// <summary>
        /// 查询所属各科室的医材出入明细账。
        /// </summary>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <param name="office">是否显示成药科室，true为显示，false为不显示</param>
        /// <returns></returns>
        public DataSet GetOfficeLeechdomInfo(string StartTime, string EndTime, string office)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            DataSet entityData = new DataSet();
            try
            {
                // The DataSet created above is discarded; the caller receives the DAO's set
                // untouched, with office forwarded as a string rather than a bool.
                entityData = dao.GetOfficeLeechdomInfo(StartTime, EndTime, office);

                // Returning inside try still runs the finally, so the access is closed before the
                // caller gets the data.
                return entityData;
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
        /// 出入库删除时读取出库单数据
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet GetOutStoreData(string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();

            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            DataSet entityData = new DataSet();

            try
            {
                // Returns the DAO's set for the given office id with no post-processing; the
                // return value is taken before the finally closes the access.
                entityData = dao.GetOutStoreData(officeID);

                return entityData;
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
        /// 通过通配符获取药品库存信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="outUnitID"></param>
        /// <param name="ckType"></param>
        /// <returns></returns>
        public DataSet getStorageInfo(string strValue, string outUnitID, string ckType)
        {
            // Unlike the methods above, Open is called inside the try, so a failed Open is also
            // wrapped in LogonException and the finally still calls Close.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DataSet dsResult = null;

                // The store kind is matched against the exact literal "药库"; any other value,
                // including null or the literal with extra spaces, falls through to the
                // secondary-store DAO.
                if (ckType == "药库")
                {
                    MedicStorageDAO storageDAO = new MedicStorageDAO(data);
                    // Both DAOs get the same three arguments, with the third fixed to true.
                    dsResult = storageDAO.FindbyCustom(strValue, outUnitID, true);
                }
                else
                {
                    TwoStorageDAO storageDAO = new TwoStorageDAO(data);
                    dsResult = storageDAO.FindbyCustom(strValue, outUnitID, true);
                }
                // One of the two branches always assigns dsResult, so the null initial value is
                // never returned.
                return dsResult;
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
        /// 按药品编号、批次、库房编号取某一批次药品的库存
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="batchSerial">批次</param>
        /// <param name="outStoreUnit">库房编号</param>
        /// <param name="ckType">库房类型</param>
        /// <returns></returns>
        public int GetKcsl(string leechdomNo, string batchSerial, string outStoreUnit, string ckType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            try
            {
                int kcsl = 0;
                // The same literal test as getStorageInfo picks the main-store proxy for "药库" and
                // the secondary-store proxy otherwise; the initial 0 is always overwritten,
                // because a proxy failure propagates as LogonException rather than leaving 0.
                if (ckType == "药库")
                {
                    MedicStorageProxy medikcxx = new MedicStorageProxy(data);
                    kcsl = medikcxx.getStorageAmount(leechdomNo, batchSerial, outStoreUnit);
                }
                else
                {
                    TwoStorageProxy twokcxx = new TwoStorageProxy(data);
                    kcsl = twokcxx.getTwoStorageAmount(leechdomNo, batchSerial, outStoreUnit);
                }
                return kcsl;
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
        /// 把对象插入到数据库
        /// </summary>
        /// <param name="outStoreRoomData">出库单数据</param>
        public void InsertOutStoreRoomData(OutStoreRoomData outStoreRoomData)
        {
            // dao is bound to data before Open; every DAO call below and the number generator run
            // on this one access, which is the access the transaction is begun on.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            data.Open();


            // Beginning the transaction before any write makes the requisition update and the
            // order insert commit or roll back together.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                //取得表头认可单号

                string strOutStorageNo = GetMaxOperationNo(data, outStoreRoomData.Tables[0].Rows[0]["OUTUNITID"].ToString());
                //添加表头
                string reqNo = strOutStorageNo;
                // Precondition: Tables[0] needs at least one row with OUTUNITID, which was read
                // just above to build the number; every header row then gets the same generated
                // number.
                for (int i = 0; i < outStoreRoomData.Tables[0].Rows.Count; i++)
                {
                    outStoreRoomData.Tables[0].Rows[i]["OutStorageNo"] = reqNo;
                }
                //更新药房申请单的认可单号
                string reququisitionNo = string.Empty;
                // The first detail row's incoming OutStorageNo is read before the loop below
                // overwrites it, because it carries a reference to a source requisition; an empty
                // detail table makes this line throw and the whole insert rolls back.
                reququisitionNo = outStoreRoomData.Tables[1].Rows[0]["OutStorageNo"].ToString();
                // An empty value and the literal "CK新单" both skip the requisition update.
                if (reququisitionNo != string.Empty && reququisitionNo != "CK新单")
                {
                    char[] splitArray = { '-' };
                    // Splitting on '-' turns "药房申请单-R12" into "药房申请单" and "R12"; only the second
                    // piece is used, so for "药房申请单-R12-3" the requisition updated is "R12".
                    string[] spiltString = reququisitionNo.Split(splitArray);
                    if (spiltString[0] == "药房申请单")
                    {
                        PharmacyRequLeechDAO requdao = new PharmacyRequLeechDAO(data);
                        // The trimmed requisition number is updated through the transaction's
                        // access, so a later failure in the insert undoes it.
                        requdao.updataByRequisitionNo(spiltString[1].Trim());
                    }
                }
                //为列表表赋认可单号
                for (int i = 0; i < outStoreRoomData.Tables[1].Rows.Count; i++)
                {
                    // Each detail row now carries the generated order number, replacing the
                    // requisition reference read earlier.
                    outStoreRoomData.Tables[1].Rows[i]["OutStorageNo"] = reqNo;
                }

                //为列表赋小账号
                int ismallStorageNo = 1;
                // Detail rows are numbered in table order starting at 1, so three rows get 1, 2
                // and 3 whatever values they arrived with.
                foreach (DataRow row in outStoreRoomData.Tables[1].Rows)
                {
                    row.BeginEdit();
                    row["SMALLSTORAGENO"] = ismallStorageNo;
                    row.EndEdit();
                    ismallStorageNo++;
                }

                // Header and detail rows are written in one DAO call, which must follow both
                // numbering passes so the stored rows carry the generated numbers.
                dao.insertEntity(outStoreRoomData);

                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before rethrowing, so neither the order nor the requisition change
                // remains, and then the error is wrapped as elsewhere.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 判断出库的数量和批次数量是否相符
        /// </summary>
        /// <param name="outStoreRoomData"></param>
        /// <returns></returns>
        public bool judgeOutStoreDataAmount(OutStoreRoomData outStoreRoomData)
        {
            // Pass-through of the DAO's amount check with no transaction; the bool is returned
            // exactly as the DAO computed it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            try
            {
                bool result = dao.judgeOutStoreDataAmount(outStoreRoomData);
                return result;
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
        /// Twin of judgeOutStoreDataAmount that calls the DAO's secondary-store check instead, with
        /// the same open, wrap and close pattern.
        /// </summary>
        public bool judgeTwoSatrageDataAmount(OutStoreRoomData outStoreRoomData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            try
            {
                bool result = dao.judgeTwoSatrageDataAmount(outStoreRoomData);
                return result;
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
        /// 出入库审核
        /// </summary>
        /// <param name="outStoreRoomData"></param>
        /// <param name="ChType"></param>
        public void InsertAudiPharmacyData(OutStoreRoomData outStoreRoomData, string ChType)
        {
            // Applies the stock movements chosen by ChType for one order, all within one
            // transaction on a single access.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            data.Open();


            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The audit flag is read for the first header row's OUTSTORAGENO; a value of "1"
                // throws, and the catch below rolls back and rethrows it as LogonException.
                string auditStateMark = dao.FindAuditStateMark(outStoreRoomData.Tables[0].Rows[0]["OUTSTORAGENO"].ToString());
                if (auditStateMark == "1")
                    throw new Exception("该出库单已经审核!");

                // ChType must equal one of the six case literals exactly; any other value runs no
                // DAO call, and the empty transaction still commits without error.
                switch (ChType)
                {
                    // The transfer to a pharmacy and the transfer to an office run the same four
                    // calls in the same order: UpdataStorageMidst, the two inserts, then
                    // UpdateOutStorageRoomData.
                    case "药库到药房":
                        dao.UpdataStorageMidst(outStoreRoomData);
                        dao.InsertLisetStorageData(outStoreRoomData);
                        dao.InsertCountStorageData(outStoreRoomData);
                        dao.UpdateOutStorageRoomData(outStoreRoomData);
                        break;
                    case "药库到科室":
                        dao.UpdataStorageMidst(outStoreRoomData);
                        dao.InsertLisetStorageData(outStoreRoomData);
                        dao.InsertCountStorageData(outStoreRoomData);
                        dao.UpdateOutStorageRoomData(outStoreRoomData);
                        break;
                    // The secondary-store case replaces the two inserts with InsertTwoStorageData
                    // and ends with UpdateTowStorageRoomData instead of UpdateOutStorageRoomData.
                    case "药库到二级库":
                        dao.UpdataStorageMidst(outStoreRoomData);
                        dao.InsertTwoStorageData(outStoreRoomData);
                        dao.UpdateTowStorageRoomData(outStoreRoomData);
                        break;
                    // Both cases from the secondary store use the same inserts as the main-store
                    // cases but end with UpdateForTwoStorageToPharmacy, for offices as well as
                    // pharmacies.
                    case "二级库到药房":
                        dao.UpdataStorageMidst(outStoreRoomData);
                        dao.InsertLisetStorageData(outStoreRoomData);
                        dao.InsertCountStorageData(outStoreRoomData);
                        dao.UpdateForTwoStorageToPharmacy(outStoreRoomData);
                        break;
                    case "二级库到科室":
                        dao.UpdataStorageMidst(outStoreRoomData);
                        dao.InsertLisetStorageData(outStoreRoomData);
                        dao.InsertCountStorageData(outStoreRoomData);
                        dao.UpdateForTwoStorageToPharmacy(outStoreRoomData);
                        break;
                    // External sale calls OutSaleUpdataStorageMidst instead of UpdataStorageMidst
                    // and makes no list or count inserts before updating the order.
                    case "药库外售":
                        dao.OutSaleUpdataStorageMidst(outStoreRoomData);
                        dao.UpdateOutStorageRoomData(outStoreRoomData);
                        break;
                }


                // All calls of the chosen case commit together; a failure in a later call rolls
                // back the earlier ones of the same case.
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
        /// 修改出库单
        /// </summary>
        /// <param name="outStoreRoomData"></param>
        public void UpdateOutStoreRoomData(OutStoreRoomData outStoreRoomData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            data.Open();


            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The order number comes from the first header row, and an audited order (flag
                // "1") is refused before updateEntity runs.
                string auditStateMark = dao.FindAuditStateMark(outStoreRoomData.Tables[0].Rows[0]["OUTSTORAGENO"].ToString());
                if (auditStateMark == "1")
                {
                    // The catch below catches this LogonException, rolls back, and wraps it again
                    // in another LogonException with the same message.
                    throw new LogonException("该出库单已审核,不能修改!");
                }

                // Writes the whole dataset through updateEntity inside the transaction;
                // batch-level reconciliation of quantities happens only in the three-argument
                // overload.
                dao.updateEntity(outStoreRoomData);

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
        /// 删除出库单
        /// </summary>
        /// <param name="outStoreRoomData"></param>
        /// <param name="outStorageNo"></param>
        public void deleEntityData(OutStoreRoomData outStoreRoomData, string outStorageNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            data.Open();


            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The audit check uses the outStorageNo argument rather than a number read from
                // the dataset, so callers must pass the number of the same order that
                // outStoreRoomData holds.
                string auditStateMark = dao.FindAuditStateMark(outStorageNo);
                if (auditStateMark == "1")
                {
                    throw new LogonException("该出库单已审核,不能删除!");
                }

                // deleteEntity runs only after the check passes; if it throws, the rollback leaves
                // nothing deleted.
                dao.deleteEntity(outStoreRoomData);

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
        /// 取得药品的转换比
        /// </summary>
        /// <param name="LeechdomNo"></param>
        /// <returns></returns>
        public int GetChangeRatio(string LeechdomNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            // The ratio comes from CodexChildDAO rather than OutStoreRoomDAO, on its own
            // short-lived access.
            CodexChildDAO dao = new CodexChildDAO(data);
            data.Open();
            // The initial 1 is overwritten by the DAO result; if the DAO throws, the exception is
            // rethrown as LogonException, so 1 is never returned as a fallback.
            int ratio = 1;
            try
            {
                ratio = dao.GetChangeRatio(LeechdomNo);
                return ratio;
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
        /// 生成医材库存批次数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillMedicStorageData(DataSet entityData)
        {
            // In-memory conversion with no database access, so there is no data access to open and
            // no finally block.
            try
            {
                MedicStorageData storageData = new MedicStorageData();
                // One storage row is created per detail row; an empty detail table yields an empty
                // storage table and never reads the header.
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    DataRow newrow = storageData.Tables[0].NewRow();
                    newrow["LEECHDOMNO"] = row["LEECHDOMNO"];
                    newrow["BATCHSERIAL"] = row["BATCHSERIAL"];
                    // Every new row takes its storeroom from the first header row's OUTUNITID, so
                    // the header must have a row whenever there is at least one detail row.
                    newrow["PHARMACYID"] = entityData.Tables[0].Rows[0]["OUTUNITID"];
                    newrow["BATCHNO"] = row["BATCHNO"];
                    newrow["BUYPRICE"] = row["BUYPRICE"];
                    newrow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    newrow["AMOUNT"] = row["AMOUNT"];
                    // STOCKUNITID and PUTPLACE are set to empty strings rather than copied, while
                    // PERIODVALIDITY is copied from the detail row's INVALIDATIONDATE column.
                    newrow["STOCKUNITID"] = "";
                    newrow["PERIODVALIDITY"] = row["INVALIDATIONDATE"];
                    newrow["PUTPLACE"] = "";

                    storageData.Tables[0].Rows.Add(newrow);
                }
                // The result's Tables[0] is the MedicStorageData table, whose new rows are in the
                // Added state.
                return storageData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 取得医材库存根据库房编号和医材编号
        /// </summary>
        /// <param name="pharmacyid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindMedicStorage(string pharmacyid, string leechdomno)
        {
            // Returns batch stock rows for one storeroom and item; the three-argument update calls
            // it mid-transaction, and it creates its own IDataAccess from the factory instead of
            // using the transaction's access.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            try
            {
                MedicStorageDAO leechdomDao = new MedicStorageDAO(data);
                return leechdomDao.FindMedicStorage(pharmacyid, leechdomno);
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
        /// 按医材编号汇总库存量
        /// </summary>
        /// <returns></returns>
        public DataSet FindStorageAmountByLeechdomNo(string leechdomNo)
        {
            // Returns the DAO's stock summary for one item number, opened and closed like the
            // other reads.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            try
            {
                MedicStorageDAO leechdomDao = new MedicStorageDAO(data);
                return leechdomDao.FindStorageAmountByLeechdomNo(leechdomNo);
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
        /// 返回开始时间至结束时间的出库单信息
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreroom(string StartTime, string EndTime)
        {
            // Time bounds are forwarded as strings exactly as received; any parsing or format
            // rules are left to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            try
            {
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutStoreroom(StartTime, EndTime);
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
        /// 返回出库确认报表
        /// </summary>
        /// <param name="outStorageNo">出库单号</param>
        /// <returns></returns>
        public DataSet FindOutReportInfo(string outStorageNo)
        {
            // Looks up report data for a single order number through the same open, wrap and close
            // pattern.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutReportInfo(outStorageNo);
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
        /// Builds an order number from a storeroom id of at most five characters, drawing the
        /// counter through the access passed in by the caller.
        /// </summary>
        private string GetMaxOperationNo(IDataAccess data, string storeroomID)
        {
            string result = "";
            string strOutStorageNo = "";
            if (storeroomID.Length > 5)
            {
                // Thrown before any counter is drawn; inside InsertOutStoreRoomData this leads to
                // a rollback and a LogonException.
                throw new Exception("出库单位编号不能大于5位!");
            }
            strOutStorageNo = "CK" + storeroomID;
            // The counter key uses the unpadded id, for example "CK12" for id "12", while the
            // returned number uses the padded form built below.
            result = OperationNo.GetMaxOperationNo(data, strOutStorageNo);
            //将认可单号补齐指定关联长度
            storeroomID = storeroomID.PadLeft(4, '0');
            strOutStorageNo = "CK" + storeroomID;
            // The counter string is padded so that prefix plus counter reach eleven characters:
            // "CK0012" has six, so "7" becomes "00007" and the result is "CK001200007"; a
            // five-character id leaves a width of four, and a counter already wider than the width
            // is kept whole, giving a longer number.
            result = result.PadLeft(11 - strOutStorageNo.Length, '0');
            strOutStorageNo = strOutStorageNo + result;

            return strOutStorageNo;
        }

        /// <summary>
        /// 科室使用统计表
        /// </summary>
        /// <param name="oututilid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetOfficeUse(string oututilid, string starttime, string endtime)
        {
            // Forwards the unit id and the two string bounds to the DAO's office usage query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            try
            {
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.GetOfficeUse(oututilid, starttime, endtime);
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
        /// Same pass-through as GetOfficeUse, but it calls the DAO's GetOfficeUseGether with the
        /// same three arguments.
        /// </summary>
        public DataSet GetOfficeUseGether(string oututilid, string starttime, string endtime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); // 数据访问对象
            data.Open();
            try
            {
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.GetOfficeUseGether(oututilid, starttime, endtime);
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
        /// 按科室返回时间内的医材出库汇总销售明细报表
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomSum(string StartTime, string EndTime, string officeId, string storeroomId)
        {
            // The arguments reach the DAO in the order they arrive: StartTime, EndTime, officeId,
            // storeroomId.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeLeechdomSum(StartTime, EndTime, officeId, storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 发药单/药剂(药库出库汇总表)查询
        /// </summary>
        /// <param name="StoreRoomID">药库编号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="MaterialFlag">医材标记</param>
        /// <returns></returns>
        public DataSet GetOutStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, Boolean MaterialFlag)
        {
            // The DateTime bounds and the MaterialFlag bool are forwarded unchanged; Open sits
            // inside the try, so its failures are wrapped as well.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);

                return dao.GetOutStoreRoomDataGather(StoreRoomID, StartTime, EndTime, MaterialFlag);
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
        /// 发药单/药剂(药库出库汇总表)查询
        /// </summary>
        /// <param name="StoreRoomID">药库编号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="MaterialFlag">医材标记</param>
        /// <returns></returns>
        public DataSet GetOutStoreRoomDataGatherFull(string StoreRoomID, DateTime StartTime, DateTime EndTime, int Mode, Boolean MaterialFlag)
        {
            // Extends GetOutStoreRoomDataGather with an int Mode that is passed straight to the
            // DAO, so only the DAO decides how Mode shapes the result.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);

                return dao.GetOutStoreRoomDataGatherFull(StoreRoomID, StartTime, EndTime, Mode, MaterialFlag);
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
        /// 在出入药房库存报表时使用
        /// </summary>
        /// <param name="PharmacyID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            // Overload filtered by PharmacyID; the DAO receives the id together with the two
            // DateTime bounds.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.GetInOutPharmacyGather(PharmacyID, StartTime, EndTime);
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
        /// Overload without a pharmacy id, calling the DAO overload that takes only the date range.
        /// </summary>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.GetInOutPharmacyGather(StartTime, EndTime);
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
        /// 药库系统——库存汇总表（医材/药剂）,根据库房，开始结束时间查找
        /// </summary>
        /// <param name="StoreRoomID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime)
        {
            // Pass-through for the stock summary by storeroom and DateTime range.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.GetLeechdomGather(StoreRoomID, StartTime, EndTime);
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
        /// 按药品编号返回时间内库出库信息，该药品编号为空表明全部药品
        /// </summary>
        /// <param name="storeroomId">药库编号</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // leechdomNo is forwarded untouched, so the handling of an empty value lies entirely
            // in the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutStoreroomInfo(storeroomId, leechdomNo, startTime, endTime);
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
        /// 医材记帐
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime)
        {
            // Two-argument overload; the overload below adds an officeId and calls the matching
            // DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeLeechdomInfo(StartTime, EndTime);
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
        /// 按科室名查询时间内有医材出库记录的科室
        /// </summary>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <param name="officeId">科室名称</param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime, string officeId)
        {
            // officeId is forwarded as received, without trimming or checking for empty.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeLeechdomInfo(StartTime, EndTime, officeId);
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
        /// 按办公室类型编号查询时间内有医材出库记录的科室
        /// </summary>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <param name="officeId">科室名称</param>
        /// <returns></returns>
        public DataSet FindOfficeMaterialInfo(string StartTime, string EndTime, string officeId)
        {
            // Same argument shape as FindOfficeLeechdomInfo, but it calls FindOfficeMaterialInfo
            // on the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeMaterialInfo(StartTime, EndTime, officeId);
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
        /// 查询科目领用医材明细报表
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="officeId">科室名称</param>
        /// <returns></returns>
        public DataSet FindOfficeMaterialDetailInfo(string StartTime, string EndTime, string officeId)
        {
            // Detail report keyed by officeId; FindOfficeMaterialDetailInfoByAcceptUnitId further
            // down is the variant keyed by accepting unit id.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeMaterialDetailInfo(StartTime, EndTime, officeId);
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
        /// 获取药剂库存信息
        /// </summary>
        /// <param name="storeroomId">药库编号</param>
        /// <returns></returns>
        public DataSet FindStorageInfo(string storeroomId)
        {
            // Uses MedicStorageDAO rather than OutStoreRoomDAO, so the data comes from the storage
            // side.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.FindStorageInfo(storeroomId);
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
        /// 获取科室药剂（医材）领用明细表
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="officeId">科室编号</param>
        /// <returns></returns>
        public DataSet FindOfficeGetLeechdomInfo(string StartTime, string EndTime, string officeId)
        {
            // Forwards the string bounds and office id to the DAO's usage detail query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeGetLeechdomInfo(StartTime, EndTime, officeId);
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
        ///设置药剂（医材）的停用状态
        /// </summary>
        /// <param name="storeroomId">药库编号</param>
        /// <param name="leechdomno">药剂（医材）编号</param>
        /// <param name="batchseria">批号</param>
        /// <param name="state">停用状态（ 1：停用 0：启用）</param>
        public void UpdateLeechdomStopState(string storeroomId, string leechdomno, string batchseria, string state)
        {
            // A write that runs without a SingleTransaction: the single DAO call either completes
            // on its own or throws, and state is passed as received with no check that it is "1"
            // or "0".
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                MedicStorageDAO dao = new MedicStorageDAO(data);
                dao.UpdateLeechdomStopState(storeroomId, leechdomno, batchseria, state);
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
        /// 获取药库发药给药房的汇总表
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindOutStorerommToPharmacySum(string StartTime, string EndTime, string storeroomId)
        {
            // Forwards the bounds and storeroom id to the DAO's pharmacy transfer summary.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutStorerommToPharmacySum(StartTime, EndTime, storeroomId);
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
        /// 查询科目领用医材明细报表,根据科室编号
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="acceptUnitId">科室编号</param>
        /// <returns></returns>
        public DataSet FindOfficeMaterialDetailInfoByAcceptUnitId(string StartTime, string EndTime, string acceptUnitId)
        {
            // Same report as FindOfficeMaterialDetailInfo but the DAO is queried by acceptUnitId.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeMaterialDetailInfoByAcceptUnitId(StartTime, EndTime, acceptUnitId);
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
        /// 查询科室药剂（医材）领用明细表
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string startTime, string endTime)
        {
            // Three-argument overload of FindOutStoreroomInfo without an item number, calling the
            // DAO overload of the same shape.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutStoreroomInfo(storeroomId, startTime, endTime);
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
        /// 查询药房药剂（医材）领取明细表
        ///<remarks>
        ///药剂(医材)编号不给图：药剂(医材)明细，不用return.
        ///药剂(医材)编号给定：根据编号对药剂(医材)进行元组明细查询
        /// </remarks>
        /// <param name="pharmacyId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyInStoreroomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            // All four strings are forwarded unchanged, so the two query modes in the remarks are
            // chosen inside the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindPharmacyInStoreroomInfo(pharmacyId, leechdomNo, startTime, endTime);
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
        /// 科室医材按品种统计表（汇总）
        /// </summary>
        /// <param name="StartTime">查询的起始时间</param>
        /// <param name="EndTime">查询的终止时间</param>
        /// <param name="acceptOfficeid">具体科室</param>
        /// <returns></returns>
        public DataSet FindOfficeGetMeterialDetail(string StartTime, string EndTime, string acceptOfficeid, string storeRoomid, string repocity)
        {
            // The five strings pass through in order, with repocity handed to the DAO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeGetMeterialDetail(StartTime, EndTime, acceptOfficeid, storeRoomid, repocity);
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
        ///  科室医材按科室统计表（汇总）
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="storeRoomid"></param>
        /// <param name="recipocity"></param>
        /// <returns></returns>
        public DataSet FindOfficeGetMeterial(string StartTime, string EndTime, string storeRoomid, string recipocity)
        {
            // Summary counterpart of FindOfficeGetMeterialDetail without an office filter; the
            // four strings are forwarded as received.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOfficeGetMeterial(StartTime, EndTime, storeRoomid, recipocity);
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
        /// 查询时间内药品的二级库存
        /// </summary>
        /// <param name="drugstoreid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindTwoStorage(string drugstoreid, string leechdomno)
        {
            // Uses TwoStorageDAO, so stock comes from the secondary store, and the only arguments
            // are a store id and an item number.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                TwoStorageDAO dao = new TwoStorageDAO(data);
                return dao.FindTwoStorage(drugstoreid, leechdomno);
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
        /// 取得药品出库汇总表,或药品所属科室的汇总表
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindLeechdomSum(string StartTime, string EndTime, bool office, string storeroomId)
        {
            // office is a bool here, whereas GetOfficeLeechdomInfo forwards a string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindLeechdomSum(StartTime, EndTime, office, storeroomId);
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
        /// 药剂出库数据（按库房分）
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet QueryLeechdomApplyInRecord(string AcceptOfficeID, string leechdomType, string startTime, string endTime)
        {
            // Forwards the accepting office, item type and string bounds to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.QueryLeechdomApplyInRecord(AcceptOfficeID, leechdomType, startTime, endTime);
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
        /// 查询药剂库出库明细报表：医保/非医保药品出库汇总表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="findRange"></param>
        /// <param name="leechdomclass"></param>
        /// <returns></returns>
        public DataSet FindStockUnitSellCollectionReport(String startTime, String endTime, String findRange, String leechdomclass, string stockUnit)
        {
            // The five strings are forwarded to the DAO in the order received.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);

                return dao.FindStockUnitSellCollectionReport(startTime, endTime, findRange, leechdomclass, stockUnit);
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
        /// 医材出库账本报表统计
        /// </summary>
        /// <param name="outUnitID">库房号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOutStoreroomSumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            // Forwards the unit, office and string bounds to the DAO's ledger summary.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindMaterialOutStoreroomSumInfo(outUnitID, officeId, startTime, endTime);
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
        /// 回收药剂用途明细汇总表
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <param name="LeechdomuseList">用途列表</param>
        /// <returns></returns>
        public DataSet getMateriaSumInfoByLeechdomuse(string startTime, string endTime , ArrayList  LeechdomuseList )
        {
            // The ArrayList is forwarded as is; this layer neither copies nor validates it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.getMateriaSumInfoByLeechdomuse( startTime, endTime,LeechdomuseList );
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
        /// 通过通配符查询出库子药剂库存信息
        /// <remarks>添加合计行</remarks>
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="outUnitID"></param>
        /// <param name="ckType"></param>
        /// <returns></returns>
        public DataSet FindGatherLeechdomStorage(string strValue, string outUnitID, string ckType)
        {
            // Same "药库" dispatch as getStorageInfo, but both DAOs are called with only the search
            // value and the store unit.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DataSet dsResult = null;

                if (ckType == "药库")
                {
                    MedicStorageDAO storageDAO = new MedicStorageDAO(data);
                    dsResult = storageDAO.FindGatherLeechdomStorage(strValue, outUnitID);
                }
                else
                {
                    TwoStorageDAO storageDAO = new TwoStorageDAO(data);
                    dsResult = storageDAO.FindGatherLeechdomStorage(strValue, outUnitID);
                }
                return dsResult;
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
        /// 医材科室领用历月统计表明细
        /// </summary>
        /// <param name="outUnitID">库房编号</param>
        /// <param name="officeId">科室编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOfficeLyDetailInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            // Detail half of a pair; FindMaterialOfficeLySumInfo below takes the same four
            // arguments for the summary.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindMaterialOfficeLyDetailInfo(outUnitID, officeId, startTime, endTime);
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
        /// 医材科室领用历月统计表（汇总）
        /// </summary>
        /// <param name="outUnitID">库房编号</param>
        /// <param name="officeId">科室编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOfficeLySumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            // Summary half of the pair with FindMaterialOfficeLyDetailInfo, same arguments and
            // same pattern.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindMaterialOfficeLySumInfo(outUnitID, officeId, startTime, endTime);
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
        /// 药剂中的抗生素/激素、毒麻药品
        /// </summary>
        /// <param name="officeId">部门编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindDzyhpInfo(string officeId, string startTime, string endTime)
        {
            // Forwards the office id and string bounds to the DAO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindDzyhpInfo(officeId, startTime, endTime);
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
        /// 查询返回出库单
        /// </summary>
        /// <param name="outstorageNo">出库单号</param>
        /// <returns></returns>
        public OutStoreRoomData FindByOutStorageNo(string outstorageNo, string officeType, string storeroomId)
        {
            // Returns the DAO's typed OutStoreRoomData directly, without the PACKAMOUNT pass done
            // in FindByCustom.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindByOutStorageNo(outstorageNo, officeType, storeroomId);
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
        /// 修改出库单
        /// </summary>
        /// <param name="outStoreRoomData"></param>
        /// <param name="UIData"></param>
        /// <param name="UIDelData"></param>
        public void UpdateOutStoreRoomData(OutStoreRoomData outStoreRoomData, OutStoreRoomData UIData, OutStoreRoomData UIDelData)
        {
            // Reconciles an edited order in one transaction. outStoreRoomData carries the header
            // and the detail rows added on screen, UIData carries the on-screen detail rows with
            // their change states, and UIDelData carries the rows to remove.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // Audited orders are refused before any delete or update; the thrown
                // LogonException is wrapped again by the catch below.
                string auditStateMark = dao.FindAuditStateMark(outStoreRoomData.Tables[0].Rows[0]["OUTSTORAGENO"].ToString());
                if (auditStateMark == "1")
                {
                    throw new LogonException("该出库单已审核,不能修改!");
                }

                //删除在数据库存在而画面上没有的数据
                if (UIDelData.Tables[1].Rows.Count != 0)
                {
                    // Removed rows are deleted first, before any quantity is redistributed among
                    // the remaining rows.
                    dao.DelGatherOutStoreRoomData(UIDelData.Tables[1]);
                }
                // Clone copies only the schema of the detail table; the two added columns hold the
                // old quantity and a tag from 1 to 4 describing each edited row.
                DataTable tempTab = outStoreRoomData.Tables[1].Clone();
                tempTab.Columns.Add("OLDAMOUNT", typeof(int));
                tempTab.Columns.Add("UpdateTag", typeof(int));
                // a counts imported rows, so tempTab.Rows[a] is always the row just imported for
                // the current edited row.
                int a = 0;
                foreach (DataRow row in UIData.Tables[1].Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        // ImportRow copies the edited row with its current values and Modified
                        // state, and RejectChanges then restores the screen row to its original
                        // values. From here on, row holds the values before the edit and
                        // tempTab.Rows[a] the values after it.
                        tempTab.ImportRow(row);
                        row.RejectChanges();
                        #region 调拨数量
                        // The same item number before and after the edit leads to tag 1, 2 or 3; a
                        // changed item number gives tag 4.
                        if (tempTab.Rows[a]["LEECHDOMNO"].ToString().Equals(row["LEECHDOMNO"].ToString()))
                        {//同批次更新
                            // Equal quantities give tag 1; the last row and Rows[a] are the same
                            // row here, because a has not yet been incremented.
                            if (Convert.ToInt32(tempTab.Rows[a]["AMOUNT"]) == Convert.ToInt32(row["AMOUNT"]))//调拨数量未变,金额可能变,其他信息肯定是变了
                                tempTab.Rows[tempTab.Rows.Count - 1]["UpdateTag"] = 1;
                            else//修改练单总数量
                            {
                                // A smaller new quantity gives tag 2 and a larger one tag 3: with
                                // an old quantity of 10, editing to 6 gives tag 2 and editing to
                                // 14 gives tag 3, with OLDAMOUNT 10 in both cases.
                                if (Convert.ToInt32(tempTab.Rows[a]["AMOUNT"]) < Convert.ToInt32(row["AMOUNT"]))//练单明细数量减少,需减少库房调拨数量
                                    tempTab.Rows[a]["UpdateTag"] = 2;
                                if (Convert.ToInt32(tempTab.Rows[a]["AMOUNT"]) > Convert.ToInt32(row["AMOUNT"]))//练单明细数量增加,需追加调拨数量
                                    tempTab.Rows[a]["UpdateTag"] = 3;
                                //记录原来的数量
                                tempTab.Rows[a]["OLDAMOUNT"] = row["AMOUNT"];
                            }
                        }
                        else//不同批次的调拨
                            tempTab.Rows[a]["UpdateTag"] = 4;
                        #endregion
                        // Incremented only for Modified rows, which keeps a aligned with tempTab.
                        a++;
                    }
                }
                // Accepting here marks every tag and OLDAMOUNT value as unchanged, so the later
                // GetChanges on tempTab sees only rows edited after this point, namely the tag 3
                // rows whose MONEY is recalculated.
                tempTab.AcceptChanges();

                #region
                // Each tempTab row receives exactly one tag, so the three selections together
                // cover all edited rows; tag 1 rows are written through
                // UpdateGatherOutStoreRoomData without touching stock.
                DataRow[] UpdateRows = tempTab.Select("UpdateTag=1");
                //数量修改
                DataRow[] changeRows = tempTab.Select("UpdateTag=2 OR UpdateTag=3");
                //增删不同批次
                DataRow[] newRows = tempTab.Select("UpdateTag=4");

                //修改不需增减药库
                if (UpdateRows.Length != 0)
                    dao.UpdateGatherOutStoreRoomData(UpdateRows);


                #region 处理数量修改的,调拨药库
                // amount holds the quantity still to be removed (tag 2) or added (tag 3) for the
                // current row.
                int amount;

                #region 修改药库身上数量
                // New detail numbers start one past the order's highest: with a maximum of 5 the
                // first new row gets 6. The counter keeps rising across the tag 3 rows, then the
                // added rows, then the tag 4 rows.
                int smallNo = dao.FindMaxSmallNo(UIData.Tables[0].Rows[0]["OUTSTORAGENO"].ToString()) + 1;

                if (changeRows.Length != 0)
                {
                    Sylatro.Framework.Common.UnitToPack utp = new Sylatro.Framework.Common.UnitToPack();
                    // newData starts with a copy of the header row; AcceptChanges marks it
                    // Unchanged, so only detail rows added below are in the Added state when
                    // insertOutListData runs.
                    OutStoreRoomData newData = new OutStoreRoomData();
                    newData.Tables[0].ImportRow(outStoreRoomData.Tables[0].Rows[0]);
                    newData.AcceptChanges();

                    foreach (DataRow row in changeRows)
                    {
                        #region 领用明细比出库少,则调拨出库药剂
                        // Fetches the existing detail rows of this order and item; ds4Del gets the
                        // same schema to collect rows that will be deleted.
                        DataSet dsKc = dao.FindSameLeechdomDiffBatchnoData(row["OUTSTORAGENO"].ToString(), row["LEECHDOMNO"].ToString());
                        DataSet ds4Del = dsKc.Clone();
                        ds4Del.Tables[0].Rows.Clear();

                        // With a single existing row the new quantity is written directly, for tag
                        // 2 and tag 3 alike and without a stock check: AMOUNT 6 at a retail price
                        // of 2.50 gives MONEY 15.00.
                        if (dsKc.Tables[0].Rows.Count == 1) //只有一个批次
                        {
                            dsKc.Tables[0].Rows[0].BeginEdit();
                            dsKc.Tables[0].Rows[0]["AMOUNT"] = Convert.ToInt32(row["AMOUNT"]);
                            dsKc.Tables[0].Rows[0]["MONEY"] = (Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["AMOUNT"]));
                            dsKc.Tables[0].Rows[0].EndEdit();
                        }
                        else
                        {
                            if (Convert.ToInt32(row["UpdateTag"]) == 2)//减少调拨数量
                            {
                                // The reduction is old minus new, for example 8 − 4 = 4, and rows
                                // are consumed in the order the DAO returned them.
                                amount = Convert.ToInt32(row["OLDAMOUNT"]) - Convert.ToInt32(row["AMOUNT"]);
                                foreach (DataRow childrow in dsKc.Tables[0].Rows)
                                {
                                    // A row larger than the remaining reduction is cut and the
                                    // walk stops; otherwise the whole row is queued for deletion
                                    // and its quantity subtracted. With rows of 3 and 5 and a
                                    // reduction of 4, the 3 is deleted and the 5 becomes 4. A row
                                    // exactly equal to the remainder is also deleted, and the next
                                    // row is rewritten with its own amount.
                                    if (Convert.ToInt32(childrow["AMOUNT"]) > amount)
                                    {
                                        int chamount = Convert.ToInt32(childrow["AMOUNT"]) - amount;
                                        childrow.BeginEdit();
                                        childrow["AMOUNT"] = chamount;
                                        childrow["MONEY"] = Convert.ToDecimal(row["RETAILPRICE"]) * chamount;
                                        childrow.EndEdit();
                                        break;
                                    }
                                    else
                                    {
                                        amount -= Convert.ToInt32(childrow["AMOUNT"]);
                                        ds4Del.Tables[0].ImportRow(childrow);
                                    }
                                }
                            }
                            else
                            {
                                // For an increase, the first existing row's batch is checked
                                // first; amount is new minus old, which is 4 when going from 10 to
                                // 14.
                                DataRow drrow = dsKc.Tables[0].Rows[0];
                                amount = Convert.ToInt32(row["AMOUNT"]) - Convert.ToInt32(row["OLDAMOUNT"]);
                                // Stock is read through FindMedicStorage, which opens its own
                                // IDataAccess, for the storeroom in the copied header's OUTUNITID.
                                DataSet dsMS = FindMedicStorage(newData.Tables[0].Rows[0]["OUTUNITID"].ToString(), row["LEECHDOMNO"].ToString());
                                DataRow[] drs = dsMS.Tables[0].Select("BATCHSERIAL='" + drrow["BATCHSERIAL"].ToString() + "'");

                                // A missing batch throws, which rolls back every write already
                                // made in this update, including the deletions above.
                                if (drs.Length == 0)
                                {
                                    throw new LogonException("当前库房中不存在医材<" + row["LEECHDOMNAME"].ToString() + ">、批次<" + drrow["BATCHSERIAL"].ToString() + ">的记录！");
                                }
                                // a1 is the batch's stock minus the new quantity, and when it is
                                // at least the increase the row only gets its MONEY recalculated.
                                // With stock 30, new quantity 14 and increase 4, a1 is 16 and no
                                // extra rows are created.
                                int a1 = Convert.ToInt32(drs[0]["AMOUNT"]) - Convert.ToInt32(row["AMOUNT"]);
                                //药库的调拨量 与 其他同行调拨量之和,的总量 是否 <需增发量 
                                if (!(a1 < amount))
                                {

                                    //把增发数量消化了,就结束吧
                                    row.BeginEdit();
                                    // This edit marks the tempTab row Modified, which is how it
                                    // reaches ReDistributeBatcherialAmount after the loop.
                                    row["MONEY"] = Convert.ToInt32(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                                    row.EndEdit();
                                }
                                else
                                {
                                    // Otherwise the increase is supplied as new detail rows from
                                    // later batches that still hold stock: those whose BATCHSERIAL
                                    // is greater than the first batch's, taken in ascending
                                    // BATCHSERIAL order.
                                    DataRow[] batchRows = dsMS.Tables[0].Select("AMOUNT>0 AND BATCHSERIAL>'" + drrow["BATCHSERIAL"].ToString() + "'", "BATCHSERIAL");
                                    foreach (DataRow batchRow in batchRows)
                                    {
                                        DataRow newrow = newData.Tables[1].NewRow();
                                        newrow["OUTSTORAGENO"] = row["OUTSTORAGENO"];
                                        newrow["SMALLSTORAGENO"] = smallNo;
                                        newrow["LEECHDOMNO"] = row["LEECHDOMNO"];
                                        newrow["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                                        newrow["BATCHSERIAL"] = batchRow["BATCHSERIAL"];
                                        newrow["BATCHNO"] = batchRow["BATCHNO"];
                                        newrow["BUYPRICE"] = batchRow["BUYPRICE"];
                                        newrow["WHOLESALEPRICE"] = batchRow["WHOLESALEPRICE"];
                                        newrow["RETAILPRICE"] = row["RETAILPRICE"];
                                        // The pack retail price is the retail price times
                                        // CHANGERATIO, computed in double, for example 0.5 × 20 =
                                        // 10.
                                        newrow["PACKRETAILPRICE"] = double.Parse(row["RETAILPRICE"].ToString()) * double.Parse(row["CHANGERATIO"].ToString());
                                        newrow["STORAGEAMOUNT"] = batchRow["AMOUNT"];
                                        // MONEY uses the smaller of the batch stock and the
                                        // remaining need, which matches the AMOUNT set below in
                                        // both branches.
                                        newrow["MONEY"] = Math.Min(Convert.ToInt32(batchRow["AMOUNT"]), amount) * Convert.ToDecimal(row["RETAILPRICE"]);
                                        newrow["STOCKUNITID"] = batchRow["STOCKUNITID"];
                                        newrow["VALIDITY"] = batchRow["PERIODVALIDITY"];
                                        newrow["BARCODE"] = batchRow["BARCODE"];
                                        newrow["PRODUCTAREA"] = batchRow["PRODUCTAREA"];
                                        newrow["RECIPROCITY"] = row["LEECHDOMCLASS"];
                                        newrow["SPECS"] = row["SPECS"];
                                        newrow["PACK"] = row["PACK"];
                                        newrow["UNIT"] = row["UNIT"];
                                        newrow["CHANGERATIO"] = row["CHANGERATIO"];

                                        // A batch smaller than the remaining need is taken whole
                                        // and the loop moves on. With a need of 4 and batches of 3
                                        // and 10, rows of 3 and 1 are created and smallNo rises by
                                        // 2.
                                        if (Convert.ToInt32(batchRow["AMOUNT"]) < amount)
                                        {
                                            newrow["AMOUNT"] = batchRow["AMOUNT"];
                                            newrow["BUYMONEY"] = Convert.ToInt32(batchRow["AMOUNT"]) * Convert.ToDecimal(batchRow["BUYPRICE"]);
                                            newrow["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(batchRow["AMOUNT"]));
                                            newData.Tables[1].Rows.Add(newrow);

                                            amount -= Convert.ToInt32(batchRow["AMOUNT"]);
                                            smallNo++;
                                            continue;
                                        }
                                        else
                                        {
                                            // The final batch supplies exactly the remaining
                                            // quantity, and the walk ends.
                                            newrow["AMOUNT"] = amount;
                                            newrow["BUYMONEY"] = Convert.ToDecimal(amount) * Convert.ToDecimal(batchRow["BUYPRICE"]);
                                            newrow["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), amount);
                                            newData.Tables[1].Rows.Add(newrow);
                                            smallNo++;
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        #endregion

                        // Rows of dsKc left in the Modified state by the rewrite or the cut above
                        // are collected here; GetChanges returns null when none changed, so the
                        // update call is skipped.
                        DataSet ds994 = dsKc.GetChanges(DataRowState.Modified);
                        //新明细与原明细批次一致的使用修改方法
                        if (ds994 != null)
                            dao.ReDistributeBatcherialAmount(ds994);

                        //需删除
                        if (ds4Del.Tables[0].Rows.Count != 0)
                            dao.DelGatherOutStoreRoomData(ds4Del.Tables[0]);
                    }

                    //出库明细追加时,使用插入方法
                    if (newData.Tables[1].Rows.Count != 0)
                        dao.insertOutListData(newData);
                }
                #endregion

                //changeRows分支的后继
                DataTable DateForReDistribute = tempTab.GetChanges(DataRowState.Modified);
                // tempTab rows changed after AcceptChanges, which are the tag 3 rows whose MONEY
                // was recalculated, are redistributed here; a null result means there were none.
                if (DateForReDistribute != null)
                {
                    DataSet ds900 = new DataSet();
                    // GetChanges returns a new table that belongs to no DataSet, which is why it
                    // can be added to ds900.
                    ds900.Tables.Add(DateForReDistribute);

                    if (ds900.Tables[0].Rows.Count != 0)
                        dao.ReDistributeBatcherialAmount(ds900);
                }

                //处理新增的即原来没有现在有的
                if (outStoreRoomData.Tables[1].Rows.Count != 0)
                {
                    // Rows added on screen are numbered after any rows created for tag 3; if those
                    // took 6 and 7, two added rows get 8 and 9.
                    foreach (DataRow newRow in outStoreRoomData.Tables[1].Rows)
                    {
                        newRow.BeginEdit();
                        newRow["SMALLSTORAGENO"] = smallNo;
                        newRow.EndEdit();
                        smallNo++;
                    }
                }

                #endregion

                if (newRows.Length != 0)
                {
                    DataSet MedicData = null;
                    foreach (DataRow row in newRows)
                    {
                        // For each tag 4 row, the stock of its item is read for the UIData
                        // header's storeroom and split across batches. The new rows are appended
                        // to outStoreRoomData, and smallNo advances through the ref parameter.
                        MedicData = FindMedicStorage(UIData.Tables[0].Rows[0]["OUTUNITID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim());
                        OraganizeOutStoreroomDetailData(outStoreRoomData, MedicData, row, ref smallNo);
                    }
                }
                #endregion

                // updateEntity writes outStoreRoomData, which by now includes the rows added on
                // screen and the rows built for tag 4.
                dao.updateEntity(outStoreRoomData);

                // The commit covers the DAO writes on this access, while the stock reads made
                // through FindMedicStorage used separate accesses.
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
        /// Splits one requested quantity across stock batches and appends one detail row per batch
        /// used. smallStorageNo rises by one per row, so the caller's numbering continues.
        /// </summary>
        private void OraganizeOutStoreroomDetailData(OutStoreRoomData OutStoreRoomDetailData, DataSet dsKc, DataRow reqRow, ref int smallStorageNo)
        {
            int count = 0;
            //以先进先出原则整理库存
            Sylatro.Framework.Common.UnitToPack utp = new Sylatro.Framework.Common.UnitToPack();
            //取得领用医剂(材)数量
            int reqNum = Convert.ToInt32(reqRow["AMOUNT"]);
            // Only batches with positive stock are considered, and they are sorted by BATCHSERIAL
            // in ascending order.
            DataRow[] drsSort = dsKc.Tables[0].Select("AMOUNT>0", "BATCHSERIAL");
            foreach (DataRow drSort in drsSort)
            {
                count += Convert.ToInt32(drSort["AMOUNT"]);
            }
            foreach (DataRow drSort in drsSort)
            {
                // A batch holding at least the remaining request supplies all of it, and the
                // method returns. For a request of 12 with batches of 5 and 10, the first row
                // takes 5 and the second takes 7.
                if (Convert.ToInt32(drSort["AMOUNT"]) >= reqNum)
                {
                    DataRow newrow = OutStoreRoomDetailData.Tables[1].NewRow();
                    newrow["OUTSTORAGENO"] = reqRow["OUTSTORAGENO"];
                    newrow["SMALLSTORAGENO"] = smallStorageNo;
                    newrow["LEECHDOMNO"] = reqRow["LEECHDOMNO"];
                    newrow["LEECHDOMNAME"] = reqRow["LEECHDOMNAME"];
                    newrow["BATCHSERIAL"] = drSort["BATCHSERIAL"];
                    newrow["BATCHNO"] = drSort["BATCHNO"];
                    newrow["BUYPRICE"] = drSort["BUYPRICE"];
                    newrow["WHOLESALEPRICE"] = drSort["WHOLESALEPRICE"];
                    newrow["RETAILPRICE"] = reqRow["RETAILPRICE"];
                    newrow["PACKRETAILPRICE"] = double.Parse(reqRow["RETAILPRICE"].ToString()) * double.Parse(reqRow["CHANGERATIO"].ToString());
                    // AMOUNT is the remaining request, while STORAGEAMOUNT records the whole stock
                    // of the batch.
                    newrow["AMOUNT"] = reqNum;
                    newrow["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(reqRow["CHANGERATIO"]), reqNum);
                    newrow["STORAGEAMOUNT"] = drSort["AMOUNT"];
                    // Retail money uses the request row's price and buy money uses the batch's
                    // price: 7 units at 2.50 retail and 1.80 buy give 17.50 and 12.60.
                    newrow["MONEY"] = Convert.ToInt32(reqNum) * Convert.ToDecimal(reqRow["RETAILPRICE"]);
                    newrow["BUYMONEY"] = Convert.ToInt32(reqNum) * Convert.ToDecimal(drSort["BUYPRICE"]);
                    newrow["STOCKUNITID"] = drSort["STOCKUNITID"];
                    newrow["VALIDITY"] = drSort["PERIODVALIDITY"];
                    newrow["BARCODE"] = drSort["BARCODE"];
                    newrow["PRODUCTAREA"] = drSort["PRODUCTAREA"];
                    newrow["RECIPROCITY"] = reqRow["LEECHDOMCLASS"];
                    newrow["SPECS"] = reqRow["SPECS"];
                    newrow["PACK"] = reqRow["PACK"];
                    newrow["UNIT"] = reqRow["UNIT"];
                    newrow["CHANGERATIO"] = reqRow["CHANGERATIO"];
                    OutStoreRoomDetailData.Tables[1].Rows.Add(newrow);
                    // Advanced before returning, so the caller's next row gets a fresh number.
                    smallStorageNo++;
                    return;
                }
                else
                {
                    DataRow newrow = OutStoreRoomDetailData.Tables[1].NewRow();
                    newrow["OUTSTORAGENO"] = reqRow["OUTSTORAGENO"];
                    newrow["SMALLSTORAGENO"] = smallStorageNo;
                    newrow["LEECHDOMNO"] = reqRow["LEECHDOMNO"];
                    newrow["LEECHDOMNAME"] = reqRow["LEECHDOMNAME"];
                    newrow["BATCHSERIAL"] = drSort["BATCHSERIAL"];
                    newrow["BATCHNO"] = drSort["BATCHNO"];
                    newrow["BUYPRICE"] = drSort["BUYPRICE"];
                    newrow["WHOLESALEPRICE"] = drSort["WHOLESALEPRICE"];
                    newrow["RETAILPRICE"] = reqRow["RETAILPRICE"];
                    newrow["PACKRETAILPRICE"] = double.Parse(reqRow["RETAILPRICE"].ToString()) * double.Parse(reqRow["CHANGERATIO"].ToString());
                    // A smaller batch is taken whole, with its entire stock as AMOUNT and both
                    // money values based on that stock.
                    newrow["AMOUNT"] = drSort["AMOUNT"];
                    newrow["PACKAMOUNT"] = utp.GetPackAmount(Convert.ToInt32(reqRow["CHANGERATIO"]), Convert.ToInt32(drSort["AMOUNT"]));
                    newrow["STORAGEAMOUNT"] = drSort["AMOUNT"];
                    newrow["MONEY"] = Convert.ToInt32(drSort["AMOUNT"]) * Convert.ToDecimal(reqRow["RETAILPRICE"]);
                    newrow["BUYMONEY"] = Convert.ToInt32(drSort["AMOUNT"]) * Convert.ToDecimal(drSort["BUYPRICE"]);
                    newrow["STOCKUNITID"] = drSort["STOCKUNITID"];
                    newrow["VALIDITY"] = drSort["PERIODVALIDITY"];
                    newrow["BARCODE"] = drSort["BARCODE"];
                    newrow["PRODUCTAREA"] = drSort["PRODUCTAREA"];
                    newrow["RECIPROCITY"] = reqRow["LEECHDOMCLASS"];
                    newrow["SPECS"] = reqRow["SPECS"];
                    newrow["PACK"] = reqRow["PACK"];
                    newrow["UNIT"] = reqRow["UNIT"];
                    newrow["CHANGERATIO"] = reqRow["CHANGERATIO"];
                    OutStoreRoomDetailData.Tables[1].Rows.Add(newrow);
                    // The remaining request shrinks by the batch's stock before the next, higher
                    // BATCHSERIAL is tried.
                    reqNum -= Convert.ToInt32(drSort["AMOUNT"]);
                    smallStorageNo++;
                }
            }
        }
        /// <summary>
        ///查询药剂(医材)出库的批号信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public DataSet FindOutStoreInfo(string officeId, string leechdomNo)
        {
            // Forwards the office id and item number to the DAO's batch-number lookup.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO dao = new OutStoreRoomDAO(data);
                return dao.FindOutStoreInfo(officeId, leechdomNo);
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
        /// 额外输液明细账
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="outOfficeID"></param>
        /// <returns></returns>
        public DataSet FindYcsyInfo(string startTime, string endTime, string outOfficeID)
        {
            // Forwards the string bounds and outgoing office id to the DAO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO storeRoomDAO = new OutStoreRoomDAO(data);
                return storeRoomDAO.FindYcsyInfo(startTime, endTime, outOfficeID);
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
        /// 静脉用液统计
        /// </summary>
        public DataSet GetVenaLiquidQueryResult(string OfficeID, string LEECHDOMNO, DateTime StartTime, DateTime EndTime)
        {
            // OfficeID, LEECHDOMNO and the DateTime bounds go to the DAO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO storeRoomDAO = new OutStoreRoomDAO(data);
                return storeRoomDAO.GetVenaLiquidQueryResult(OfficeID, LEECHDOMNO, StartTime, EndTime);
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
        /// 出（入）库 根据条码查库存
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataSet GetOutStockByBarCode(string barcode)
        {
            // Passes the barcode to the DAO as received, without trimming or checking for empty.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                OutStoreRoomDAO storeRoomDAO = new OutStoreRoomDAO(data);
                return storeRoomDAO.GetOutStockByBarCode(barcode);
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
    }
}
