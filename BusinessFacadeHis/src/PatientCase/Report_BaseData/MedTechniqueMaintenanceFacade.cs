/*
 * Exposes medical-technique maintenance data from
 * BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules to remote callers. It
 * offers insert, update and delete, key lookups, a full item list and two queries keyed on a date.
 * Each call builds a new rules object, so calls share nothing. The insert, update, delete and
 * key-lookup methods wrap any failure in a LogonException with the original as the inner
 * exception. The three query methods at the end let exceptions pass through in their original
 * type.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a remoting client hold a proxy to this facade rather
    /// than a copy.
    /// </summary>
    public class MedTechniqueMaintenanceFacade : MarshalByRefObject
    {
        public MedTechniqueMaintenanceFacade()
        {
        }
        #region 数据操作
        #region 增加
        /// <summary>
        /// 增加医疗技术操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The rules object is created inside the try, so constructor failures are wrapped
                // as LogonException along with failures of the call.
                BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion 
        #region 修改
        /// <summary>
        /// 更新医疗技术操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion 
        #region 删除
        /// <summary>
        /// 删除医疗技术操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 查询
        /// <summary>
        /// 按 医疗技术 主键 查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按 医疗技术 主键 查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
                // This overload is bound only when the argument is statically typed ArrayList. Any
                // other value goes to the object overload.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public System.Data.DataSet FindAllItemsFacade()
        {
            // There is no try block here, so a failure in the rules constructor or the query
            // reaches the caller as its original exception type, not as LogonException.
            BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
            return Rules.FindAllItemsRules();
        }
        /// <summary>
        /// Returns the matching rows as a DataSet, while FindRecordIsExistByDateTimeFacade below
        /// takes the same DateTime and returns only a bool. The full DateTime is passed on, so any
        /// reduction to year and month happens in the rules layer.
        /// </summary>
        public System.Data.DataSet FindRecordExistByDateTimeFacade(DateTime Date)
        {
            BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
            return Rules.FindRecordExistByDateTimeRules(Date);
        }

        /// <summary>
        /// 根据时间（年月）查询是否存在记录
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(DateTime Date)
        {
            BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules Rules = new BusinessRules.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceRules();
            // The bool comes straight from the rules layer. As in the two methods above,
            // exceptions are not wrapped.
            return Rules.FindRecordIsExistByDateTimeRules(Date);
        }
        #endregion
        #endregion
    }
}
