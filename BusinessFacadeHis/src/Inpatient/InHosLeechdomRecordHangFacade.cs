/*
 * Passes DataSet-based operations through to InHosLeechdomRecordHangRules. Each public method
 * builds a new rules object, forwards its argument, and returns the rules' result unchanged.
 * DataSets flow in for insert, update and delete, and come back out of the two key lookups and
 * SetFullEcipeMedicineData. Deriving from MarshalByRefObject lets the facade be called across
 * application-domain boundaries through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro;
using System.Data.Common;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Inpatient;
using BusinessRules.His.Inpatient;
using IBusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// @System:SylatroContainer.BusinessFacade.His.InHosLeechdomRecordHangFacade  
    /// @Des:
    /// @CreatorDate:2010-08-20
    /// </summary>
	public class InHosLeechdomRecordHangFacade:MarshalByRefObject
	{
        /// <summary>
        /// The constructor does nothing and the class has no fields, so one instance can serve any
        /// number of calls in any order.
        /// </summary>
        public InHosLeechdomRecordHangFacade(){}
        //添加方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A fresh rules object per call means nothing carries over from one call to the
                // next on this side.
                InHosLeechdomRecordHangRules rules = new InHosLeechdomRecordHangRules();
                rules.insertEntity(entityData);

            }
            catch (Exception ex)
            {
                // Every exception type is caught, including one that is already a LogonException,
                // and rethrown as LogonException with the same message; the original exception
                // sits in InnerException.
                throw new LogonException(ex.Message,ex);
            }
        }
        //更新方法
        public void updateEntity(DataSet entityData)
        {
            try
            {
                InHosLeechdomRecordHangRules rules = new InHosLeechdomRecordHangRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //删除方法
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                InHosLeechdomRecordHangRules rules = new InHosLeechdomRecordHangRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //主键查找方法
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                InHosLeechdomRecordHangRules rules = new InHosLeechdomRecordHangRules();
                // Whatever the rules return, including null, reaches the caller as is.
                return  rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //主键数组查找方法
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                InHosLeechdomRecordHangRules rules=new InHosLeechdomRecordHangRules();
                // Overloads are chosen by static type: an ArrayList held in a variable typed
                // object binds to the object overload above, not to this one.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 自定义方法
        /// <summary>
        /// 获取针剂打包处方病历数据明细
        /// </summary>
        /// <param name="hangId">医嘱协格ID</param>
        /// <returns></returns>
        public DataSet SetFullEcipeMedicineData(string hangId)
        {
            try
            {
                InHosLeechdomRecordHangRules rules = new InHosLeechdomRecordHangRules();
                // hangId is forwarded without any null or empty check.
                return rules.SetFullEcipeMedicineData(hangId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
        #endregion
	}
}
