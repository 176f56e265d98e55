/*
 * Forwards reads and updates of the inpatient process configuration to InHosRecordConfigRules and
 * turns every exception into a null result or false instead of letting it propagate, so callers
 * must treat null and false as failure.
 */
using System;
using System.Data;
using SystemFramework;
using SystemFramework.NewCommon;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 住院通知单处理类。
    /// </summary>
    public class InHosRecordConfigFacade:MarshalByRefObject
    {

        public InHosRecordConfigFacade()
        { 
        }


        /// <summary>
        /// 查询住院流程配置信息
        /// </summary>        
        public DataSet GetAll()
        {
            try
            {
                InHosRecordConfigRules rules = new InHosRecordConfigRules();
                DataSet ds= rules.GetAll();
                return ds;
            }
            catch
            {
                // A null return means the query threw, and the exception itself is discarded.
                return null;
            }
        }

        /// <summary>
        /// 修改住院流程配置信息
        /// </summary>
        public bool UpdateTrans(DataSet ds2)
        {
            try
            {
                InHosRecordConfigRules rules = new InHosRecordConfigRules();
                // False comes back both when the rules call reports no success and when any
                // exception is thrown.
                if (rules.UpdateTrans(ds2))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }


    }
}
