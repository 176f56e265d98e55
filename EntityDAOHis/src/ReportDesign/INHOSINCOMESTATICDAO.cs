/*
 * Builds and runs the inpatient income detail query, totalling Money per inpatient office,
 * executing office and report item over an OperateDate range. The WHERE clause starts with two
 * optional fragments: an account-type test chosen by JzType, and a SickType test that is skipped
 * when p_PatientType is "0". The fixed state and date conditions follow them. Failures are
 * rethrown as LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// EntityDAO 的摘要说明
    /// </summary>
    public class INHOSINCOMESTATICDAO
    {

        #region 构造函数
        private Sylatro.Data.IDataAccess data;

        public INHOSINCOMESTATICDAO()
        {
        }

        public INHOSINCOMESTATICDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        #endregion
        /// <summary>
        /// 住院收入统计明细账查询
        /// </summary>
        public System.Data.DataSet FindInhosPatientFee(System.DateTime StartTime, System.DateTime EndTime,int JzType,string p_PatientType, int INHOSSTATE)
        {
            try
            {
                string a=string.Empty;
                string b=string.Empty;
                // JzType 0 and JzType 1 each select a pair of ACCOUNTSTYPE values. Any other
                // number leaves a empty and drops the account-type filter.
                if (JzType == 0)
                {
                    a = " (ACCOUNTSTYPE = '滚动'  or ACCOUNTSTYPE = '入院记一次') ";
                    
                }
                else if (JzType == 1)
                    a = " (ACCOUNTSTYPE = '记帐' or ACCOUNTSTYPE = '划价') ";
                else
                    a = "";
                // b links a to the rest of the clause. With JzType 0 and type "0", the clause
                // reads a, then " and ", then the INHOSSTATE test. With JzType 2 and type "0",
                // both fragments are empty and the clause starts at INHOSSTATE.
                if (p_PatientType == "0")
                {
                    if (a != "")
                    {
                        b = " and ";
                    }
                    else
                        b = "";
                }
                else {
                    if (a != "")
                    {
                        b = " and  SickType = :p_PatientType and";
                    }
                    else
                        b = " SickType = :p_PatientType and ";
                }
              

                string sqlText = "select INHOSOFFICE,EXECOFFICE,reportItem,sum(Money) as Money from H_INHOSINCOMESTATIC where  "+a+b+" INHOSSTATE = :INHOSSTATE and OperateDate between :StartTime and :EndTime group by INHOSOFFICE,EXECOFFICE,reportItem";
                Sylatro.Data.QueryParameterCollection paramCollection = new Sylatro.Data.QueryParameterCollection();

                // The parameter is added only when the SickType test is present in the SQL, which
                // keeps the parameters matched to the placeholders.
                if (p_PatientType != "0")
                {
                    paramCollection.Add(":p_PatientType", p_PatientType);
                }


                // The state is inverted: an INHOSSTATE of 1 queries rows stored with 0, and any
                // other value queries rows stored with 1.
                if (INHOSSTATE == 1)
                    paramCollection.Add(":INHOSSTATE", 0);
                else
                    paramCollection.Add(":INHOSSTATE", 1);

                paramCollection.Add(":StartTime", StartTime);
                paramCollection.Add(":EndTime", EndTime);
                System.Data.DataSet ds = new DataSet();

                this.data.ExecuteDataset(sqlText, paramCollection, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
