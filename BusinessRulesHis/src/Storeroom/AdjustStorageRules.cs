/*
 * Business-layer entry points for stock counting and price adjustment. Each query or update method
 * takes a connection from DataAccessFactory, opens it, and passes it to a DAO or proxy that does
 * the data work. It closes the connection in a finally block and rethrows any failure as
 * LogonException. Many methods pick the DAO or proxy from a Type string such as "药库", "二级库" or
 * "药房". Methods that write begin one SingleTransaction before their DAO calls and roll it back on
 * any exception before rethrowing.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Common;
using System.Data;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// 生成库存盘点(调价)业务逻辑层类
    /// </summary>
    /// <FuncName>
    /// 生成库存盘点(调价)业务逻辑层类
    /// </FuncName>
    /// <CreatDate>
    /// 2009-10-13
    /// </CreatDate>
    public class AdjustStorageRules
    {
        public AdjustStorageRules()
        {
        }
        #region 获取库存原始总账数据
        /// <summary>
        ///  获取库存原始总账数据
        /// </summary>
        /// <param name="InventoryDeptID">药剂科室代码</param>
        /// <param name="InventoryDate">出库日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindAdjustMed(string InventoryDeptID, string InventoryDate)
        {
            // Department and date go straight to AdjustStorageDAO.FindAdjustMed; the date stays a
            // string here and is neither parsed nor checked.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try here, so a failure to open is not wrapped;
            // GetAdjustStorageStoreRoomDataGather and the others that open inside the try also
            // wrap a failed open as LogonException.
            conn.Open();
            try
            {
                AdjustStorageDAO ObjectRow = new AdjustStorageDAO(conn);
                return ObjectRow.FindAdjustMed(InventoryDeptID, InventoryDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 库存盘点查询药品
        /// <summary>
        /// 库存盘点查询药品
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public DataSet FindAdjustStorageMedic(string Type, string deptID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DataSet ds = new DataSet();
                // Type selects the proxy, with "药库" and "库房" sharing MedicStorageProxy; every
                // branch passes null as the first FindByCustom argument and deptID as the second.
                switch (Type)
                {
                    case "药库":
                    case "库房":
                        {
                            MedicStorageProxy proxy = new MedicStorageProxy(conn);
                            ds = proxy.FindByCustom(null, deptID);
                        }
                        break;
                    case "二级库":
                        {
                            TwoStorageProxy proxy = new TwoStorageProxy(conn);
                            ds = proxy.FindByCustom(null, deptID);
                        }
                        break;
                    case "药房":
                        {
                            ListDrugStorageProxy proxy = new ListDrugStorageProxy(conn);
                            ds = proxy.FindByCustom(null, deptID);
                        }
                        break;
                }
                // When no case matched, ds is still the DataSet created above, so the caller gets
                // a non-null result with zero tables.
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        /// <summary>
        /// Same Type dispatch as the two-argument overload, except that "临床" is also routed to
        /// ListDrugStorageProxy. ShowZero false gives the same FindByCustom calls that overload
        /// makes.
        /// </summary>
        public DataSet FindAdjustStorageMedic(string Type, string deptID, bool ShowZero)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DataSet ds = new DataSet();
                if (!ShowZero)
                {
                    switch (Type)
                    {
                        case "药库":
                        case "库房":
                            {
                                MedicStorageProxy proxy = new MedicStorageProxy(conn);
                                ds = proxy.FindByCustom(null, deptID);
                            }
                            break;
                        case "二级库":
                            {
                                TwoStorageProxy proxy = new TwoStorageProxy(conn);
                                ds = proxy.FindByCustom(null, deptID);
                            }
                            break;
                        case "药房":
                        case "临床":
                            {
                                ListDrugStorageProxy proxy = new ListDrugStorageProxy(conn);
                                ds = proxy.FindByCustom(null, deptID);
                            }
                            break;
                    }
                }
                else
                {
                    // The ShowZero branch mirrors the one above case for case, changing only
                    // FindByCustom to FindCodexInfo.
                    switch (Type)
                    {
                        case "药库":
                        case "库房":
                            {
                                MedicStorageProxy proxy = new MedicStorageProxy(conn);
                                ds = proxy.FindCodexInfo(null, deptID);
                            }
                            break;
                        case "二级库":
                            {
                                TwoStorageProxy proxy = new TwoStorageProxy(conn);
                                ds = proxy.FindCodexInfo(null, deptID);
                            }
                            break;
                        case "药房":
                        case "临床":
                            {
                                ListDrugStorageProxy proxy = new ListDrugStorageProxy(conn);
                                ds = proxy.FindCodexInfo(null, deptID);
                            }
                            break;
                    }
                }
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion 

        #region 查询物质是否加入库存盘点
        /// <summary>
        /// 查询物质是否加入库存盘点
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public DataSet FindAdjustStorageMedicCount(string Type, string deptID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DataSet ds = new DataSet();
                // Unlike the other lookups, "药库" here goes straight to
                // MedicStorageDAO.FindbyCustom with true as a third argument. "库房" has no case and
                // so returns an empty DataSet, and "临床", "医技" and "手术" share the CountDrugstoreDAO
                // path with "药房".
                switch (Type)
                {
                    case "药库":
                        {
                            MedicStorageDAO dao = new MedicStorageDAO(conn);
                            ds = dao.FindbyCustom(null, deptID, true);
                        }
                        break;
                    case "二级库":
                        {
                            TwoStorageProxy proxy = new TwoStorageProxy(conn);
                            ds = proxy.FindByCustom(null, deptID);
                        }
                        break;
                    case "药房":
                    case "临床":
                    case "医技":
                    case "手术":
                        {
                            CountDrugstoreDAO dao = new CountDrugstoreDAO(conn);
                            ds = dao.FindByCustomCount(null, deptID);
                        }
                        break;
                }
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 查询物质是否计算成本开启盘点
        /// <summary>
        /// 查询物质是否计算成本开启盘点
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public DataSet FindAdjustStorageMedicCountCombine(string Type, string deptID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DataSet ds = new DataSet();
                // Only "二级库" and the four pharmacy-side types have a case; "药库" and "库房" fall
                // through and return an empty DataSet.
                switch (Type)
                {
                    case "二级库":
                        {
                            TwoStorageDAO dao = new TwoStorageDAO(conn);
                            ds = dao.FindbyCustomCombine(null, deptID);
                        }
                        break;
                    case "药房":
                    case "临床":
                    case "医技":
                    case "手术":
                        {
                            CountDrugstoreDAO dao = new CountDrugstoreDAO(conn);
                            ds = dao.FindByCustomCountCombine(null, deptID);
                        }
                        break;
                }
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 库存初始盘点
        /// <summary>
        /// 库存初始盘点
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="entityData"></param>
        public void DealAdjustStorageInit(string Type, AdjustStorageData entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            // The DAO is built on the same connection the transaction was begun on, before the
            // try, and is shared by both calls in whichever branch runs.
            AdjustStorageDAO DAO = new AdjustStorageDAO(conn);
            try
            {
                if (Type == "药库" || Type == "库房")
                {
                    // The second argument to UpdataStorageMidstInit is 0 for "药库" or "库房", 1 for
                    // "二级库" and 2 for "药房" or "临床". In each branch it runs before the matching
                    // Deal…Init method.
                    DAO.UpdataStorageMidstInit(entityData,0);
                    DAO.DealAdjustMedStorageInit(entityData);
                }
                else if (Type == "二级库")
                {
                    DAO.UpdataStorageMidstInit(entityData,1);
                    DAO.DealAdjustTwoStorageInit(entityData);
                }
                else if (Type == "药房" || Type == "临床")
                {
                    DAO.UpdataStorageMidstInit(entityData,2);
                    DAO.DealAdjustDrugstoreInit(entityData);
                }
                // An unmatched Type reaches Commit without any DAO call, so the method returns
                // normally having written nothing.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so a failure in the Deal…Init call also undoes
                // the UpdataStorageMidstInit call made just before it in the same transaction.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 库存盘点(调价)
        /// <summary>
        /// 库存盘点(调价)
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Invdata"></param>
        /// <param name="office"></param>
        public void DealAdjustStorage(string Type, DeptInventoryData Invdata, string office)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            AdjustStorageDAO DAO = new AdjustStorageDAO(conn);
            try
            {
                // Any Type other than "药库" and "二级库", including "库房", "临床" or a null string, falls
                // to the default and is handled by DealAdjustDrugstore exactly like "药房".
                switch (Type)
                {
                    case "药库":
                        DAO.DealAdjustMedStorage(Invdata);
                        break;
                    case "二级库":
                        DAO.DealAdjustTwoStorage(Invdata);
                        break;
                    case "药房":
                        DAO.DealAdjustDrugstore(Invdata);
                        break;
                    default:
                        DAO.DealAdjustDrugstore(Invdata);
                        break;
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 库存盘点(调价)根据盘点人单号,生成调价单
        /// <summary>
        /// 库存盘点(调价)根据盘点人单号,生成调价单
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Invdata"></param>
        public void DealAdjustStorageByInventory(string Type, DeptInventoryData Invdata)
        {
            // Same dispatch, transaction and error handling as DealAdjustStorage, taking no office
            // argument.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            AdjustStorageDAO DAO = new AdjustStorageDAO(conn);
            try
            {
                switch (Type)
                {
                    case "药库":
                        DAO.DealAdjustMedStorage(Invdata);
                        break;
                    case "二级库":
                        DAO.DealAdjustTwoStorage(Invdata);
                        break;
                    case "药房":
                        DAO.DealAdjustDrugstore(Invdata);
                        break;
                    default:
                        DAO.DealAdjustDrugstore(Invdata);
                        break;
                }
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 取得盘点汇总表
        /// <summary>
        /// 取得盘点汇总表
        /// </summary>
        /// <param name="StoreRoomID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="MaterialFlag"></param>
        /// <returns></returns>
        public DataSet GetAdjustStorageStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime,bool MaterialFlag)
        {
            // Here conn.Open sits inside the try, so a failed open is also rethrown as
            // LogonException and the finally block still runs.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                return dao.GetAdjustStorageStoreRoomDataGather(StoreRoomID, StartTime, EndTime, MaterialFlag);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 取得盘点汇总表
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="MaterialFlag"></param>
        /// <returns></returns>
        public DataSet GetAdjustStorageStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool MaterialFlag)
        {
            // Same query as the overload above but without a storeroom ID: only the date range and
            // MaterialFlag reach the DAO.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                return dao.GetAdjustStorageStoreRoomDataGather(StartTime, EndTime, MaterialFlag);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 获取物质汇兑信息
        /// <summary>
        /// 获取物质汇兑信息
        /// </summary>
        /// <param name="StoreRoomID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime)
        {
            // Storeroom ID and the DateTime range go unchanged to
            // AdjustStorageDAO.GetLeechdomGather.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                return dao.GetLeechdomGather(StoreRoomID, StartTime, EndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 获取库存物质基本信息
        /// <summary>
        /// 获取库存物质基本信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindAdjustStorageInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // Unlike GetLeechdomGather, the date range arrives as strings and is handed on without
            // parsing.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                return dao.FindAdjustStorageInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 更新库存量和物质基本信息
        /// <summary>
        /// 更新库存量和物质基本信息
        /// </summary>
        /// <param name="ds"></param>
        public void UpdateStorageAmountAndLeechdomInfo(DataSet ds)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            // All rows are written in one transaction, so rows already updated are rolled back if a
            // later row throws.
            SingleTransaction trans = new SingleTransaction(conn);
            // Begin runs before the try, so the rollback below only covers failures from the DAO
            // construction onward.
            trans.Begin();
            try
            {
                MedicStorageDAO medicStorageDao = new MedicStorageDAO(conn);
                CodexChildDAO codexChildDao = new CodexChildDAO(conn);
                int i = 0;
                // Each row carries two independent switches: CHANGEAMOUNT triggers the stock
                // update and CHANGELEECHDOM the item-data update, each only when the field's text
                // equals "是". A row with neither set is skipped, and a DBNull flag becomes an
                // empty string, which does not match.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if ("是" == dr["CHANGEAMOUNT"].ToString())
                    {
                        i = medicStorageDao.UpdateMedicStorageFactStorage(dr["PHARMACYID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString(), Convert.ToDecimal(dr["AMOUNT"]));
                        // A return of 0 from UpdateMedicStorageFactStorage is treated as a failed
                        // update and thrown. If the second of three rows returns 0, the third row
                        // is never read and the batch never commits.
                        if (0 == i)
                        {
                            throw new Exception("数据更新失败！");
                        }
                    }
                    if ("是" == dr["CHANGELEECHDOM"].ToString())
                    {
                        // CHANGERATIO goes through Convert.ToInt32 and RETAILPRICE through
                        // Convert.ToDecimal, as AMOUNT does above, so a DBNull or non-numeric
                        // value in any of them throws and rolls the batch back.
                        codexChildDao.UpdateLeechdomInfo(dr["LEECHDOMNO"].ToString(), dr["SPECS"].ToString(), dr["UNIT"].ToString(), dr["PACK"].ToString(), Convert.ToInt32(dr["CHANGERATIO"]), dr["SPELLNO"].ToString(), dr["CUSTOMNO"].ToString(), dr["OUTPATIENTUNIT"].ToString(), dr["INHOSPITALUNIT"].ToString(), Convert.ToDecimal(dr["RETAILPRICE"]), dr["ALIASNO"].ToString());
                    }
                }
                // Commit is reached only after every row has been processed without an exception.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                // e.Message and e are both handed to LogonException, so the text of a zero-row
                // failure travels with the rethrown exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 通过拼音检索物质明细
        /// <summary>
        /// 通过拼音检索物质明细
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindCodexAllInfo(string storeroomId, string condition)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(conn);
                // storeroomId and the condition text are passed unchanged to
                // MedicStorageDAO.FindCodexAllInfo.
                return dao.FindCodexAllInfo(storeroomId, condition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 获取调价单号
        /// <summary>
        /// 获取调价单号
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindAdjustNOByOfficeID(string OfficeID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                // Returns whatever AdjustStorageDAO.FindAdjustNOByOfficeID yields for the office;
                // no number is generated or stored by this method.
                return dao.FindAdjustNOByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 根据科室主键查询
        /// <summary>
        /// 根据科室主键查询
        /// </summary>
        /// <param name="AdjustNO"></param>
        /// <returns></returns>
        public DataSet FindAllByAdjustNO(string AdjustNO)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                AdjustStorageDAO dao = new AdjustStorageDAO(conn);
                // Looks up by AdjustNO through AdjustStorageDAO.FindAllByAdjustNO on a connection
                // opened just for this call.
                return dao.FindAllByAdjustNO(AdjustNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 通过药房查询药品信息
        /// <summary>
        /// 通过药房查询药品信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string strValue, string ykID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(conn);
                // MedicStorageDAO.FindLeechdomInfo is called with ykID as its one argument.
                return dao.FindLeechdomInfo(ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 通过汇总药房查询药品信息
        /// <summary>
        /// 通过汇总药房查询药品信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomCombineInfo(string strValue, string ykID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(conn);
                // Same shape as FindLeechdomInfo, but it calls FindLeechdomCombineInfo on the DAO.
                return dao.FindLeechdomCombineInfo(ykID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion 

        #region 通过药房查询物资信息
        /// <summary>
        /// 通过药房查询物资信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="storeroomID"></param>
        /// <returns></returns>
        public DataSet FindMaterialInfo(string strValue, string storeroomID)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(conn);
                // strValue and storeroomID are both passed to MedicStorageDAO.FindMaterialInfo.
                return dao.FindMaterialInfo(strValue, storeroomID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 通过库房查询药品信息
        /// <summary>
        /// 通过库房查询药品信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <param name="isMaterial"></param>
        /// <param name="isShow0Amount"></param>
        /// <returns></returns>
        public DataSet FindStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                MedicStorageDAO dao = new MedicStorageDAO(conn);
                // The isMaterial and isShow0Amount flags pass unchanged to
                // MedicStorageDAO.FindStoreInfo, which decides what they select.
                return dao.FindStoreInfo(strValue, ykID, isMaterial, isShow0Amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 通过二级库查询药品信息
        /// <summary>
        /// 通过二级库查询药品信息
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <param name="isMaterial"></param>
        /// <param name="isShow0Amount"></param>
        /// <returns></returns>
        public DataSet FindTowStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                conn.Open();
                TwoStorageDAO dao = new TwoStorageDAO(conn);
                // Same call shape as FindStoreInfo, but it reads through
                // TwoStorageDAO.FindTowStoreInfo.
                return dao.FindTowStoreInfo(strValue, ykID, isMaterial, isShow0Amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
    }
}
