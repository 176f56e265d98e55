/*
 * Gives remote callers access to field-description records through
 * BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules: insert, update and
 * delete, lookup by one key or a list of keys, and a schema description for a report id. Each call
 * creates its own rules object, and the facade keeps no state. Every method except
 * GetField_TableSchemaInfo rethrows failures as LogonException with the original as the inner
 * exception. That method lets exceptions reach the caller in their original type.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.ReportCommon
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a remoting client use this facade through a proxy,
    /// with calls running on the owning side.
    /// </summary>
    public class FieldDescriptionTableFacade : MarshalByRefObject
    {
        public FieldDescriptionTableFacade()
        {
        }
        #region 数据操作
        #region 增加
        /// <summary>
        /// 增加表结构描述操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {

            try
            {
                // Constructing the rules object inside the try makes constructor failures surface
                // as LogonException too.
                BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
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
        /// 更新表结构描述操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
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
        /// 删除表结构描述操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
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
        /// 按表结构描述主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按表结构描述主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
                // The compiler selects this overload when the argument's static type is ArrayList.
                // Otherwise the object overload above handles the call.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获得表结构的描述，用于显示
        /// </summary>
        public System.Data.DataSet GetField_TableSchemaInfo(string reportid)
        {
            // This method has no try block, so a caller that catches only LogonException will not
            // catch failures from this query. The reportid string is passed on unchanged.
            BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules Rules = new BusinessRules.His.PatientCase.ReportCommon.FieldDescriptionTableRules();
            return Rules.GetField_TableSchemaInfo(reportid);
        }
        #endregion
        #endregion
    }
}
