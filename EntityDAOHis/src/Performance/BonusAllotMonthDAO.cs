/**********************************************
                   创建时间:2012-08-23 12:52:28 
***********************************************/
using System;
using System.Data;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His;
namespace EntityDAO.His.Performance
{
    /// <summary>
    /// BonusAllotMonthDAO 的摘要说明
    /// </summary>
    public class BonusAllotMonthDAO
    {
        /// <summary>
        /// Database access for all queries; it stays null after the parameterless constructor, so
        /// every call then throws.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BonusAllotMonthDAO()
        {

        }

        /// <summary>
        /// The supplied IDataAccess runs every query in this class.
        /// </summary>
        public BonusAllotMonthDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 获取考核截至日期
        /// </summary>
        /// <returns></returns>
        public string getEndDate()
        {
            string sql = "";
            string endDate = "";
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();
                // CHECKTYPE '0' selects the check period row; ExecuteScalar yields its ENDDATE,
                // and ToString turns that value into the returned text, so the format is whatever
                // the value's type produces.
                sql = "SELECT ENDDATE FROM PER_CHECK_DATE WHERE CHECKTYPE ='0'";
                endDate = data.ExecuteScalar(sql, parm).ToString();
            }
            catch (System.Exception ex)
            {
                // The failure is rethrown with a fixed prefix, a CRLF line break and then the
                // original message, keeping the cause as inner exception.
                throw new LogonException("获取考核日期失败！原因：\r\n" + ex.Message, ex);
            }
            return endDate;
        }
        /// <summary>
        /// 取得开始考核日期
        /// </summary>
        /// <returns></returns>
        public string getStartDate()
        {
            string sql = "";
            string startDate = "";
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();
                // Reads STARTDATE from the same CHECKTYPE '0' row that getEndDate uses, so the two
                // results give the bounds of that one period.
                sql = "SELECT STARTDATE FROM PER_CHECK_DATE WHERE CHECKTYPE ='0'";
                startDate = data.ExecuteScalar(sql, parm).ToString();
            }
            catch (System.Exception ex)
            {
                throw new LogonException("获取考核日期失败！原因：\r\n" + ex.Message, ex);
            }
            return startDate;
        }
        /// <summary>
        /// 取得默认值
        /// </summary>
        /// <returns></returns>
        public String getDefaulValue()
        {
            string sql = "";
            string defaultValue = "";
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();
                // Reads the DEFAULTVALUE of one system setting, found by comparing its SETTYPE and
                // SETCONTENT columns with the literal text in the query.
                sql = "SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE settype ='系统' and SETCONTENT='绩效考核月份提取方式'";
                defaultValue = data.ExecuteScalar(sql, parm).ToString();
            }
            catch (System.Exception ex)
            {
                throw new LogonException("获取考核月份参数失败！原因：\r\n" + ex.Message, ex);
            }
            return defaultValue;
        }

        public String getNuresingSum(String nuresItem,String startDate,String endDate,String dept)
        {
            string sql = "";
            string defaultValue = "";
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();
                sql = "SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE settype ='系统' and SETCONTENT='绩效考核月份提取方式'";
                defaultValue = data.ExecuteScalar(sql, parm).ToString();
            }
            catch (System.Exception ex)
            {
                throw new LogonException("获取考核月份参数失败！原因：\r\n" + ex.Message, ex);
            }
            return defaultValue;
        }



        /// <summary>
        /// 获取还没有进行绩效工资统发的月份
        /// </summary>
        /// <returns></returns>
        public DataSet GetNoGatheringBgMonth()
        {
            // Returns every column of the PER_CHECK_DATE rows whose CHECKSTATE is 0, in a DataSet
            // created by the data layer.
            String sql = "SELECT * FROM PER_CHECK_DATE WHERE CHECKSTATE=0 ";
            try
            {
                DataSet ds = data.ExecuteDataset(sql);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }

        /// <summary>
        /// 根据月份获取有哪些类型的绩效奖金要统发
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <returns></returns>
        public DataSet GetBonusFormByBgMonth(String BgMonth)
        {
            // EXISTS returns each form title at most once, even when several PER_CHECK_DATE rows
            // for the month share its FORMSID.
            String sql = "SELECT * FROM PER_FORMS_TITLE A WHERE EXISTS (SELECT * FROM PER_CHECK_DATE B WHERE A.FORMSID=B.FORMSID AND B.BGMONTH=@BGMONTH)";
            QueryParameterCollection parm = new QueryParameterCollection(1);
            parm.Add("@BGMONTH", BgMonth);
            try
            {
                DataSet ds = data.ExecuteDataset(sql,parm);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }

        /// <summary>
        /// 根据月份,表单ID获取考核日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetCheckDateByBgMonthFormsID(String BgMonth,int FormsID)
        {
            // Both the month and the form id must match for a row to be returned.
            String sql = "SELECT * FROM PER_CHECK_DATE WHERE BGMONTH=@BGMONTH AND FORMSID=@FORMSID ";
            QueryParameterCollection parm = new QueryParameterCollection(2);
            parm.Add("@BGMONTH",BgMonth);
            parm.Add("@FORMSID", FormsID);
            try
            {
                DataSet ds = data.ExecuteDataset(sql, parm);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }
     
        /// <summary>
        /// 根据月份,医嘱类型获取上一月份的结算时间
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DateTime GetPerformanceSettleDate(String BgMonth,String BonusObjectID, int FormsID)
        {
            try
            {
                DateTime rlt;
                // This first query only tests whether a settle record exists for the month, bonus
                // object and form; its rows are used just for the count.
                String sql = "SELECT * FROM PER_RECKONACCOUNTS WHERE BGMONTH=@BGMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSID=@FORMSID ";
                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add("@BGMONTH", BgMonth);
                parm.Add("@BONUSOBJECTCODE", BonusObjectID);
                parm.Add("@FORMSID", FormsID);
                DataSet ds = data.ExecuteDataset(sql, parm);
                // With no record yet, the window starts at the period's STARTTIME from
                // PER_CHECK_DATE, which does not depend on BonusObjectID.
                if (0 == ds.Tables[0].Rows.Count)
                {
                     sql = "SELECT STARTTIME FROM PER_CHECK_DATE WHERE BGMONTH=@BGMONTH AND FORMSID=@FORMSID ";
                    QueryParameterCollection parameters = new QueryParameterCollection(3);
                    parameters.Add("@BGMONTH", BgMonth);
                    parameters.Add("@FORMSID", FormsID);
                    // Convert.ToDateTime turns the scalar into the returned DateTime; a value it
                    // cannot convert throws and becomes a LogonException.
                    rlt = Convert.ToDateTime(data.ExecuteScalar(sql, parameters));

                }
                else
                {
                    // When a record exists, its stored SETTLEDATE is returned, reusing the
                    // three-parameter collection from the first query.
                    sql="SELECT SETTLEDATE FROM PER_RECKONACCOUNTS WHERE BGMONTH=@BGMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSID=@FORMSID ";
                    rlt = Convert.ToDateTime(data.ExecuteScalar(sql,parm));
                }
                return rlt; 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }

        /// <summary>
        /// 更新医嘱结算日期
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="BonusObjectID"></param>
        /// <param name="FormsID"></param>
        /// <param name="SettleDate"></param>
        public void SetPerformanceSettleDate(String BgMonth, String BonusObjectID,int FormsID,DateTime SettleDate,DateTime OperateDate)
        {
            String sql=string.Empty;
            // One second is added before storing, so the date GetPerformanceSettleDate later
            // returns starts just after the last settled moment: a SettleDate of 23:59:59 is
            // stored as 00:00:00 of the next day.
            DateTime nSettleDate = SettleDate.AddSeconds(1);
            try
            {
                sql = "UPDATE PER_RECKONACCOUNTS SET SETTLEDATE=@SETTLEDATE,OPERATEDATE=@OPERATEDATE WHERE BGMONTH=@BGMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSID=@FORMSID ";
                QueryParameterCollection parm = new QueryParameterCollection(5);
                parm.Add("@BONUSOBJECTCODE", BonusObjectID);
                parm.Add("@SETTLEDATE", nSettleDate);
                parm.Add("@FORMSID", FormsID);
                parm.Add("@BGMONTH", BgMonth);
                parm.Add("@OPERATEDATE", OperateDate);

                // The UPDATE runs first; zero affected rows means no record exists yet for this
                // month, bonus object and form, so the same five parameters are reused for the
                // INSERT.
                if (0 == data.ExecuteNonQuery(sql, parm))
                {
                    sql = "INSERT INTO PER_RECKONACCOUNTS(BGMONTH,FORMSID,BONUSOBJECTCODE,SETTLEDATE,OPERATEDATE) VALUES (@BGMONTH,@FORMSID,@BONUSOBJECTCODE,@SETTLEDATE,@OPERATEDATE) ";
                    data.ExecuteNonQuery(sql, parm);

                }
            }
            catch (Exception ex)
            {
                // Any failure in either statement is rethrown as a LogonException with the
                // original message and the cause as inner exception.
                throw new LogonException(ex.Message, ex);
            } 
        }
    }
}
