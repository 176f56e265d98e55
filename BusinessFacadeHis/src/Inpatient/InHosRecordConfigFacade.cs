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
                InHosRecordConfigRules rs = new InHosRecordConfigRules();
                DataSet ds= rs.GetAll();
                return ds;
            }
            catch
            {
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
                InHosRecordConfigRules rs = new InHosRecordConfigRules();
                if (rs.UpdateTrans(ds2))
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
