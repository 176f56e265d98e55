/*
 * Routes operations on frozen inpatient records to InHosRecordFrozenCapitalRules. Insert, update
 * and delete take a DataSet. A freeze call is keyed by inpatient ID, current admission mark and
 * type, and there are two queries. Each method creates its own rules object and keeps no state
 * between calls. Any exception is rethrown as LogonException, carrying the original message and
 * the original exception as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 冻结入院记录操作。
    /// </summary>
    public class InHosRecordFrozenCapitalFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor does nothing, so an instance is ready for any call as soon as it is
        /// created.
        /// </summary>
        public InHosRecordFrozenCapitalFacade() { }


        #region add
        public void insertEntity(DataSet entityData)
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                // The DataSet goes to the rules object uninspected, so the caller must prepare the
                // rows before calling.
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region update
        public void updateEntity(DataSet entityData)
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                // Update follows the same pattern as insert: the rules object is created per call
                // and the DataSet is passed unchanged.
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region delete
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 冻结
        /// </summary>
        /// <param name="FrozenCapitalType">类型</param>
        public void FrozenCapital(string InHosID, int CurrentInHosMark, string FrozenCapitalType)
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                // The three arguments reach the rules freeze call unchanged; CurrentInHosMark is
                // an int and FrozenCapitalType is a free string, and neither is range-checked at
                // this layer.
                rules.FrozenCapital(InHosID, CurrentInHosMark, FrozenCapitalType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 预结算单查询
        /// </summary>
        public DataSet FindAccountPatientInfo()
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                // The method takes no parameters, so the result set depends only on what the rules
                // query selects.
                return rules.FindAccountPatientInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 急诊欠费查询
        /// </summary>
        public DataSet FindInHosInfo(string InHosNo)
        {
            try
            {
                InHosRecordFrozenCapitalRules rules = new InHosRecordFrozenCapitalRules();
                // InHosNo is forwarded unchanged, and the DataSet from the rules lookup is
                // returned without filtering.
                return rules.FindInHosInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
