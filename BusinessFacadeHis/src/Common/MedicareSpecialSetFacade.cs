/*
 * Unlike the other facades, this one swallows every exception. GetAll turns a failure into null,
 * and UpdateTrans turns one into false, so the cause never reaches the caller.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain invoke these
    /// methods through a proxy.
    /// </summary>
    public class MedicareSpecialSetFacade:MarshalByRefObject
    {
        public MedicareSpecialSetFacade()
        {
        }

        /// <summary>
        /// 获取表中的全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAll()
        {
            try
            {
                MedicareSpecialSetRules rule = new MedicareSpecialSetRules();
                DataSet ds = rule.GetAll();
                return ds;
            }
            catch
            {
                // A null here means the rules call threw. Callers must check for null before
                // reading Tables.
                return null;
            }
        }

        /// <summary>
        /// 更新医保特殊病种对应关系（事务）
        /// </summary>
        /// <param name="ds2"></param>
        /// <returns></returns>
        public bool UpdateTrans(DataSet ds2)
        {
            try
            {
                MedicareSpecialSetRules medicareSpecialSetRules = new MedicareSpecialSetRules();
                // The rules' boolean is returned as it is; the if/else adds no other case.
                if (medicareSpecialSetRules.UpdateTrans(ds2)) 
                    return true; 
                else
                    return false;
            }
            catch
            {
                // False covers both a rules result of false and any exception, so callers cannot
                // tell the two apart.
                return false;
            }
        }
    }
}
