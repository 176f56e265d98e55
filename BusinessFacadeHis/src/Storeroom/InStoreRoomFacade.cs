/*
 * Exposes stock-intake operations to remote callers: saving, hanging, approving, updating and
 * deleting intake records, plus many lookups by intake number, ledger serial number, office,
 * barcode, batch and PLCODE. Deriving from MarshalByRefObject lets clients call it through a
 * remoting proxy. No method keeps state: each builds a new InStoreRoomRules, passes its arguments
 * through unchanged and returns whatever the rules return, so any checks on the data are made in
 * the rules and the order of calls is left to the caller. Failures come back as LogonException
 * made from the original error's message and the error itself.
 */
using System;
using System.Data;
using System.Collections;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Sylatro.ExceptionManagement;
using BusinessFacade.His.Common;
using BusinessRules.His.Storeroom; 
namespace BusinessFacade.His.Storeroom
{
    public class InStoreRoomFacade : MarshalByRefObject
    {
        public InStoreRoomFacade()
        {
        }

        #region  insert 记录方法

        /// <summary>
        /// 保存入库记录
        /// </summary>
        /// <param name="entityData"使用DataSetHelper生成的与物理结构对应数据集></param>
        public void insertInStoreRoom(DataSet data)
        {
            try
            {
                // The DataSet is handed to the rules unchanged and nothing is returned, so a
                // caller knows the save worked only because no exception arrived.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.insertInStoreRoom(data);
            }
            catch (Exception error)
            {
                // Exception is caught as the base type, so every failure, even one that is already
                // a LogonException, is wrapped once more with the same message.
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 药材转中药提保存入库记录
        /// </summary>
        /// <param name="data">使用DataSetHelper生成的与物理结构对应数据集></param>
        public void insertInStoreRoomZCToGZ(DataSet data)
        {
            try
            {
                // A separate entry point for ZCToGZ intake; it calls the rules method of the same
                // name, not insertInStoreRoom.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.insertInStoreRoomZCToGZ(data);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 保存入库记录
        /// </summary>
        /// <param name="entityData"使用DataSetHelper生成的与物理结构对应数据集></param>
        public void insertHangInStoreRoom(DataSet data)
        {
            try
            {
                // Returns nothing; compare insertHangInStoreRoomNew below, which hands back an
                // ArrayList produced by the rules.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.insertHangInStoreRoom(data);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region  update 记录方法
        public void updateInStoreRoom(DataSet data)
        {
            try
            {
                // Takes the same kind of whole DataSet as the insert methods and forwards it for
                // update.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.updateInStoreRoom(data);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion

        #region 删除记录方法

        public void deleteInStoreRoom(DataSet data, string inStoreRoomNo)
        {
            try
            {
                // Both the DataSet and the intake number are passed on; how the two are used
                // together is decided in the rules.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.deleteInStoreRoom(data, inStoreRoomNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }



        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                // The key is typed string here and the rules' DataSet is returned as is.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }

        }
        public DataSet FindBySmallstorageno(object strKeyValue)
        {
            try
            {
                // The key is typed object, so any value can be passed; turning it into a query
                // condition is left to the rules.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindBySmallstorageno(strKeyValue);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion
        /// <summary>
        /// 入库审核
        /// </summary>
        /// <param name="entityData"使用DataSetHelper生成的与物理结构对应数据集></param>
        public void InstoreRoomAuditing(DataSet data)
        {
            try
            {
                // The facade name differs only in capitalization from the rules method
                // InStoreRoomAuditing it calls, so remote clients must use the facade's spelling.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.InStoreRoomAuditing(data);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #region  选择查询记录方法

        /// <summary>
        /// 得到入库单号
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindInStorageNo()
        {
            try
            {
                // Parameterless overload; each FindInStorageNo overload calls the rules overload
                // with the same parameters.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInStorageNo();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 得到入库单号
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindInStorageNo(string OfficeID)
        {
            try
            {
                // Chosen when an office ID is given; the ID reaches the rules unchanged.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInStorageNo(OfficeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据台账流水号查询
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public DataSet FindPriceByLeechdomNo(string leechdomNo)
        {
            try
            {
                // Looks up by ledger serial number and returns the rules' DataSet unchanged.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindPriceByLeechdomNo(leechdomNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindDisStockUnit()
        {
            try
            {
                // Takes no filter, so the result is whatever the rules' unfiltered query returns.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindDisStockUnit();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindStockunitIDByStockUnit(string STOCKUNITID)
        {
            try
            {
                // The STOCKUNITID string is passed to the rules unchanged.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindStockunitIDByStockUnit(STOCKUNITID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 保存药剂科提价
        /// </summary>
        /// <param name="entityData"使用DataSetHelper生成的与物理结构对应数据集></param>
        public ArrayList insertHangInStoreRoomNew(DataSet entityData)
        {
            try
            {
                // The only insert method in this class that returns a value: the ArrayList built
                // by the rules is handed back unchanged, and none is returned if the rules throw.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.insertHangInStoreRoomNew(entityData);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据流水号查询入库表
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public DataSet FindByLeechdomNo(string leechdomNo)
        {
            try
            {
                // Distinct from FindAllByLeechdomNO further down, which calls a different rules
                // method with the same kind of key.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindByLeechdomNo(leechdomNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据 库房ID，药品编码（pharmacyID）,审核标志 查询数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindInStoreroomInfo(string storeroomId, string stockUnitID, int sumMark)
        {
            try
            {
                // Two strings and an int select this overload; the four-string overload below
                // filters by a time range instead of sumMark.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInStoreroomInfo(storeroomId, stockUnitID, sumMark);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }

        }

        public void UpdateInStoreSumMark(string storeroomId, string stockUnitID, string inStorageMode)
        {
            try
            {
                // Writes through the rules with storeroom, stock unit and inStorageMode; it shares
                // its first two keys with FindInStoreroomInfo(storeroomId, stockUnitID, sumMark).
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.UpdateInStoreSumMark(storeroomId, stockUnitID, inStorageMode);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        /// <summary>
        /// 库房药品有效期查询
        /// </summary>
        /// <param name="officeID">库房ID</param>
        /// <param name="Days">有效期</param>
        /// <returns>DataSet</returns>
        public DataSet PeriodOfValidityQuary(string officeID, string officeType, int Days)
        {
            try
            {
                // Days goes through as a plain count; arguments typed (string, string, int) pick
                // this overload, while the next one takes explicit start and end dates.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.PeriodOfValidityQuary(officeID, officeType, Days);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 按日期范围 库房药品有效期查询
        /// </summary>
        /// <param name="officeID">库房ID</param>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">终止日期</param>
        /// <returns>DataSet</returns>
        public DataSet PeriodOfValidityQuary(string officeID,string officeType, DateTime startDate, DateTime endDate)
        {
            try
            {
                // The two dates are forwarded as DateTime values; their order is not checked here.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.PeriodOfValidityQuary(officeID, officeType, startDate, endDate);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 药品入库查询
        /// </summary>
        /// <param name="storeroomId">库房编码</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindInStoreroomInfo(string storeroomId, string leechdomNo, string startTime,
                                            string endTime)
        {
            try
            {
                // Times are strings in this overload, so their format and parsing are left to the
                // rules; four string arguments select it.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInStoreroomInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }



        /// <summary>
        /// 药品入库台帐中药品名称
        /// </summary>
        /// <param name="storeroomId">库房编码</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindInStoreroomStockUnit(string storeroomId, string leechdomNo)
        {
            try
            {
                // Both keys are forwarded in the same order and the DataSet is returned unchanged.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInStoreroomStockUnit(storeroomId, leechdomNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 药品入库查询
        /// </summary>
        /// <param name="storeroomId">库房编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindStorageLeechdomInfo(string storeroomId)
        {
            try
            {
                // Only the storeroom ID filters this query; it is passed as is.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindStorageLeechdomInfo(storeroomId);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据台账流水号查询入库台账
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAllByLeechdomNO(string LeechdomNO)
        {
            try
            {
                // One-key version; the overload below adds an office ID and calls the matching
                // two-argument rules overload.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindAllByLeechdomNO(LeechdomNO);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据台账流水号和库房ID查询药品价格
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAllByLeechdomNO(string LeechdomNO, string officeID)
        {
            try
            {
                // Takes an office ID as well, forwarded second after the serial number.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindAllByLeechdomNO(LeechdomNO, officeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 获取申领药库、药剂科库存
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindStockByLeechdomNO(string leechdomDetailNo)
        {
            try
            {
                // The argument is named leechdomDetailNo and is passed unchanged;
                // FindOfficeStockByLeechdomno below shares this doc summary but calls a different
                // rules method.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindStockByLeechdomNO(leechdomDetailNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 获取申领药库、药剂科库存
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindOfficeStockByLeechdomno(string leechdomNO)
        {
            try
            {
                // Keyed by leechdomNO rather than a detail number; the rules' DataSet is returned
                // as is.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindOfficeStockByLeechdomno(leechdomNO);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 药品执行科室库存
        /// </summary>
        public DataSet FindLeechdomInfoByLeechdomDetailNo(string leechdomDetailNo)
        {
            try
            {
                // Keyed by a detail number; the next method has the same summary but takes
                // leechdomNo and calls another rules method.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindLeechdomInfoByLeechdomDetailNo(leechdomDetailNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 药品执行科室库存
        /// </summary>
        /// <param name="leechdomNo"></param>
        public DataSet FindLeechdomInfoByLeechdomNo(string leechdomNo)
        {
            try
            {
                // The leechdomNo-keyed counterpart of the method above.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindLeechdomInfoByLeechdomNo(leechdomNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据物品申领台账表主键LEECHDOMNO查询物品明细表所有记录和申领科室
        /// </summary>
        /// <param name="leechdomNO"></param>
        /// <returns></returns>
        public DataSet FindStockWithApplyOffice(string leechdomNO)
        {
            try
            {
                // Forwards the leechdomNO key and returns the rules' DataSet unchanged.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindStockWithApplyOffice(leechdomNO);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <param name="hangInStorageNo"></param>
        public DataSet FindHangInStorageInfo(string hangInStorageNo)
        {
            try
            {
                // Keyed by a hang intake number; the parameterless FindHangInStorageInfo further
                // down calls the rules overload with no key.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindHangInStorageInfo(hangInStorageNo);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #region 物品入库的查询

        /// <summary>
        /// 物品入库台账查询
        /// </summary>
        public DataSet FindMaterialInStoreInfo()
        {
            try
            {
                // No filter is taken, so the result is whatever the rules return for every
                // material intake record.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindMaterialInStoreInfo();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion

        /// <summary>
        /// 更新药剂科物价表
        /// </summary>
        /// <param name="ds"></param>
        public void UpdateHangInstoreRoomData(DataSet ds)
        {
            try
            {
                // The DataSet is forwarded for update and nothing is returned.
                InStoreRoomRules rules = new InStoreRoomRules();
                rules.UpdateHangInstoreRoomData(ds);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindHangInStorageInfo()
        {
            try
            {
                // Parameterless overload of FindHangInStorageInfo; the result depends only on what
                // the rules query returns.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindHangInStorageInfo();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 药材转中药提
        /// </summary>
        /// <param name="LEECHDOMNO"></param>
        /// <param name="DRUGSTOREID"></param>
        /// <returns></returns>
        public DataSet FindZCToGZInfo(string LEECHDOMNO, string DRUGSTOREID)
        {
            try
            {
                // The two keys reach the rules in the same order, LEECHDOMNO then DRUGSTOREID.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindZCToGZInfo(LEECHDOMNO,DRUGSTOREID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
       
        /// <summary>
        /// 采购入库扫一维码
        /// </summary>
        public DataSet FindInfoByBarcode(string barcode,string OPERATORTYPE, string officeID)
        {
            try
            {
                // This method and the next two share the signature (barcode, OPERATORTYPE,
                // officeID) and differ only in which rules method they call, so the caller chooses
                // by the kind of code scanned.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInfoByBarcode(barcode,OPERATORTYPE,officeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 采购入库扫二维码
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="OPERATORTYPE"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindInfoByTwoBarcode(string barcode, string OPERATORTYPE, string officeID)
        {
            try
            {
                // Same arguments as FindInfoByBarcode, passed in the same order to the rules'
                // two-dimensional barcode lookup.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInfoByTwoBarcode(barcode, OPERATORTYPE, officeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        //科室入库扫码
        public DataSet FindInfoByKsBarcode(string barcode, string OPERATORTYPE, string officeID)
        {
            try
            {
                // Same arguments as the two barcode lookups above, forwarded to the rules'
                // FindInfoByKsBarcode.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInfoByKsBarcode(barcode, OPERATORTYPE, officeID);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet FindInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {
            try
            {
                // Takes LEECHDOMNO and BATCHSERIAL; FindKuCunInfoByLeechdomnoAndPiCi below takes
                // the same pair but calls a different rules method.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInfoByLeechdomnoAndPiCi(LEECHDOMNO, BATCHSERIAL);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet FindKuCunInfoByLeechdomnoAndPiCi(string LEECHDOMNO, string BATCHSERIAL)
        {
            try
            {
                // Same two keys as FindInfoByLeechdomnoAndPiCi, forwarded to the rules' KuCun
                // variant.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindKuCunInfoByLeechdomnoAndPiCi(LEECHDOMNO, BATCHSERIAL);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet FindZCToGZInfoByPLCODE(string PLCODE)
        {
            try
            {
                // PLCODE is the only key; FindInRoomInfoByPlcode below takes the same key but
                // calls another rules method.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindZCToGZInfoByPLCODE(PLCODE);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 查询PLCODE
        /// </summary>
        /// <param name="PLCODE"></param>
        /// <returns></returns>
        public DataSet FindInRoomInfoByPlcode(string PLCODE)
        {
            try
            {
                // Forwards the PLCODE string unchanged and returns the rules' DataSet.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.FindInRoomInfoByPlcode(PLCODE);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet GetInStockByMedicalByBarCode(string barcode)
        {
            // The rules object is built before the try, so a failure in its constructor escapes
            // unwrapped; only the query call's failures become LogonException.
            InStoreRoomRules rules = new InStoreRoomRules();
            try
            {
                return rules.GetInStockByMedicalByBarCode(barcode);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet GetNoOfficialDataAccessStorage(string INSTORAGENO)
        {
            // As in GetInStockByMedicalByBarCode, the rules object is created outside the try, so
            // only the query call's failures are wrapped.
            InStoreRoomRules rules = new InStoreRoomRules();
            try
            {
                return rules.GetNoOfficialDataAccessStorage(INSTORAGENO);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 获取药品有效期
        /// </summary>
        /// <param name="Drugclass"></param>
        /// <param name="Dosagetype"></param>
        /// <param name="office"></param>
        /// <param name="validityDays"></param>
        /// <returns></returns>
        public DataSet GetExpiredDrugs(string Drugclass, string Dosagetype, string office, DateTime validityDays)
        {
            // Also creates the rules object outside the try. validityDays is a DateTime, not a
            // count, and goes through unchanged with the other three filters.
            InStoreRoomRules rules = new InStoreRoomRules();
            try
            {
                return rules.GetExpiredDrugs(Drugclass, Dosagetype, office, validityDays);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public DataSet GetStoreRoomData(string BATCHNO)
        {
            try
            {
                // The BATCHNO string is forwarded as is; here the rules object is created inside
                // the try, so a constructor failure is wrapped too.
                InStoreRoomRules rules = new InStoreRoomRules();
                return rules.GetStoreRoomData(BATCHNO);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion
    }
}
