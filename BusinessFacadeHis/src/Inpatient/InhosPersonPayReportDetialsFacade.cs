/*
 * Forwards insert, update, delete and key lookups to InhosPersonPayReportDetialsRules, creating
 * one new rules object per call. The class keeps no fields, so calls are independent and need no
 * particular order. Any exception is wrapped in LogonException, with the message copied and the
 * original kept as the inner exception, so callers deal with a single exception type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using BusinessRules.His;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;
namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 表BPaymentConfirm的增删改查操作
    /// </summary> 
    public class InhosPersonPayReportDetialsFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor is empty because nothing is stored on the instance.
        /// </summary>
        public  InhosPersonPayReportDetialsFacade()
        {
        }
        /// <summary>
        /// 给没有主键的表的一条记录增加记录
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public  void insertEntity(System.Data.DataSet entityData)
        {
            // The DataSet is handed to the rules layer as is. The facade makes no checks on its
            // tables or rows.
            try
            {
                InhosPersonPayReportDetialsRules  rule = new InhosPersonPayReportDetialsRules();
                rule.insertEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存一个表的全部数据
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public  void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                InhosPersonPayReportDetialsRules  rule = new InhosPersonPayReportDetialsRules();
                rule.updateEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除表BPaymentConfirm中的一条或多条记录
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        public  void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                InhosPersonPayReportDetialsRules  rule = new InhosPersonPayReportDetialsRules();
                rule.deleteEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询表BPaymentConfirm中的一条或多条数据
        /// </summary>

        public  System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This overload receives any key whose static type is not ArrayList, including an
            // ArrayList held in an object variable.
            try
            {
                InhosPersonPayReportDetialsRules rule = new InhosPersonPayReportDetialsRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据组合主键查询表BPaymentConfirm中的一条或多条数据
        /// </summary>
        public  System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // Key parts are forwarded in list order without inspection.
                InhosPersonPayReportDetialsRules rule = new InhosPersonPayReportDetialsRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
  }
}
