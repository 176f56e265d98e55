/*
 * Passes self-describing report table operations straight to SelfDescriptionTableRules and returns
 * its DataSets. Each method builds a new rules object per call and keeps no fields, so calls share
 * no state. The insert, update, delete and key-lookup methods rethrow any failure as
 * LogonException with the original as InnerException. The four schema queries have no try block,
 * so their exceptions reach the caller unchanged. Deriving from MarshalByRefObject lets an
 * instance be used across an application-domain boundary through a proxy rather than being copied.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.ReportCommon;

namespace BusinessFacade.His.PatientCase.ReportCommon
{
	/// <summary>
	/// 用于自定义报表的操作逻辑接口实现
	/// </summary>
	/// <class>BusinessFacade.His.PatientCase.ReportCommon.SelfDescriptionTableFacade</class>
	/// <date>2008-02-26</date>
    public class SelfDescriptionTableFacade : MarshalByRefObject
    {
        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <function>insertEntiy</function>
        /// <param name="dsT1">记录数据集</param>
        /// <param name="dsT2">记录数据集</param>
        public void insertEntiy(System.Data.DataSet dsT1, System.Data.DataSet dsT2)
        {
            try
            {
                SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
                // Both DataSets are handed over in the order received; the facade does not look
                // inside either one, so what each must hold is defined by the rules method.
                selfDescriptionTableRules.insertEntiy(dsT1, dsT2);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <function>updateEntity</function>
        /// <param name="entityData">记录数据集</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
                selfDescriptionTableRules.updateEntity(entityData);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <function>deleteEntity</function>
        /// <param name="entityData">记录数据集</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
                selfDescriptionTableRules.deleteEntity(entityData);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// 根据主键值查询记录
        /// </summary>
        /// <function>FindByPrimaryKey</function>
        /// <param name="strKeyValue">主键数据</param>
        /// <returns>记录数据集</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
                // Overloads are chosen by the argument's static type at compile time: a variable
                // declared as object that holds an ArrayList comes here, not to the ArrayList
                // overload below.
                return selfDescriptionTableRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// 重载FindByPrimaryKey方法
        /// </summary>
        /// <function>FindByPrimaryKey</function>
        /// <param name="KeyValue">多个主键值</param>
        /// <returns>记录数据集</returns>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
                // Used when the argument is statically typed ArrayList, for example
                // FindByPrimaryKey(new ArrayList { a, b }); the list is passed on unchanged.
                return selfDescriptionTableRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// 查询所有表结构信息
        /// </summary>
        public DataSet GetTableSchemaInfo(string reportname)
        {
            // No try/catch here or in the three methods below, so callers of these schema queries
            // receive the rules layer's own exception types instead of LogonException.
            SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
            return selfDescriptionTableRules.GetTableSchemaInfo(reportname);
        }
        /// <summary>
        /// 根据中文名称查询表结构数据集信息
        /// </summary>
        public DataSet GetSelf_TableSchemaInfoByChineseName(string reportname)
        {
            SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
            return selfDescriptionTableRules.GetSelf_TableSchemaInfoByChineseName(reportname);
        }
        /// <summary>
        /// 根据报表编号查询所用页面
        /// </summary>
        public DataSet GetSelf_TableSchemaInfo(string reportname)
        {
            SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
            // Overload that narrows by reportname; the parameterless GetSelf_TableSchemaInfo below
            // forwards no argument at all.
            return selfDescriptionTableRules.GetSelf_TableSchemaInfo(reportname);
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        public DataSet GetSelf_TableSchemaInfo()
        {
            SelfDescriptionTableRules selfDescriptionTableRules = new SelfDescriptionTableRules();
            // Parameterless form; whatever set the rules method returns is passed back as is.
            return selfDescriptionTableRules.GetSelf_TableSchemaInfo();
        }
        
    }
}
