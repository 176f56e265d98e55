/*
 * Exposes inpatient auditing operations to callers through a MarshalByRefObject, so a remote
 * client works with a proxy and each call runs where the instance lives. Every method creates a
 * new InhosAuditingRules, forwards its arguments unchanged and returns that object's result. The
 * facade therefore keeps no state between calls and needs no particular call order. Any exception
 * from the rules layer is caught and rethrown as LogonException, which carries the same message
 * and keeps the original as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remoting hands out a reference instead of
    /// a copy. The class declares no fields, so concurrent calls share nothing held by the facade.
    /// </summary>
    public class AuditingFacade : MarshalByRefObject
    {
        #region 构造方法
        public AuditingFacade()
        {
        }
        #endregion 

        #region 数据保存

        /// <summary>
        ///添加记录方法
        /// </summary>
        /// <param name="entityData">待添加的数据集</param>
        public void insertEntity(DataSet entityData,DataSet patientInfoData,DataSet inHosRecordData)
        {
            try
            {
                // A fresh rules object is built on every call, so nothing left on one instance
                // carries into the next request. The three data sets are passed in the same order
                // the facade received them.
                InhosAuditingRules rule = new InhosAuditingRules();
                rule.insertEntity(entityData, patientInfoData, inHosRecordData);
            }
            catch (Exception ex)
            {
                // Catching Exception also wraps a LogonException already thrown below. In that
                // case the first failure sits more than one InnerException deep.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///修改方法
        /// </summary>
        /// <param name="entityData">待修改的数据集</param>
        public void updateEntity(DataSet entityData, DataSet patientInfoData, DataSet inHosRecordData,bool status)
        {
            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                // The status flag is passed through untouched; the facade gives no meaning to true
                // or false.
                rule.updateEntity(entityData, patientInfoData, inHosRecordData,status);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除函数
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {

            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据一个主键查询
        /// </summary>
        /// <param name="strKeyValu">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValu)
        {
            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                // The single-key overload takes object. A call with one string argument binds
                // here, because the other overload needs two strings.
                return rule.FindByPrimaryKey(strKeyValu);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据多个主键查询
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(String INHOSID, String INHOSTIMES)
        {
            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                // Both keys are forwarded in their declared order, INHOSID first and INHOSTIMES
                // second. Swapping them still compiles, since both are strings.
                return rule.FindByPrimaryKey(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 根据住院ID查询审批表得最新审批记录
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet FindMostAduiting(string INHOSID)
        {
            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                // INHOSID is forwarded as given; the facade does not check it for null or empty.
                return rule.FindMostAduiting(INHOSID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 作废但在住院登记转入门诊的病人中记录
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindInhosnohelist(DateTime starttime,DateTime endtime)
        {
            try
            {
                InhosAuditingRules rule = new InhosAuditingRules();
                // Both DateTime bounds reach the rules layer unchanged. Whether either end is
                // inclusive is decided there, not here.
                return rule.FindInhosnohelist(starttime,endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
    }
}
