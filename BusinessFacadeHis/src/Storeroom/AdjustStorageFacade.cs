/*
 * Serves stock-adjustment queries and updates as a remotable facade over AdjustStorageRules, with
 * one query routed to CountStorageRules. Most methods return the rules' DataSet unchanged; the
 * rest post-process its first table row by row. They fill pack-unit columns from CHANGERATIO and
 * an amount through UnitToPack and, in the combine variants, also fill SPELLNO and STROKENO from
 * LEECHDOMNAME through PinWbCode. They then call AcceptChanges so the computed values do not show
 * as pending edits. The methods that take a storage Type branch on that string and return null
 * when it matches no branch. Each public method other than the constructor rethrows exceptions
 * from its try block as LogonException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;
using BusinessRules.His.Storeroom;
using Sylatro.Framework.Common;

namespace BusinessFacade.His.Storeroom
{
    /// <summary>
    /// 调整库存业务处理
    /// </summary>
    public class AdjustStorageFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// Set once by the constructor and kept for the lifetime of this facade instance.
        /// </summary>
        LogService log;
        /// <summary>
        /// Runs for every facade object, so LogService.Createinstance is called once per instance,
        /// including each remotely created instance.
        /// </summary>
        public AdjustStorageFacade()
        {
            //初始化错误异常证处理Log文件
            log = LogService.Createinstance("");
        }

        /// <summary>
        /// 查询部门库存盘点单
        /// </summary>
        /// <param name="InventoryDeptID">盘点部门ID</param>
        /// <param name="InventoryDate">盘点日期</param>
        /// <returns></returns>
        public DataSet FindAdjustMed(string InventoryDeptID, string InventoryDate)
        {
            // All work, including the cast and the row loop, is inside the try, so any failure in
            // them reaches the caller as LogonException.
            try
            {
                BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
                DeptInventoryData dsComsume = new DeptInventoryData();
                // The result must be a DeptInventoryData; if the rules return any other DataSet
                // type, the cast throws InvalidCastException, which the catch rewraps.
                dsComsume = (DeptInventoryData)AdjustStorage.FindAdjustMed(InventoryDeptID, InventoryDate);
                UnitToPack unitToPack = new UnitToPack();
                // Each row of the first table gets three pack-unit values computed with its own
                // CHANGERATIO. An empty table skips the loop and the set is returned as is. A
                // DBNull in CHANGERATIO, EXISTINGSTORAGE or FACTSTORAGE makes Convert.ToInt32
                // throw, which ends the whole call rather than skipping the row.
                foreach (DataRow row in dsComsume.Tables[0].Rows)
                {
                    // BeginEdit defers change events and constraint checks until EndEdit, so the
                    // three assignments are applied to the row together.
                    row.BeginEdit();
                    // If the stored value is a decimal or double, Convert.ToInt32 rounds to the
                    // nearest integer with halves going to even, so 12.5 is passed as 12 and 13.5
                    // as 14.
                    row["PACKEXISTINGSTORAGE"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["EXISTINGSTORAGE"]));
                    row["PACKFACTSTORAGE"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["FACTSTORAGE"]));
                    // MINUSVALUE goes through Convert.ToDecimal instead, so a fractional
                    // difference such as 2.5 reaches GetPackAmount without being rounded first.
                    row["MINUSVALUEPACK"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(row["MINUSVALUE"]));
                    row.EndEdit();
                }
                // AcceptChanges marks every edited row Unchanged, so GetChanges or a later adapter
                // update on the returned set does not treat the computed pack columns as
                // modifications.
                dsComsume.AcceptChanges();
                return dsComsume;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于调整库存查询，根据库类型查询对应的库存
        /// </summary>
        /// <param name="Type">库类型：药库,药房,库房,二级库,医技,手术,临床</param>
        /// <param name="deptID">库房ID</param>
        public DataSet FindAdjustStorageMedic(string Type, string deptID)
        {
            // The rules and helper objects are created before the try, so an exception from either
            // constructor reaches the caller unwrapped, unlike failures inside the try.
            BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
            UnitToPack unitToPack = new UnitToPack();
            try
            {
                // String equality here is an exact ordinal match, so a Type with extra whitespace
                // or a different character matches no branch. 药库 and 库房 share the MedicStorageData
                // shape, and the rules method must return that concrete type or the cast throws.
                if (Type == "药库" || Type == "库房")
                {
                    MedicStorageData dsComsume = new MedicStorageData();
                    dsComsume = (MedicStorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        // PACKAMOUNT is computed from CHANGERATIO and AMOUNT, both converted to
                        // int. The same computation is repeated in all three branches; only the
                        // typed DataSet differs.
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    // Committing the computed PACKAMOUNT values keeps them from being reported as
                    // pending changes by the returned set.
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                else if (Type == "二级库")
                {
                    // 二级库 uses the TwoStorageData shape, so the rules result must be that type for
                    // the cast to succeed.
                    TwoStorageData dsComsume = new TwoStorageData();
                    dsComsume = (TwoStorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                else if (Type == "药房" || Type == "医技" || Type == "手术" || Type == "临床")
                {
                    // The four remaining department types share the ListDrugstorageData shape.
                    ListDrugstorageData dsComsume = new ListDrugstorageData();
                    dsComsume = (ListDrugstorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                // Any Type that matches no branch, including null, returns null instead of
                // throwing, so callers must check the result.
                return null;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于调整库存查询，根据库类型查询对应的库存
        /// </summary>
        /// <param name="Type">库类型：药库,药房,库房,二级库,医技,手术,临床</param>
        /// <param name="deptID">库房ID</param>
        /// <param name="ShowZero">是否显示零库存</param>
        public DataSet FindAdjustStorageMedic(string Type, string deptID, bool ShowZero)
        {
            // Same branching and PACKAMOUNT filling as the two-argument overload, but ShowZero is
            // forwarded to the rules layer, and each returned set is switched to binary remoting
            // format.
            BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
            UnitToPack unitToPack = new UnitToPack();
            try
            {
                if (Type == "药库" || Type == "库房")
                {
                    MedicStorageData dsComsume = new MedicStorageData();
                    // ShowZero only affects which rows the rules layer returns; the facade applies
                    // no filter of its own.
                    dsComsume = (MedicStorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID, ShowZero);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    // With SerializationFormat.Binary the DataSet is serialized in binary rather
                    // than XML when it crosses a remoting boundary, which makes large stock lists
                    // smaller. Local use of the set is unaffected.
                    dsComsume.RemotingFormat = SerializationFormat.Binary;
                    return dsComsume;
                }
                else if (Type == "二级库")
                {
                    TwoStorageData dsComsume = new TwoStorageData();
                    dsComsume = (TwoStorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID, ShowZero);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    dsComsume.RemotingFormat = SerializationFormat.Binary;
                    return dsComsume;
                }
                else if (Type == "药房" || Type == "医技" || Type == "手术" || Type == "临床")
                {
                    ListDrugstorageData dsComsume = new ListDrugstorageData();
                    dsComsume = (ListDrugstorageData)AdjustStorage.FindAdjustStorageMedic(Type, deptID, ShowZero);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    dsComsume.RemotingFormat = SerializationFormat.Binary;
                    return dsComsume;
                }
                // For a Type that matches no branch, null is returned, as in the other overload.
                return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于调整库存查询，根据库类型查询对应的库存
        /// </summary>
        /// <param name="Type">库类型：药库,药房,库房,二级库,医技,手术,临床</param>
        /// <param name="deptID">库房ID</param>
        public DataSet FindAdjustStorageMedicCount(string Type, string deptID)
        {
            // Creating these objects outside the try leaves constructor failures unwrapped, as in
            // the listing overloads.
            BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
            UnitToPack unitToPack = new UnitToPack();
            try
            {
                // Here only 药库 maps to MedicStorageData. 库房, which the listing overloads group
                // with it, matches no branch and reaches the null return.
                if (Type == "药库")
                {
                    MedicStorageData dsComsume = new MedicStorageData();
                    // The rules call is FindAdjustStorageMedicCount, but the result must still be
                    // a MedicStorageData for the cast to succeed.
                    dsComsume = (MedicStorageData)AdjustStorage.FindAdjustStorageMedicCount(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                else if (Type == "二级库")
                {
                    TwoStorageData dsComsume = new TwoStorageData();
                    dsComsume = (TwoStorageData)AdjustStorage.FindAdjustStorageMedicCount(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                else if (Type == "药房" || Type == "医技" || Type == "手术" || Type == "临床")
                {
                    ListDrugstorageData dsComsume = new ListDrugstorageData();
                    dsComsume = (ListDrugstorageData)AdjustStorage.FindAdjustStorageMedicCount(Type, deptID);
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                // Reached for 库房 and for any other unmatched Type.
                return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于调整库存查询，根据库类型查询对应的库存
        /// </summary>
        /// <param name="Type">库类型：药库,药房,库房,二级库,医技,手术,临床</param>
        /// <param name="deptID">库房ID</param>
        public DataSet FindAdjustStorageMedicCountCombine(string Type, string deptID)
        {
            // GetPinyin and GetWubi on this helper supply the SPELLNO and STROKENO values for each
            // row.
            BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
            UnitToPack unitToPack = new UnitToPack();
            PinWbCode pcode = new PinWbCode();
            try
            {
                // Only 二级库 and the four department types are handled, so 药库 and 库房 return null.
                // The result stays an untyped DataSet, so no cast can fail here.
                if (Type == "二级库")
                {
                    DataSet dsComsume = new DataSet();
                    dsComsume = AdjustStorage.FindAdjustStorageMedicCountCombine(Type, deptID);
                    // Columns.Add throws DuplicateNameException if a column with that name already
                    // exists, so the rules query must not return PACKAMOUNT, SPELLNO or STROKENO.
                    // The three are added as String columns.
                    dsComsume.Tables[0].Columns.Add("PACKAMOUNT", typeof(String));
                    dsComsume.Tables[0].Columns.Add("SPELLNO", typeof(String));
                    dsComsume.Tables[0].Columns.Add("STROKENO", typeof(String));
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        // Both codes are derived from LEECHDOMNAME. ToString keeps a DBNull name
                        // from throwing at this point.
                        row["SPELLNO"] = pcode.GetPinyin(row["LEECHDOMNAME"].ToString());
                        row["STROKENO"] = pcode.GetWubi(row["LEECHDOMNAME"].ToString());
                        row.EndEdit();
                    }
                    // Marks the added values as Unchanged so the new columns do not appear as
                    // pending edits.
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                else if (Type == "药房" || Type == "医技" || Type == "手术" || Type == "临床")
                {
                    DataSet dsComsume = new DataSet();
                    // Both branches make the same call and the same additions; they differ only in
                    // which Type values reach them.
                    dsComsume = AdjustStorage.FindAdjustStorageMedicCountCombine(Type, deptID);
                    dsComsume.Tables[0].Columns.Add("PACKAMOUNT", typeof(String));
                    dsComsume.Tables[0].Columns.Add("SPELLNO", typeof(String));
                    dsComsume.Tables[0].Columns.Add("STROKENO", typeof(String));
                    foreach (DataRow row in dsComsume.Tables[0].Rows)
                    {
                        row.BeginEdit();
                        row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                        row["SPELLNO"] = pcode.GetPinyin(row["LEECHDOMNAME"].ToString());
                        row["STROKENO"] = pcode.GetWubi(row["LEECHDOMNAME"].ToString());
                        row.EndEdit();
                    }
                    dsComsume.AcceptChanges();
                    return dsComsume;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调整库存初始化处理
        /// </summary>
        public void DealAdjustStorageInit(string Type,AdjustStorageData entityData)
        {
            // Returns nothing, so success is signalled only by the absence of an exception.
            try
            {
                BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
                // Type and entityData go to the rules layer unchanged; the facade neither
                // validates nor alters them.
                AdjustStorage.DealAdjustStorageInit(Type, entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调整库存处理
        /// </summary>
        public void DealAdjustStorage(string Type, DeptInventoryData Invdata, string office)
        {
            try
            {
                BusinessRules.His.Storeroom.AdjustStorageRules AdjustStorage = new AdjustStorageRules();
                // The inventory data and office are forwarded as given; the facade does not
                // inspect Invdata or accept its changes.
                AdjustStorage.DealAdjustStorage(Type, Invdata,office);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取库存归类列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeechdomAmount(string pharmacyId, string officetype)
        {
            try
            {
                // This query uses CountStorageRules rather than AdjustStorageRules, with the
                // pharmacy ID and office type passed through.
                CountStorageRules countStorageRules = new CountStorageRules();
                return countStorageRules.GetLeechdomAmount(pharmacyId, officetype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询调整库存部分所需信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAdjustStorageInfo(string storeroomId, string leechdomNo,
            string startTime, string endTime)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                // startTime and endTime are passed on as strings, so any parsing or format rules
                // belong to the rules layer.
                return adjustStorageRules.FindAdjustStorageInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the caller's DataSet to the rules layer without validating it or calling
        /// AcceptChanges, so its row states reach the rules layer exactly as the caller left them.
        /// </summary>
        public void UpdateStorageAmountAndLeechdomInfo(DataSet ds)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                adjustStorageRules.UpdateStorageAmountAndLeechdomInfo(ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得所有药品信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindCodexAllInfo(string storeroomId, string condition)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                // condition is forwarded unchanged together with the storeroom ID.
                return adjustStorageRules.FindCodexAllInfo(storeroomId, condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up by office ID through the rules layer and returns its result without
        /// post-processing.
        /// </summary>
        public DataSet FindAdjustNOByOfficeID(string OfficeID)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                return adjustStorageRules.FindAdjustNOByOfficeID(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up by the given AdjustNO through the rules layer and returns the result unchanged.
        /// </summary>
        public DataSet FindAllByAdjustNO(string AdjustNO)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                return adjustStorageRules.FindAllByAdjustNO(AdjustNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询药品信息树，用于库存调整 
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string strValue, string ykID)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                UnitToPack unitToPack = new UnitToPack();
                DataSet ds = new DataSet();
                // The rules call gets null as its first argument and ykID as its second.
                ds = adjustStorageRules.FindLeechdomInfo(null, ykID);
                // Add throws if the query result already has a PACKAMOUNT column, so the rules
                // result must lack one.
                ds.Tables[0].Columns.Add("PACKAMOUNT", typeof(String));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // A DBNull in CHANGERATIO or AMOUNT makes Convert.ToInt32 throw, which aborts
                    // the call and surfaces as LogonException.
                    row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                    row.EndEdit();
                }
                ds.AcceptChanges();
                // Binary remoting format keeps the returned set smaller when it is sent across the
                // remoting boundary.
                ds.RemotingFormat = SerializationFormat.Binary;
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like FindLeechdomInfo but also fills SPELLNO and STROKENO from LEECHDOMNAME
        /// through PinWbCode before committing the rows.
        /// </summary>
        public DataSet FindLeechdomCombineInfo(string strValue, string ykID)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                PinWbCode pcode=new PinWbCode();
                UnitToPack unitToPack = new UnitToPack();
                DataSet ds = new DataSet();
                // As in FindLeechdomInfo, null is passed as the first argument and only ykID is
                // forwarded.
                ds = adjustStorageRules.FindLeechdomCombineInfo(null, ykID);
                // All three added columns must be absent from the rules result, or Add throws
                // DuplicateNameException.
                ds.Tables[0].Columns.Add("PACKAMOUNT", typeof(String));
                ds.Tables[0].Columns.Add("SPELLNO", typeof(String));
                ds.Tables[0].Columns.Add("STROKENO", typeof(String));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["PACKAMOUNT"] = unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToInt32(row["AMOUNT"]));
                    row["SPELLNO"] = pcode.GetPinyin(row["LEECHDOMNAME"].ToString());
                    row["STROKENO"] = pcode.GetWubi(row["LEECHDOMNAME"].ToString());
                    row.EndEdit();
                }
                ds.AcceptChanges();
                // Set after AcceptChanges; it only affects how the set is serialized, not its row
                // states.
                ds.RemotingFormat = SerializationFormat.Binary;
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Here strValue is forwarded, and the result is returned without added columns or pack
        /// conversion.
        /// </summary>
        public DataSet FindMaterialInfo(string strValue, string storeroomID)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                return adjustStorageRules.FindMaterialInfo(strValue, storeroomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询药品信息树，用于库存调整 
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <returns></returns>
        public DataSet FindStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                // isMaterial and isShow0Amount are forwarded unchanged, and no pack conversion is
                // applied to the result.
                return adjustStorageRules.FindStoreInfo(strValue, ykID, isMaterial, isShow0Amount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same arguments as FindStoreInfo but routes them to the rules' FindTowStoreInfo
        /// and returns the result as is.
        /// </summary>
        public DataSet FindTowStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            try
            {
                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                return adjustStorageRules.FindTowStoreInfo(strValue, ykID, isMaterial, isShow0Amount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
