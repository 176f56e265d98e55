/*
 * Serves stock movement work between storerooms, pharmacies and second-level stores: it records,
 * updates, deletes and audits move documents, and it runs the storage, move and price-difference
 * queries. Most calls go to a new MoveRules object. FindTwoStorageMove, FindStorageMove and
 * FindLDSMove also rewrite the second table of the returned MoveData, filling PACKAMOUNT and
 * PACKSTOREGEAMOUNT through UnitToPack. FindStorageMove also rounds MONEY. One MoveMateriadStatic
 * overload goes to PharmacyRequLeechRules instead. Each method rethrows exceptions raised inside
 * its try block as a LogonException holding the original message and exception.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

using EntityData.His;
using EntityData.His.Storeroom;

using BusinessRules.His;
using BusinessRules.His.Pharmacy;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
    /// <summary>
    /// Declares no fields, so concurrent callers share no facade state; the MarshalByRefObject base
    /// lets remote callers use it through a proxy.
    /// </summary>
    public class MoveFacade : MarshalByRefObject
    {
        public MoveFacade()
        {
        }
        /// <summary>
        /// Here the MoveRules object is created before the try block. An exception from its
        /// constructor therefore reaches the caller unwrapped, while exceptions from InsertMove
        /// itself become LogonException.
        /// </summary>
        public void InsertMove(MoveData data)
        {
            MoveRules rules=new MoveRules ();
            try
            {

                rules.InsertMove(data);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// Lowercase deleteMove forwards the whole MoveData document to MoveRules.DeleteMove.
        /// </summary>
        public void deleteMove(MoveData data)
        {
            try
            {
                MoveRules rules=new MoveRules();
                rules.DeleteMove(data);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// DeleteRow and deleteRow further down are identical forwarders to MoveRules.DeleteRow. C#
        /// names are case-sensitive, so they are separate methods, and changing one leaves the
        /// other's behaviour as it was.
        /// </summary>
        public void DeleteRow(DataRow row)
        {
            try
            {
                MoveRules rules=new MoveRules();
                rules.DeleteRow(row);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// The MoveData is passed as received. No AcceptChanges or GetChanges call happens here, so
        /// the row states the caller set are what the rules layer sees.
        /// </summary>
        public void UpdateMove(MoveData data)
        {
            try
            {
            
                MoveRules rules=new MoveRules ();
                rules.UpdateMove(data);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// No null or empty check is made on strKeyValue; the DataSet built by the rules layer is
        /// returned as is.
        /// </summary>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                MoveRules rules=new MoveRules ();
                
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }	

        }

        /// <summary>
        /// This is the parameterless form. The one- and two-argument FindNotAuditMoveNo overloads
        /// further down narrow the query by operatorID and then also by isEdit.
        /// </summary>
        public DataSet FindNotAuditMoveNo()
        {
            try
            {
                MoveRules rules=new MoveRules();
                return rules.FindNotAuditMoveNo();
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        public void deleteRow(DataRow row)
        {
            try
            {
                MoveRules rules =new MoveRules();
                rules.DeleteRow(row);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// TwoMoveAuditing, StorageMoveAuditing and LDSMoveAuditing all take a MoveData but call
        /// separate MoveRules methods, so the caller chooses the audit path by which facade method
        /// it invokes.
        /// </summary>
        public void TwoMoveAuditing(MoveData data)
        {
            try
            {
                MoveRules rules = new MoveRules();
                rules.TwoMoveAuditing(data);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// 药剂科二级库移库查询．
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="MoveState"></param>
        /// <returns></returns>
        public DataSet FindTwoStorageMove(string MoveNo,string DrugstoreID,string MoveState)
        {
            // Post-processes the query result in place and returns the same object. Each row of
            // the second table gets PACKAMOUNT from UnitToPack.GetPackAmount(CHANGERATIO,
            // MOVEAMOUNT) and PACKSTOREGEAMOUNT from GetPackAmount(CHANGERATIO, AMOUNT), so all
            // five columns must exist in that table.
            try
            {
                MoveData data = new MoveData();
                MoveRules rules = new MoveRules();
                Sylatro.Framework.Common.UnitToPack UTP=new UnitToPack();
                // The cast throws InvalidCastException if the rules layer returns a DataSet that
                // is not a MoveData. A set with fewer than two tables makes Tables[1] throw
                // IndexOutOfRangeException. Both reach the caller as LogonException.
                data = (MoveData)rules.FindTwoStorageMove(MoveNo,DrugstoreID,MoveState);
                // Only the second table is rewritten; the first table and any later ones are
                // returned exactly as the rules layer built them.
                foreach(DataRow row in data.Tables[1].Rows)
                {
                    // BeginEdit suspends the row's change events and constraint checks until
                    // EndEdit, so both computed columns are written before anything observes the
                    // row.
                    row.BeginEdit();
                    // Convert.ToInt32 throws on DBNull, so a null CHANGERATIO, MOVEAMOUNT or
                    // AMOUNT in any row fails the whole call. On a decimal value it rounds half to
                    // even: 2.5 becomes 2 and 3.5 becomes 4.
                    row["PACKAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["MOVEAMOUNT"]));
                    row["PACKSTOREGEAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["AMOUNT"]));
                    row.EndEdit();
                }

                // No AcceptChanges is called, so rows that were Unchanged before the loop reach
                // the caller marked Modified, with the pack columns as pending changes.
                return data;
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// The two-argument form; the four-argument overload below also forwards stopFlag as a
        /// string and needZeroAmount as a bool, unchanged.
        /// </summary>
        public DataSet FindTwoStorage(string strValue ,string yfID)
        {
            try
            {
                MoveRules rules=new MoveRules();
                return rules.FindTwoStorage(strValue,yfID);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// 查询帐物卡,根据停用标志查询
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        public DataSet FindTwoStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindTwoStorage(strValue, yfID, stopFlag, needZeroAmount);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public void StorageMoveAuditing(MoveData ds)
        {
            try
            {
                MoveRules rules = new MoveRules();
                rules.StorageMoveAuditing(ds);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// FindStorage follows the same pattern as FindTwoStorage and FindLDStorage: a two-argument
        /// form and a four-argument form adding stopFlag and needZeroAmount, each calling the
        /// MoveRules method of the same name.
        /// </summary>
        public DataSet FindStorage(string strValue,string yfID)
        {
            try
            {
                MoveRules rules=new MoveRules();
                return rules.FindStorage(strValue,yfID);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        
        /// <summary>
        /// 查询帐物卡,根据停用标志查询
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        public DataSet FindStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindStorage(strValue, yfID, stopFlag, needZeroAmount);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药房、药库入库量差价
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="MoveState"></param>
        /// <returns></returns>
        public DataSet FindStorageMove(string MoveNo,string DrugstoreID,string MoveState)
        {
            // Same post-processing as FindTwoStorageMove, except that MONEY is rounded to two
            // decimals before the pack columns are filled.
            try
            {
                MoveData data=new MoveData();
                MoveRules rules=new MoveRules();
                data = (MoveData)rules.FindStorageMove(MoveNo,DrugstoreID,MoveState);
                // A single UnitToPack instance is created once here and reused for every row of
                // the loop.
                UnitToPack UTP =new UnitToPack();
                foreach(DataRow row in data.Tables[1].Rows)
                {
                    row.BeginEdit();
                    // Math.Round on a decimal rounds half to even by default: 12.345 becomes 12.34
                    // and 12.355 becomes 12.36. Convert.ToDecimal throws on DBNull, so a row
                    // without MONEY fails the call.
                    row["MONEY"]=Math.Round(Convert.ToDecimal(row["MONEY"]),2);
                    row["PACKAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["MOVEAMOUNT"]));
                    row["PACKSTOREGEAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["AMOUNT"]));
                    row.EndEdit();
                }
                return data;
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// Audit step matching the FindLDSMove query below.
        /// </summary>
        public void LDSMoveAuditing(MoveData data)
        {
            try
            {
                MoveRules rules=new MoveRules();
                rules.LDSMoveAuditing(data);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        /// <summary>
        /// Works like FindTwoStorageMove except that rows come from MoveRules.FindLDSMove. Unlike
        /// FindStorageMove, it leaves MONEY unrounded.
        /// </summary>
        public DataSet FindLDSMove(string MoveNo,string DrugstoreID,string MoveState)
        {
            try
            {
                MoveData data=new MoveData();
                MoveRules rules=new MoveRules();
                data = (MoveData)rules.FindLDSMove(MoveNo,DrugstoreID,MoveState);
                UnitToPack UTP =new UnitToPack();
                foreach(DataRow row in data.Tables[1].Rows)
                {
                    row.BeginEdit();
                    row["PACKAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["MOVEAMOUNT"]));
                    row["PACKSTOREGEAMOUNT"]=UTP.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["AMOUNT"]));
                    row.EndEdit();
                }
                return data;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

        public DataSet FindLDStorage(string strValue ,string yfID)
        {
            try
            {
                MoveRules rules =new MoveRules();
                return rules.FindLDStorage(strValue,yfID);
                }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
        }

		public DataSet FindLDStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
		{
			try
			{
				MoveRules rules = new MoveRules();
				return rules.FindLDStorage(strValue, yfID, stopFlag, needZeroAmount);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        /// （储存：准备单、入库）查询未审核的随机号
        /// </summary>
        /// <param name="operatorID">操作员</param>
        /// <param name="isEdit">1：编辑状态（准备单）、0：查询状态（入库）</param>
        /// <returns></returns>
        public DataSet FindNotAuditMoveNo(string operatorID, string isEdit)
        {
            // isEdit is forwarded as whatever string was given; nothing here checks that it is one
            // of the documented values.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindNotAuditMoveNo(operatorID, isEdit);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Middle overload: filters by operatorID alone, without isEdit.
        /// </summary>
        public DataSet FindNotAuditMoveNo(string operatorID)
        {
            try
            {
                MoveRules rules = new MoveRules();

                return rules.FindNotAuditMoveNo(operatorID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科二级库查询 调价差异统计(等于"入库-出库")
        /// </summary>
        /// <param name="originalDeptID"></param>
        /// <param name="existingDeptID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet MoveStatic(string originalDeptID, string existingDeptID, DateTime startDate, DateTime endDate)
        {
            // Takes its dates as DateTime, whereas FindMoveSum takes its date range as strings.
            // Both pass the values through without conversion.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.MoveStatic(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindMoveInfo(string pharmacyId, DateTime startTime, DateTime endTime)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return null;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindPharmacyMoveInSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {
            // startTime is a string while endTime is a DateTime; neither is parsed or compared
            // here, so the order of the range is not checked.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindPharmacyMoveInSumQuery(pharmacyId, startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价(按药品) 
        /// </summary>
        /// <param name="InPharmacyId"></param>
        /// <param name="OutPharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyMoveInSumQueryX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            // The X variants take an in-pharmacy ID, an out-pharmacy ID and only an end time. Each
            // calls the MoveRules method with the same X-suffixed name.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindPharmacyMoveInSumQueryX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindPharmacyMoveOutSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {
            // Outgoing counterpart of FindPharmacyMoveInSumQuery, with the same string start and
            // DateTime end.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindPharmacyMoveOutSumQuery(pharmacyId, startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价(按药品) 
        /// </summary>
        /// <param name="InPharmacyId"></param>
        /// <param name="OutPharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyMoveOutSumQueryX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindPharmacyMoveOutSumQueryX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品入) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindMoveInSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // FindMoveInSumInfo, FindMoveOutSumInfo and their X forms have the same shape as the
            // pharmacy sum queries above: either a string start with a DateTime end, or in and out
            // IDs with an end time only.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveInSumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品入) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindMoveInSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveInSumInfoX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品出) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindMoveOutSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveOutSumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科查询差价扣率信息(按药品) 
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">发药时间起</param>
        /// <param name="endTime">发药时间止</param>
        /// <returns>药剂科差价扣率信息</returns>
        public DataSet FindMoveOutSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveOutSumInfoX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科调价差异统计
        /// </summary>
        /// <param name="originalDeptID"></param>
        /// <param name="existingDeptID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindMoveSum(string originalDeptID, string existingDeptID, string startDate, string endDate)
        {
            // All four arguments, the dates included, are strings passed unchanged; no date
            // parsing or range check happens here.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveSum(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询高值材料
        /// </summary>
        /// <param name="originalDeptID"></param>
        /// <param name="existingDeptID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindMoveInfo(string pharmacyId, string leechdomNo, string startTime, string endTime,string type)
        {
            // type is forwarded as a string; how it changes the result is decided by
            // MoveRules.FindMoveInfo.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMoveInfo(pharmacyId, leechdomNo, startTime, endTime, type);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// FindMedicStorage, FindDrugStoreStorage and FindTwoStoreRoomStorage each pair one
        /// LeechdomNO-style value with one location ID, and differ only in which MoveRules method
        /// they call.
        /// </summary>
        public DataSet FindMedicStorage(string LeechdomNO, string StoreroomID)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMedicStorage(LeechdomNO, StoreroomID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet FindDrugStoreStorage(string LeechdomNO, string Pharmacyid)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindDrugStoreStorage(LeechdomNO, Pharmacyid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet FindTwoStoreRoomStorage(string Leechdomno, string TwostoreroomID)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindTwoStoreRoomStorage(Leechdomno, TwostoreroomID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药剂科材料统计
        /// </summary>
        /// <param name="originalDeptID"></param>
        /// <param name="existingDeptID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet MertialMoveBetweenStoreroomSta(string OutStoreroomID, string InStoreroomID, string starttime, string endtime, string staType)
        {
            // staType is forwarded as a string, alongside the two storeroom IDs and the string
            // time range; how it picks the statistic is up to MoveRules.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.MertialMoveBetweenStoreroomSta(OutStoreroomID, InStoreroomID, starttime, endtime, staType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 检索出院病人耗材信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="outDepartmentID"></param>
        /// <param name="inDepartmentID"></param>
        /// <returns></returns>
        public DataSet FindMedicStorageInfoByOutDepartmentMain(string type, string outDepartmentID, string inDepartmentID)
        {

            // Arguments reach MoveRules in declared order: type, outDepartmentID, inDepartmentID.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindMedicStorageInfoByOutDepartmentMain(type, outDepartmentID, inDepartmentID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// This four-argument overload uses MoveRules. The three-argument overload further down
        /// takes a single DeptID and calls PharmacyRequLeechRules instead.
        /// </summary>
        public DataSet MoveMateriadStatic(string originalDeptID, string existingDeptID, DateTime startDate, DateTime endDate)
        {
            try
            {
                MoveRules rules = new MoveRules();
                return rules.MoveMateriadStatic(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 通过联合主键查询 入库信息。
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="pharmacyid"></param>
        /// <returns></returns>
        public DataSet FindDataByLeechdomnoAndPharmacyid(string leechdomno, string pharmacyid)
        {
            // Both key parts are forwarded together; this facade offers no lookup by only one of
            // them.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.FindDataByLeechdomnoAndPharmacyid(leechdomno, pharmacyid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet MoveMateriadStatic(string DeptID, DateTime startDate, DateTime endDate)
        {
            try
            {
                // The only call in this class to PharmacyRequLeechRules rather than MoveRules,
                // which is why BusinessRules.His.Pharmacy is imported.
                PharmacyRequLeechRules rules = new PharmacyRequLeechRules();
                return rules.MoveMateriadStatic(DeptID, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 通过条码获取移库实体
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataSet GetMoveByBarCode(string barcode)
        {
            // The barcode string is forwarded as given, with no trimming or empty check.
            try
            {
                MoveRules rules = new MoveRules();
                return rules.GetMoveByBarCode(barcode);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
