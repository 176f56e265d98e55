/*
 * Forwards each public call, with its arguments unchanged, to a newly created MIBalanceInfoRules
 * object and hands back whatever DataSet or int that object returns. Apart from error wrapping,
 * the class adds no logic of its own. It has no fields, so no state is carried between calls or
 * shared between callers, and the methods can be called in any order. Because the class derives
 * from MarshalByRefObject, an instance can be used by reference from another application domain.
 * Every method catches any exception, including one thrown while the rules object is being
 * constructed, and rethrows it as a LogonException that keeps the original message and holds the
 * original exception as its inner exception.
 */
namespace BusinessFacade.His.Medicare
{
    using System;
    using System.Data;
    using Sylatro.ExceptionManagement;
    using BusinessRules.His.Medicare;
    using EntityData.His.Medicare;
    using SystemFramework.NewCommon;

    /// <summary>
    /// BusinessFacade for BalanceInfo
    /// </summary>
    public class MIBalanceInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor is empty and nothing is stored on the instance, so one facade object can
        /// serve any number of calls without carrying anything from one call to the next.
        /// </summary>
        public MIBalanceInfoFacade()
        {
        }

        /// <summary>
        /// Insert multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // The try block covers both building the rules object and calling it, so a failure in
            // either step reaches the caller as a LogonException rather than as its original type.
            try
            {
                // A fresh rules object is made for every call, so nothing from an earlier insert
                // or query is reused here, and callers should not expect this class to remember
                // anything between calls.
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // The DataSet goes through exactly as received. Any row checks, key checks or
                // handling of an empty DataSet are up to MIBalanceInfoRules, because nothing is
                // inspected at this level.
                MIBalanceInfoRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception survive the wrap, so the original
                // exception type is visible only through InnerException. A LogonException thrown
                // below is also caught by this handler and wrapped a second time, so handlers may
                // need to walk the chain of inner exceptions.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Update multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
               MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // The method returns nothing, so success is shown only by the absence of an
                // exception once the rules call has finished.
                MIBalanceInfoRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // Deletion follows the same pattern: the whole DataSet is handed over in one call
                // and its contents are not filtered here.
                MIBalanceInfoRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Overload resolution picks this version only when the argument's compile-time type is
            // not ArrayList. A string key such as "A001" comes here, while an ArrayList, or a bare
            // null literal, binds to the ArrayList overload below because that overload is the
            // more specific match.
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // The DataSet from the rules layer is returned as it is and is not checked for
                // null, so callers must handle an empty or missing result themselves.
                return MIBalanceInfoRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // An ArrayList held in a variable typed as object goes to the object overload above
            // instead, because the overload is chosen from the compile-time type and not from the
            // runtime type.
            try
            {
               MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过大写ID查询
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByInvoiceID(string invoiceID)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // The invoice ID string is passed on unchecked. Trimming, case handling and the
                // empty-string case are left to MIBalanceInfoRules.
                return MIBalanceInfoRules.FindByInvoiceID(invoiceID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院登记ID查询
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentInhosMark"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByInhosID(string inhosid, int currentInhosMark)
        {
            try
            {
                // This overload takes the current in-hospital mark. The one-argument FindByInhosID
                // further down calls a different rules overload, so leaving out the mark selects a
                // different query and does not fall back to a default value.
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.FindByInhosID(inhosid, currentInhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院登记ID删除基本信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentInhosMark"></param>
        public void DeleteInfoByInhosID(string inhosid, int currentInhosMark)
        {
            try
            {
               MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                 // The method returns nothing. Whether any rows matched the ID and mark cannot be
                 // seen from here, only whether an exception was thrown.
                 MIBalanceInfoRules.DeleteInfoByInhosID(inhosid, currentInhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊实时补偿时 根据医保卡号查询医保
        /// </summary>
        /// <param name="medicareNo"></param>
        /// <param name="medtype"></param>
        /// <param name="balanceSign"></param>
        /// <returns></returns>
        public System.Data.DataSet FindBalanceInfoByMedicareNO(string medicareNo, string medtype,string balanceSign)
        {
            // The three-argument form passes balanceSign along with the card number and medtype.
            // All three values are strings and reach the rules layer as given, without any parsing
            // or range check.
            try
            {
               MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.FindBalanceInfoByMedicareNO(medicareNo, medtype,balanceSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 住院实时补偿时 根据医保卡号查询医保
        /// </summary>
        /// <param name="medicareNo"></param>
        /// <param name="medtype"></param>
        /// <param name="balanceSign"></param>
        /// <returns></returns>
        public System.Data.DataSet FindInhosBalanceInfoByMedicareNO(string medicareNo, string medtype, string balanceSign)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // The parameters are identical to FindBalanceInfoByMedicareNO, but this calls a
                // separate rules method, so the method name alone decides which of the two queries
                // runs.
                return MIBalanceInfoRules.FindInhosBalanceInfoByMedicareNO(medicareNo, medtype, balanceSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// This two-argument overload has no balance sign. It calls the matching two-argument rules
        /// method rather than the three-argument one with a filler value, so any difference in
        /// filtering between the two is decided inside MIBalanceInfoRules.
        /// </summary>
        public System.Data.DataSet FindBalanceInfoByMedicareNO(string medicareNo, string medtype)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.FindBalanceInfoByMedicareNO(medicareNo, medtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医保住院按序查询补偿信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceInfo(string inhosid, int currentinhosmark, string columnName)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // columnName is passed through as a plain string, and nothing here restricts which
                // values it may take.
                return MIBalanceInfoRules.QueryIBalanceInfo(inhosid, currentinhosmark,columnName);
            }
              
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医保编码查询其他信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOtherInfoByInvoiceID(string invoiceID)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // Both this method and QueryIBalanceOthermoneyInfoByInvoiceID take one invoice ID
                // and differ only in the rules method they call, so choose by the data wanted, not
                // by the arguments.
                return MIBalanceInfoRules.QueryIBalanceOtherInfoByInvoiceID(invoiceID);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  根据医保编码查询其他信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOthermoneyInfoByInvoiceID(string invoiceID)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.QueryIBalanceOthermoneyInfoByInvoiceID(invoiceID);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据住院ID 查询其他信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOtherInfoByInHosID(string inHosID, int currentInHosMark)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // This method and QueryIBalanceOthermoneyInfoByInHosID accept the same ID and mark
                // and route to different rules queries. Their result DataSets come from separate
                // rules methods and are not combined here.
                return MIBalanceInfoRules.QueryIBalanceOtherInfoByInHosID(inHosID, currentInHosMark);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据住院ID 查询其他费用信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOthermoneyInfoByInHosID(string inHosID, int currentInHosMark)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                return MIBalanceInfoRules.QueryIBalanceOthermoneyInfoByInHosID(inHosID, currentInHosMark);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This method takes the same inHosID and currentInHosMark as InHosBalanceReportByXCJM but
        /// calls a different rules method, so the method chosen, not the arguments, decides which
        /// report is built.
        /// </summary>
        public DataSet InHosBalanceReportByXC(string inHosID, int currentInHosMark)
        {
            try
            {
                MIBalanceInfoRules localRules = new MIBalanceInfoRules();
                return localRules.InHosBalanceReportByXC(inHosID, currentInHosMark);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询新农合住院医药费构成统计表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="persontype"></param>
        /// <param name="medicalType"></param>
        /// <param name="tcAreaNo"></param>
        /// <returns></returns>
        public DataSet InHosBalanceReportStaticByXC(DateTime startTime, DateTime endTime, string persontype, string medicalType, string tcAreaNo)
        {
            // This is a date-range report. The start and end times are forwarded without checking
            // that startTime is not later than endTime, and tcAreaNo is the extra filter that the
            // XCJM counterpart does not take.
            try
            {
                MIBalanceInfoRules localRules = new MIBalanceInfoRules();
                return localRules.InHosBalanceReportStaticByXC(startTime, endTime, persontype, medicalType, tcAreaNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院ID查询新农合住院医药费构成
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <returns></returns>
        public DataSet InHosBalanceReportByXCJM(string inHosID, int currentInHosMark)
        {
            try
            {
                MIBalanceInfoRules localRules = new MIBalanceInfoRules();
                // This is the per-stay counterpart of InHosBalanceReportByXC, with the same two
                // arguments and a different rules method behind it.
                return localRules.InHosBalanceReportByXCJM(inHosID, currentInHosMark);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询新农合住院医药费构成统计表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="persontype"></param>
        /// <param name="medicalType"></param>
        /// <returns></returns>
        public DataSet InHosBalanceReportStaticByXCJM(DateTime startTime, DateTime endTime, string persontype, string medicalType)
        {
            try
            {
                MIBalanceInfoRules localRules = new MIBalanceInfoRules();
                // It takes four arguments, one fewer than InHosBalanceReportStaticByXC because it
                // has no tcAreaNo. A caller switching between the two must drop or add that
                // argument.
                return localRules.InHosBalanceReportStaticByXCJM(startTime, endTime, persontype, medicalType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据业务周期号查询新农合医药费构成统计表
        /// </summary>
        /// <param name="BusinessCycleCode"></param>
        /// <param name="medicalType">医疗类型</param>
        /// <param name="balancesign">结算标志:1已结算，2未结算,3已退费,-1 作废</param>
            /// <param name="MedType">业务类型 1门诊 2住院</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // All four codes are strings and none is parsed here, so "1" and " 1" reach the
                // rules layer as different values.
                return MIBalanceInfoRules.GetBalanceTotalByYWZQH(BusinessCycleCode, medicalType, balancesign, MedType);
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据业务周期号查询新农合医药费补充统计表
        /// </summary>
        /// <param name="BusinessCycleCode"></param>
        /// <param name="medicalType">医疗类型</param>
        /// <param name="balancesign">结算标志:1已结算，2未结算,3已退费,-1 作废</param>
        /// <param name="MedType">业务类型 1门诊 2住院</param>
        /// <returns></returns>
        public DataSet GetBalanceInfoByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // It has the same four arguments as GetBalanceTotalByYWZQH but calls a different
                // rules method, and the two results are independent DataSets.
                return MIBalanceInfoRules.GetBalanceInfoByYWZQH(BusinessCycleCode, medicalType, balancesign, MedType);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据操作员和起止时间查询新农合医药费补充统计表
        /// </summary>
        /// <param name="Operator">操作员ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operator, DateTime startTime, DateTime endTime)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // This is the shortest of the three GetBalanceTotalByOperatorID overloads: it has
                // only an operator and a time range, and it calls the three-argument rules
                // overload.
                return MIBalanceInfoRules.GetBalanceTotalByOperatorID(Operator, startTime, endTime);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据操作员和起止时间查询新农合医药费补充统计表
        /// </summary>
        /// <param name="Operatorid">操作员ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <param name="persontype">属地人员类型</param>
        /// <param name="medicalType">医疗类型</param>
        /// <param name="MedType">业务类型 1门诊 2住院</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime, string persontype, string medicalType,string MedType)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // With six arguments whose last three are strings, this overload is chosen. For
                // example, passing ("7", start, end, "1", "2", "1") lands here.
                return MIBalanceInfoRules.GetBalanceTotalByOperatorID(Operatorid, startTime, endTime, persontype, medicalType, MedType);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The three DataSets and the detail list go to the rules layer together in one call, so
        /// this method never writes part of them on its own. The int result is returned untouched,
        /// and its meaning is defined by MIBalanceInfoRules.
        /// </summary>
        public int InsertBalanceInfo(DataSet BalanceInfo, DataSet BalanceOtherInfo, DataSet BalanceOtherMoney, EntityList<IBalanceInfodetailData> BalanceInfoDetaillist)
        {
            try
            {
                MIBalanceInfoRules rule = new MIBalanceInfoRules();
                return rule.InsertBalanceInfo(BalanceInfo, BalanceOtherInfo, BalanceOtherMoney, BalanceInfoDetaillist);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public int DeleteBalaceInfo(DataSet BalanceInfo, string BalanceID, string MedlType)
        {
            try
            {
                MIBalanceInfoRules rule = new MIBalanceInfoRules();
                // The DataSet and both ID strings are forwarded unchanged, and the int from the
                // rules method comes back as it is.
                return rule.DeleteBalaceInfo(BalanceInfo, BalanceID, MedlType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 住院费用处理 新农合 （大病 基本 都走这里） 不含明细
        /// </summary>
        /// <param name="BalanceInfo"></param>
        /// <param name="BalanceOtherInfo"></param>
        /// <param name="BalanceOtherMoney"></param>
        /// <returns></returns>
        public int UpdateInHosBalanceInfo(DataSet BalanceInfo, DataSet BalanceOtherInfo, DataSet BalanceOtherMoney)
        {
            try
            {
                MIBalanceInfoRules rule = new MIBalanceInfoRules();
                // This three-argument overload has no detail list. Passing a null fourth argument
                // does not lead here, because four arguments always bind to the overload below.
                return rule.UpdateInHosBalanceInfo(BalanceInfo, BalanceOtherInfo, BalanceOtherMoney);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 住院费用处理 新农合大病补偿  含明细
        /// </summary>
        /// <param name="BalanceInfo"></param>
        /// <param name="BalanceOtherInfo"></param>
        /// <param name="BalanceOtherMoney"></param>
        /// <param name="BalanceInfoDetaillist"></param>
        /// <returns></returns>
        public int UpdateInHosBalanceInfo(DataSet BalanceInfo, DataSet BalanceOtherInfo, DataSet BalanceOtherMoney, EntityList<IBalanceInfodetailData> BalanceInfoDetaillist)
        {
            try
            {
                MIBalanceInfoRules rule = new MIBalanceInfoRules();
                // This overload adds the detail list and forwards all four inputs in a single call
                // to the matching four-argument rules method.
                return rule.UpdateInHosBalanceInfo(BalanceInfo, BalanceOtherInfo, BalanceOtherMoney, BalanceInfoDetaillist);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除住院新农合已补偿信息
        /// </summary>
        /// <param name="BalanceInfo"></param>
        /// <param name="BalanceID"></param>
        /// <param name="MedlType"></param>
        /// <returns></returns>
        public int DeleteInHosBalanceInfo(DataSet BalanceInfo, string BalanceID, string MedlType)
        {
            try
            {
                MIBalanceInfoRules rule = new MIBalanceInfoRules();
                // The signature is the same as DeleteBalaceInfo, but this calls a different rules
                // method, so the two are told apart only by name.
                return rule.DeleteInHosBalanceInfo(BalanceInfo, BalanceID, MedlType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByInhosID(string inhosid)
        {
            try
            {
                MIBalanceInfoRules MIBalanceInfoRules = new MIBalanceInfoRules();
                // This one-argument overload has no current in-hospital mark and calls the
                // one-argument rules method, not the two-argument one with a default.
                return MIBalanceInfoRules.FindByInhosID(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Operatorid">操作员id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="medtype">医疗类型</param>
        /// <param name="flag">类型</param>
        /// <param name="balanceSign">结算状态标志</param>
        /// <returns></returns>
        public System.Data.DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime, int medtype, int flag, string balanceSign)
        {
            try
            {
                MIBalanceInfoRules localRules = new MIBalanceInfoRules();
                // Integer literals select this overload. For example, (id, start, end, 2, 1, "1")
                // comes here, while the same call with "2" and "1" as strings for the fourth and
                // fifth arguments goes to the six-string overload and reaches a different rules
                // method.
                return localRules.GetBalanceTotalByOperatorID(Operatorid, startTime, endTime, medtype, flag, balanceSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
    }
}
