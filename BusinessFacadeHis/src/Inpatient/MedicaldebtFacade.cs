/*
 * Carries debt records for inpatient stays between callers and MedicaldebtRules. Insert, update
 * and delete take a DataSet. A lookup and a delete are keyed by inpatient ID plus admission count.
 * There is also a general fill query and detail and summary report queries over a time window.
 * Each method makes a new rules object per call and holds no state. Any exception becomes a
 * LogonException that keeps the original message and the original exception as inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
   /// <summary>
   /// No constructor is declared, so only the language's default parameterless one exists and
   /// instances need no setup before use.
   /// </summary>
   public class MedicaldebtFacade:MarshalByRefObject
    {          
      #region add
        public void insertEntity(DataSet entityData)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // The DataSet is forwarded without inspection; the keyed delete below is the only
                // method here that works from key values instead of prepared rows.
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
                MedicaldebtRules rules = new MedicaldebtRules();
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
                MedicaldebtRules rules = new MedicaldebtRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
          /// <summary>
        /// 根据住院号和住院次数查询记录
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="INHOSTIMES">住院次数</param>
        public DataSet FindByPrimaryKey(string INHOSID, int INHOSTIMES) 
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // The inpatient ID and the admission count form the lookup key together, and the
                // keyed deleteEntity overload takes the same pair.
                return rules.FindByPrimaryKey(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
          /// <summary>
        /// 删除数据行
        /// </summary>
        public void deleteEntity(string INHOSID, int INHOSTIMES)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // Unlike the DataSet overload above, this delete is addressed by ID and admission
                // count rather than by rows the caller has prepared.
                rules.deleteEntity(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataSet FillAll(string strsql,int INHOSTIMES,int itype)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // strsql is a raw string passed straight to the rules class together with the
                // admission count and the itype selector; nothing here alters it.
                return rules.FillAll(strsql,INHOSTIMES,itype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 欠费明细表
        /// </summary>
        public DataSet ListReportDataSet(string strsql,DateTime startTime,DateTime endTime)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // strsql is passed through raw, as in FillAll, with the report period given by
                // startTime and endTime.
                return rules.ListReportDataSet(strsql,startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 欠费情况登记
        /// </summary>
        public DataSet FillOrderInfoByINHOSID(string INHOSID, int INHOSTIMES)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // This method is keyed like FindByPrimaryKey but calls a different rules query,
                // and its DataSet is returned unchanged.
                return rules.FillOrderInfoByINHOSID(INHOSID,INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 欠费汇总表
        /// </summary>
        public DataSet CollectReportDataSet(DateTime startTime, DateTime endTime)
        {
            try
            {
                MedicaldebtRules rules = new MedicaldebtRules();
                // The summary report takes only the period bounds; unlike the detail report, it
                // passes no SQL text.
                return rules.CollectReportDataSet(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
