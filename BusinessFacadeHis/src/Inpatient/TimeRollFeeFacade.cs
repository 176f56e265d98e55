/*
 * Forwards insert, update, delete and key lookups for TimeRollFee records, plus a full listing and
 * a bed type query, to TimeRollFeeRules. The class is a MarshalByRefObject, so it can be reached
 * by reference from another application domain. Each call builds its own rules instance, so
 * nothing carries over between calls. Every exception comes back as a LogonException with the
 * original message and the original as its inner exception.
 */
using System;
using BusinessRules.His.Inpatient;
using System.Collections;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessFacade.His.Inpatient
{
    public class TimeRollFeeFacade : MarshalByRefObject
    {
        
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created inside try, so a constructor failure is wrapped like
                // any other.
                TimeRollFeeRules rules = new TimeRollFeeRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ee)
            {
                // Callers catching by type see only LogonException; the real cause is in
                // InnerException.
                throw new LogonException(ee.Message, ee);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 添加删除函数
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// Binds only when the argument is statically typed ArrayList; an ArrayList passed through
        /// an object variable goes to the Object overload above.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 添加FindAll函数
        /// 查询所有数据信息
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                // Takes no filter or paging, so the full DataSet from the rules layer is returned
                // in one piece.
                return rules.FindAll();
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 添加FindBedType函数
        /// 查询床位等级维护存储过程数据
        /// </summary>
        public DataSet FindBedType()
        {
            try
            {
                TimeRollFeeRules rules = new TimeRollFeeRules();
                // Returns the bed type DataSet from the rules layer unchanged.
                return rules.FindBedType();
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
    }
}
