/*
 * Exposes balance-record operations and report queries, taking and returning DataSets, as a facade
 * that can be reached remotely. Every public method creates a fresh MIBalanceRecordRules, passes
 * its arguments on unchanged and in the same order, and returns whatever that call returns. The
 * class keeps no fields, so calls share no state here and need no particular order on this side.
 * Any exception, whether from creating the rules object or from the forwarded call, is caught and
 * rethrown as a LogonException built from the original message and the original exception.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Deriving from MarshalByRefObject means that a caller in another application domain or
    /// remoting channel holds a proxy, and each call runs where the object was created. DataSet
    /// arguments and results are serializable, so they cross that boundary as copies.
    /// </summary>
    public class MIBalanceRecordFacade : MarshalByRefObject
    {
        #region insertEntity
        /// <summary>
        /// The DataSet is handed over as it is. Which tables, rows and row states it must carry is
        /// decided by the rules layer and is not checked here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call keeps the facade stateless, so concurrent callers
                // never share a rules instance through it.
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();
                miBalanceRecordRules.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                // The original exception is passed in along with its message, so the underlying
                // cause can still be reached from the LogonException the caller gets.
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// This has the same shape as insertEntity: the DataSet goes through unchanged, and any
        /// failure comes back as a LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();
                miBalanceRecordRules.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region deleteEntity
        /// <summary>
        /// The whole DataSet is forwarded. Which of its rows end up removed is left entirely to the
        /// rules layer.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();
                miBalanceRecordRules.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// The overload is chosen at compile time. A key whose static type is ArrayList goes to the
        /// overload below, while anything typed as object comes here, even an ArrayList stored in
        /// an object variable.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        /// <summary>
        /// Several key values arrive in one ArrayList, and the list itself is passed on rather than
        /// its elements one by one.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region FindByBalanceID
        /// <summary>
        /// 根据病人住院次序查询医保结算信息
        /// </summary>
        /// <param name="strKeyValue">病人住院次序</param>
        /// <returns></returns>
        public DataSet FindByBalanceID(object strKeyValue)
        {
            // The key is passed on as object with no conversion, so its runtime type is whatever
            // the caller supplied.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindByBalanceID(strKeyValue);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region FindByMedicareNo
        /// <summary>
        /// 根据医保卡号查询入院记录，分门诊注意事项，用于病人入院登记获取医保病人信息
        /// </summary>
        /// <param name="MedicareNo">医保卡号</param>
        /// <param name="ClinicType">病人类型</param>
        /// <param name="BalanceSign">医保结算标志</param>
        /// <returns></returns>
        public DataSet FindByMedicareNo(string MedicareNo, int ClinicType, int BalanceSign)
        {
            // The three arguments keep their order when forwarded. ClinicType and BalanceSign are
            // plain ints and are not range-checked here.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindByMedicareNo(MedicareNo, ClinicType, BalanceSign);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region FindInHosInfoByInHosID
        /// <summary>
        /// 根据在院号查询入院记录
        /// </summary>
        /// <param name="InHosID">在院号</param>
        /// <param name="ClinicType">病人类型</param>
        /// <returns></returns>
        public DataSet FindInHosInfoByInHosID(string InHosID, int ClinicType,int BalanceSign)
        {
            // BalanceSign is forwarded as the third argument, just as in FindByMedicareNo, so both
            // lookups take the same clinic-type and settlement-flag pair.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindInHosInfoByInHosID(InHosID, ClinicType,BalanceSign);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region 替换Balanceid
        /// <summary>
        /// The arguments are forwarded in the order old value, then new value. Swapping them at a
        /// call site still compiles, because both are object, but it reverses the replacement.
        /// </summary>
        public void updateBalanceID(object strOldValue,object strNewValue)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();
                miBalanceRecordRules.updateBalanceID(strOldValue, strNewValue);
            }
            catch (Exception exe)
            {
                // The caught variable has a different name here, but the wrapping is the same as
                // in every other method.
                LogonException throwExp = new LogonException(exe.Message, exe);
                throw throwExp;
            }
        }
        #endregion


        #region 退费申请
        /// <summary>
        /// OperatorID is forwarded as object next to the DataSet, with no type or null check on
        /// this side.
        /// </summary>
        public void Refund(DataSet miBalanceRecordData, object OperatorID)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                miBalanceRecordRules.Refund(miBalanceRecordData, OperatorID);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        #endregion

        #region 删除生成的医保记录
        /// <summary>
        /// Only the identifier is forwarded. No lookup or existence check happens before the rules
        /// call.
        /// </summary>
        public void deleteBalanceID(object strBalanceID)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                miBalanceRecordRules.deleteBalanceID(strBalanceID);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        #endregion

        #region 退费
        /// <summary>
        /// The rules layer's DataSet for the given InHosID is returned unchanged, whatever it
        /// contains.
        /// </summary>
        public System.Data.DataSet FindLastFee(string InHosID)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindLastFee(InHosID);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region 获取基础数据
        public DataSet GetInfoByMedicareNo(string MedicareNO)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.GetInfoByMedicareNo(MedicareNO);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region 提交医保结算信息
        /// <summary>
        /// Both string identifiers follow the DataSet in the same order. The facade opens no
        /// transaction of its own, so any atomicity across them belongs to the rules layer.
        /// </summary>
        public void SetBalance(DataSet entityData, string inHosID, string currentInhosMark)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                miBalanceRecordRules.SetBalance(entityData, inHosID, currentInhosMark);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        /// <summary>
        /// All three values are strings and go straight through, with balanceid first. Passing them
        /// in the wrong order still compiles.
        /// </summary>
        public void UpdateMedicareInfo(string balanceid, string medicareInfo, string medicareType)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                miBalanceRecordRules.UpdateMedicareInfo(balanceid, medicareInfo, medicareType);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #region 获取门诊发票明细交易费用账户
        /// <summary>
        /// The invoice identifier is forwarded as a string with no trimming or validation.
        /// </summary>
        public DataSet FindMedChargeinfoByInvoiceID(string invoiceID)
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindMedChargeinfoByInvoiceID(invoiceID);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        /// <summary>
        /// This method takes no arguments, so every call makes the same request to the rules layer.
        /// </summary>
        public DataSet FindChargeSort() 
        {
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.FindChargeSort();
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        
        //获取医保接口中医保药品信息
        public DataSet GetYPInfoFromYB()  
        {
            // This has no parameters; the DataSet produced by the rules layer is returned as is.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.GetYPInfoFromYB();
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 门诊挂号统计报表
        /// </summary>
        /// <param name="_startTime">开始时间</param>
        /// <param name="_endTime">结束时间</param>
        /// <param name="_medType">医疗类型</param>
        /// <returns>报表XML</returns>
        public string ClinicCountRep(string _startTime, string _endTime, string _medType)
        { 
            // This report comes back as a string, not a DataSet. The start and end times arrive as
            // strings and are forwarded without parsing or validation here.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.ClinicCountRep(_startTime, _endTime, _medType);
            }
            catch (Exception e)
            {
                // The exception variable is named e in this method, but the wrapping is the same
                // as elsewhere.
                LogonException throwExp = new LogonException(e.Message,e);
                throw throwExp;
            }        
        }
        /// <summary>
        /// 门诊挂号及费用统计报表
        /// </summary>
        /// <param name="_rptType">报表类型：1，门诊；2，住院</param>
        /// <param name="_startTime">开始时间</param>
        /// <param name="_endTime">结束时间</param>
        /// <param name="_medType">医疗类型</param>
        /// <returns>报表结果集</returns>
        public DataSet ClinicAndInhosMedicareRpt(int _rptType, string _startTime, string _endTime, string _medType)
        {
            // The int report type is forwarded first. No value is checked here, so any int, not
            // just the documented ones, reaches the rules layer.
            try
            {
                MIBalanceRecordRules miBalanceRecordRules = new MIBalanceRecordRules();

                return miBalanceRecordRules.ClinicAndInhosMedicareRpt(_rptType,_startTime, _endTime, _medType);
            }
            catch (Exception e)
            {
                LogonException throwExp = new LogonException(e.Message, e);
                throw throwExp;
            }
        }

    }
}
