/*
 * Reads and writes bonus-gather data: master rows in PER_BONUSGATHER_MASTER, and monthly gather
 * records in PER_BONUSGATHER_RECORD with their per-object, per-head lines in
 * PER_BONUSGATHER_DETAIL. Every method sends parameterized SQL through the shared IDataAccess
 * field and wraps failures in a LogonException that keeps the original message and inner
 * exception. For a month and form, query methods aggregate committed, audited allot data into rows
 * shaped like the detail table, and insertEntity stores records before their details.
 * ExecBonusAllotPlans then sets each detail's allotted money from ordered plans and rolls the
 * totals up to the record. AuditingEntity sets AUDITINGFLAG to 1, which removes the record from
 * the month list and the pending check, since both select flag 0.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Performance;

namespace EntityDAO.His.Performance
{
    /// <summary>
    /// Stateless apart from the data-access handle, so one instance can serve any number of calls
    /// in sequence; each method builds its own SQL text and parameter collections.
    /// </summary>
    public class BonusGatherMasterDAO : IEntityDAO
    {
        /// <summary>
        /// Every method calls through this handle, so an instance made with the parameterless
        /// constructor leaves it null and fails on first use; use the IDataAccess overload.
        /// </summary>
        private IDataAccess data = null;

        public BonusGatherMasterDAO()
        {

        }
        public BonusGatherMasterDAO(IDataAccess data)
        {
            this.data = data;		
        }
        #region public void insertEntity(DataSet entityData) {...} 添加绩效考核记录信息
        /// <summary>
        /// Runs one INSERT per row of the PER_BONUSGATHER_RECORD table and then one per row of the
        /// PER_BONUSGATHER_DETAIL table, using the same DataSet for both; an empty table simply
        /// inserts nothing.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {		
            try 
            {	
                //插入主记录数据
                SqlStruct s1 = new SqlStruct();
                // The ten named parameters match the ten entries of ParamFields below one for one;
                // adding a column means adding it to the column list, the VALUES list and the
                // array together.
                s1.SqlString = "INSERT INTO PER_BONUSGATHER_RECORD(BONUSGATHERID,FORMSID,BGMONTH,STARTTIME,ENDTIME,BONUSSUMMONEY,OPERATOR,OPERATEDATE,AUDITINGFLAG,COMMENTARY) VALUES (@BONUSGATHERID,@FORMSID,@BGMONTH,@STARTTIME,@ENDTIME,@BONUSSUMMONEY,@OPERATOR,@OPERATEDATE,@AUDITINGFLAG,@COMMENTARY) ";
                //绑定主记录数据变量
                ParamField[] ParamFields= 
                {
                    new ParamField("@BONUSGATHERID","BONUSGATHERID"),
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@BGMONTH","BGMONTH"),
                    new ParamField("@STARTTIME","STARTTIME"),
                    new ParamField("@ENDTIME","ENDTIME"),
                    new ParamField("@BONUSSUMMONEY","BONUSSUMMONEY"),
                    new ParamField("@OPERATOR","OPERATOR"),                    
                    new ParamField("@OPERATEDATE","OPERATEDATE"),
                    new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                    new ParamField("@COMMENTARY","COMMENTARY")
                };
                // The same SqlStruct is reused for every record row; only the DataRow passed to
                // ExecuteNonQuery changes.
                s1.ParamFields = ParamFields;
                //执行数据插入
                foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_RECORD"].Rows)
                {
                    // The affected-row count is ignored here, unlike updateEntity, so a row that
                    // inserts nothing does not raise an error.
                    data.ExecuteNonQuery(dr,s1);
                }
                
                //插入绩效考核汇总明细数据
                SqlStruct s2 = new SqlStruct();
                // Detail lines carry the BONUSGATHERID of their record; records are inserted first
                // so that the parent id already exists when these rows arrive.
                s2.SqlString = "INSERT INTO PER_BONUSGATHER_DETAIL(BONUSGATHERID,BONUSOBJECTCODE,BONUSOBJECTNAME,HEADID,ITEMBONUS,ITEMSUMAMOUNT,ITEMBONUSPOR,ITEMSUMMONEY,BONUSSUMMONEY,BONUSALLOTMONEY) VALUES(@BONUSGATHERID,@BONUSOBJECTCODE,@BONUSOBJECTNAME,@HEADID,@ITEMBONUS,@ITEMSUMAMOUNT,@ITEMBONUSPOR,@ITEMSUMMONEY,@BONUSSUMMONEY,@BONUSALLOTMONEY) ";
                ParamField[] ParamFields2 = 
                {
                    new ParamField("@BONUSGATHERID","BONUSGATHERID"),
                    new ParamField("@BONUSOBJECTCODE","BONUSOBJECTCODE"),
                    new ParamField("@BONUSOBJECTNAME","BONUSOBJECTNAME"),
                    new ParamField("@HEADID","HEADID"),
                    new ParamField("@ITEMBONUS","ITEMBONUS"),
                    new ParamField("@ITEMSUMAMOUNT","ITEMSUMAMOUNT"),
                    new ParamField("@ITEMBONUSPOR","ITEMBONUSPOR"),
                    new ParamField("@ITEMSUMMONEY","ITEMSUMMONEY"),
                    new ParamField("@BONUSSUMMONEY","BONUSSUMMONEY"),
                    new ParamField("@BONUSALLOTMONEY","BONUSALLOTMONEY")
                };
                // Same ten-to-ten pairing as the record statement; keep the array and the SQL
                // parameter list in step.
                s2.ParamFields = ParamFields2;
                
                // Any failure in either loop skips the remaining rows and is rethrown below, so
                // rows already inserted before the failure stay unless the caller's IDataAccess
                // rolls them back.
                foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(dr, s2);
                }
            }
            catch(Exception exp)		
            {
                //throw exception
                throw new LogonException(exp.Message , exp);				
            }
        }
        #endregion		
		
        #region public void updateEntity(DataSet entityData) {...} 更新绩效考核记录信息
        /// <summary>
        /// Details are written before records because the record UPDATE recomputes BONUSSUMMONEY as
        /// the SUM of its detail lines; reversing the loops would store the total from before the
        /// detail edits.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            //更新主记录数据
            SqlStruct s1 = new SqlStruct();
            // Only COMMENTARY comes from the DataRow; BONUSSUMMONEY is derived in SQL, e.g.
            // details of 300 and 700 for the same BONUSGATHERID give a record total of 1000
            // whatever the row holds.
            s1.SqlString = "UPDATE PER_BONUSGATHER_RECORD R SET R.COMMENTARY=@COMMENTARY,R.BONUSSUMMONEY=(SELECT SUM(D.BONUSSUMMONEY) FROM PER_BONUSGATHER_DETAIL D WHERE D.BONUSGATHERID=R.BONUSGATHERID) WHERE R.BONUSGATHERID=@BONUSGATHERID ";			
            // Two parameters only: the key and the commentary, matching the two placeholders in
            // s1.
            ParamField[] ParamFields= 
            {
                new ParamField("@BONUSGATHERID","BONUSGATHERID"),
                new ParamField("@COMMENTARY","COMMENTARY")
            };
            s1.ParamFields = ParamFields;            
            //更新绩效考核汇总明细数据
            SqlStruct s2 = new SqlStruct();                   
            // A detail line is identified by the three-part key BONUSGATHERID, BONUSOBJECTCODE and
            // HEADID; only the four money and amount columns are updated.
            s2.SqlString = "UPDATE PER_BONUSGATHER_DETAIL SET ITEMSUMAMOUNT=@ITEMSUMAMOUNT,ITEMSUMMONEY=@ITEMSUMMONEY,BONUSSUMMONEY=@BONUSSUMMONEY,BONUSALLOTMONEY=@BONUSALLOTMONEY WHERE BONUSGATHERID=@BONUSGATHERID AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND HEADID=@HEADID ";
            ParamField[] ParamFields2 = 
            {
                new ParamField("@BONUSGATHERID","BONUSGATHERID"),
                new ParamField("@BONUSOBJECTCODE","BONUSOBJECTCODE"),
                new ParamField("@HEADID","HEADID"),
                new ParamField("@ITEMSUMAMOUNT","ITEMSUMAMOUNT"),
                new ParamField("@ITEMSUMMONEY","ITEMSUMMONEY"),
                new ParamField("@BONUSSUMMONEY","BONUSSUMMONEY"),
                new ParamField("@BONUSALLOTMONEY","BONUSALLOTMONEY")
            };
            // The statements are prepared outside the try, so only execution errors are wrapped
            // below.
            s2.ParamFields = ParamFields2;            
            try
            {
                // Only rows whose RowState is Modified are sent; unchanged, added or deleted
                // detail rows in the DataSet are skipped.
                foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // A return of 0 is treated as failure, meaning no detail matched the
                        // three-part key; the thrown LogonException is caught below and wrapped in
                        // a second LogonException with the same message.
                        if(0==data.ExecuteNonQuery(dr,s2) )
							throw new LogonException("绩效考核明细信息没有更新成功！");                        
                    }
                }
                // Every record row is updated regardless of its RowState, so each one refreshes
                // its total from the details just written.
                foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_RECORD"].Rows)
                {
                    // A record whose key matches nothing also stops the loop with an exception;
                    // records after it are not updated.
                    if (data.ExecuteNonQuery(dr,s1)==0)
						throw new LogonException("绩效考核记录信息没有更新成功！");                 
                }
            }		
            catch(Exception exp)		
            {
                //throw exception
                throw new LogonException(exp.Message , exp);				
            }
        }
        #endregion
        #region public void deleteEntity(DataSet entityData) {...} 删除绩效考核计算表中数据
        /// <summary>
        /// Deletes master rows by the three-part key FORMSNAME, BONUSMONTH and BONUSOBJECTCODE, one
        /// DELETE per row of the PER_BONUSGATHER_MASTER table.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
				try 
				{
                    SqlStruct s = new SqlStruct();
                    s.SqlString = "DELETE FROM PER_BONUSGATHER_MASTER "
                        + " WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE";
                    ParamField[] ParamFields = 
                    {
                        new ParamField("@FORMSNAME","FORMSNAME"),
                        new ParamField("@BONUSMONTH","BONUSMONTH"),
                        new ParamField("@BONUSOBJECTCODE","BONUSOBJECTCODE")
                    };
                    s.ParamFields = ParamFields;
                    //执行数据删除
                    foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_MASTER"].Rows)
                    {
                        // The row count is not checked, so a key with no match passes silently,
                        // unlike deleteGatherMonthMaster.
                        data.ExecuteNonQuery(dr, s);
                    }
				}
				catch(Exception exp)		
				{
					//throw exception
					throw new LogonException(exp.Message , exp);				
				}
			
        }
        #endregion
        #region public DataSet FindByPrimaryKey(object strKeyValue) {...}
        /// <summary>
        /// Fills the PER_BONUSGATHER_MASTER table of a new typed BonusGatherMasterData and returns
        /// it.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {		
				try 
				{
                    string sql = "";
                    QueryParameterCollection Parameters;
                    BonusGatherMasterData dataSet = new BonusGatherMasterData();
				
                    sql = "SELECT *"
                        + " FROM PER_BONUSGATHER_MASTER"
                        + " WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE";
                    // All three parameters receive the same strKeyValue object.
                    Parameters = new QueryParameterCollection(3);
                    Parameters.Add("@FORMSNAME", strKeyValue);
                    Parameters.Add("@BONUSMONTH", strKeyValue);
                    Parameters.Add("@BONUSOBJECTCODE", strKeyValue);
                    // Rows are loaded into the named table of the typed DataSet rather than into a
                    // new untyped one, so callers get the typed schema.
                    data.ExecuteDataset(sql, Parameters, dataSet, "PER_BONUSGATHER_MASTER");                    
                    return dataSet;
				}
				catch(Exception exp)		
				{
					//throw exception
					throw new LogonException(exp.Message , exp);				
				}
			
        }
        #endregion

        #region public DataSet FindAll() {...}
        /// <summary>
        /// Loads every master row into the typed DataSet, ordered by BONUSID.
        /// </summary>
        public DataSet FindAll()
        {
            try
			{
                BonusGatherMasterData haDs = new BonusGatherMasterData();

                string sql = "SELECT * FROM PER_BONUSGATHER_MASTER ORDER BY BONUSID";
                data.ExecuteDataset(sql, haDs,"PER_BONUSGATHER_MASTER");

                return haDs;
            }
            catch(Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message , exp);
            }
        }

        #endregion

        #region public DataSet Find() {...}
        /// <summary>
        /// The WHERE 1=2 condition matches no rows, so this returns the PER_BONUSGATHER_MASTER
        /// table with its columns but empty, ready for new rows to be added and passed to the write
        /// methods.
        /// </summary>
        public DataSet Find()
        {
            try
            {
                BonusGatherMasterData haDs = new BonusGatherMasterData();

                string sql = "SELECT * FROM PER_BONUSGATHER_MASTER WHERE 1=2";
                data.ExecuteDataset(sql, haDs,"PER_BONUSGATHER_MASTER");

                return haDs;
            }
            catch(Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message , exp);
            }
        }
        #endregion
        #region public DataSet FindBonusGather(string AutType, string AccountType) {...}
        public DataSet FindBonusGather(string AutType, string AccountType)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string sql = "";
                // All three queries join master to PER_FORMS_TITLE on FORMSNAME and use DISTINCT,
                // so a master row matched by several title rows appears once.
                switch (AutType)
                {
                    // The first case applies no audit condition beyond the account type.
                    case "全部":
                        sql = "SELECT DISTINCT PER_BONUSGATHER_MASTER.BONUSID,PER_BONUSGATHER_MASTER.ACCOUNTTYPE,PER_BONUSGATHER_MASTER.DEPTCODE,PER_BONUSGATHER_MASTER.FORMSNAME,PER_BONUSGATHER_MASTER.FORMSHEAD,PER_BONUSGATHER_MASTER.BONUSTIME1,PER_BONUSGATHER_MASTER.BONUSTIME2,PER_FORMS_TITLE.FORMSCLASS FROM PER_BONUSGATHER_MASTER,PER_FORMS_TITLE WHERE PER_BONUSGATHER_MASTER.FORMSNAME=PER_FORMS_TITLE.FORMSNAME AND PER_BONUSGATHER_MASTER.ACCOUNTTYPE=@ACCOUNTTYPE ";
                        break;
                    // A row counts as unaudited when either AUDITINGUSER or AUDITINGTIME is null.
                    case "未审核":  
                        sql = "SELECT DISTINCT PER_BONUSGATHER_MASTER.BONUSID,PER_BONUSGATHER_MASTER.ACCOUNTTYPE,PER_BONUSGATHER_MASTER.DEPTCODE,PER_BONUSGATHER_MASTER.FORMSNAME,PER_BONUSGATHER_MASTER.FORMSHEAD,PER_BONUSGATHER_MASTER.BONUSTIME1,PER_BONUSGATHER_MASTER.BONUSTIME2,PER_FORMS_TITLE.FORMSCLASS FROM PER_BONUSGATHER_MASTER,PER_FORMS_TITLE WHERE PER_BONUSGATHER_MASTER.FORMSNAME=PER_FORMS_TITLE.FORMSNAME AND PER_BONUSGATHER_MASTER.ACCOUNTTYPE=@ACCOUNTTYPE AND (PER_BONUSGATHER_MASTER.AUDITINGUSER IS NULL OR PER_BONUSGATHER_MASTER.AUDITINGTIME IS NULL)";
                        break;
                    // A row counts as audited when either column is set, so a row with one of the
                    // two filled matches both this case and the previous one.
                    case "已审核":
                        sql = "SELECT DISTINCT PER_BONUSGATHER_MASTER.BONUSID,PER_BONUSGATHER_MASTER.ACCOUNTTYPE,PER_BONUSGATHER_MASTER.DEPTCODE,PER_BONUSGATHER_MASTER.FORMSNAME,PER_BONUSGATHER_MASTER.FORMSHEAD,PER_BONUSGATHER_MASTER.BONUSTIME1,PER_BONUSGATHER_MASTER.BONUSTIME2,PER_FORMS_TITLE.FORMSCLASS FROM PER_BONUSGATHER_MASTER,PER_FORMS_TITLE WHERE PER_BONUSGATHER_MASTER.FORMSNAME=PER_FORMS_TITLE.FORMSNAME AND PER_BONUSGATHER_MASTER.ACCOUNTTYPE=@ACCOUNTTYPE AND (PER_BONUSGATHER_MASTER.AUDITINGUSER IS NOT NULL OR PER_BONUSGATHER_MASTER.AUDITINGTIME IS NOT NULL)";
                        break;
                }

                // Capacity 1 matches the single placeholder shared by all three queries.
                QueryParameterCollection Parameters = new QueryParameterCollection(1);
                Parameters.Add("@ACCOUNTTYPE",AccountType);
                
                BonusGatherMasterData haDs = new BonusGatherMasterData();
                
                data.ExecuteDataset(sql, Parameters, haDs, "PER_BONUSGATHER_MASTER");

                return haDs;                    
            }
           
            catch(Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message , exp);
            }
        }
        #endregion
        #region public DataSet BonusGatherDetailPrintData(string BonusGatherID) {...} 绩效奖金核算汇总数据打印
        /// <summary>
        /// 绩效奖金核算汇总数据打印
        /// </summary>
        /// <param name="BonusGatherID">绩效奖金核算汇总Id</param>
        /// <returns>DataSet</returns>
        public DataSet BonusGatherDetailPrintData(string BonusGatherID)
        {
            try
            {
                // HEADNAME is found through the record's FORMSID and the detail's HEADID, so head
                // names come only from the form the record was gathered for; the output is ordered
                // by object name and then head.
                string sql = "SELECT D.BONUSOBJECTNAME,D.HEADID,H.HEADNAME,D.ITEMBONUS,D.ITEMSUMAMOUNT,D.ITEMBONUSPOR,D.ITEMSUMMONEY,D.BONUSSUMMONEY,D.BONUSALLOTMONEY FROM PER_BONUSGATHER_DETAIL D,PER_FORMS_HEAD H,PER_BONUSGATHER_RECORD R WHERE R.BONUSGATHERID=D.BONUSGATHERID AND R.FORMSID=H.FORMSID AND D.HEADID=H.HEADID AND D.BONUSGATHERID=@BONUSGATHERID ORDER BY D.BONUSOBJECTNAME,D.HEADID ";
                QueryParameterCollection Parameters = new QueryParameterCollection(1);
                Parameters.Add("@BONUSGATHERID",BonusGatherID);
                // This overload returns a fresh untyped DataSet rather than filling
                // BonusGatherMasterData.
                DataSet ds = data.ExecuteDataset(sql, Parameters);
                return ds;
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion	

        #region public DataSet FindBonusGatherRecord(string BgMonth) {...} 根据考核计算结转月份查询应发放的月份核算记录
        /// <summary>
        /// Lists every gather record of one month with its form name taken from PER_FORMS_TITLE; a
        /// record whose FORMSID has no title row is dropped by the join.
        /// </summary>
        public DataSet FindBonusGatherRecord(string BgMonth)
        {
            try
            {
                // Unlike GetBgMonthAllFromBonusGatherTable, this does not filter on AUDITINGFLAG,
                // so audited and unaudited records are both listed.
                string sql = "SELECT R.BONUSGATHERID,R.BGMONTH,T.FORMSNAME,R.STARTTIME,R.ENDTIME,R.OPERATEDATE,R.AUDITINGTIME,R.BONUSSUMMONEY FROM PER_BONUSGATHER_RECORD R,PER_FORMS_TITLE T WHERE R.FORMSID=T.FORMSID AND R.BGMONTH=@BGMONTH";
                QueryParameterCollection Parameters = new QueryParameterCollection(1);
                Parameters.Add("@BGMONTH",BgMonth);
                DataSet ds = data.ExecuteDataset(sql, Parameters);
                return ds;
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public ArrayList GetBgMonthAllFromBonusGatherTable() {...} 查询当前未结转的核算月份
        /// <summary>
        /// Returns each distinct BGMONTH that still has at least one record with AUDITINGFLAG 0, as
        /// strings; when none exist the list is empty, not null.
        /// </summary>
        public ArrayList GetBgMonthAllFromBonusGatherTable()
        {
            ArrayList arrSsc = new ArrayList();
            try
            {
                string sql = "SELECT DISTINCT BGMONTH FROM PER_BONUSGATHER_RECORD WHERE AUDITINGFLAG=0";                
                // Only the first table of the result is read, which the single SELECT produces.
                DataSet ds = data.ExecuteDataset(sql);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // ToString turns a database null into an empty string, so such a month would
                    // appear as an empty entry.
                    arrSsc.Add(dr["BGMONTH"].ToString());
                }
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
            return arrSsc;
        }
        #endregion

        #region public DataSet GetFormsAllFromBonusGatherTableByBgMonth(string BgMonth) {...}
        /// <summary>
        /// Returns the full PER_FORMS_TITLE rows for forms that have a record in the given month;
        /// without DISTINCT, a form with two records in that month appears twice.
        /// </summary>
        public DataSet GetFormsAllFromBonusGatherTableByBgMonth(string BgMonth)
        {
            string sql = "SELECT B.* FROM PER_BONUSGATHER_RECORD A,PER_FORMS_TITLE B WHERE A.FORMSID=B.FORMSID AND A.BGMONTH=@BGMONTH";
            QueryParameterCollection Parameters = new QueryParameterCollection(1);
            Parameters.Add("@BGMONTH",BgMonth);
            try
            {
                return data.ExecuteDataset(sql, Parameters);				
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public void deleteGatherMonthMaster(string formsName, string bonusMonth) {...}
        /// <summary>
        /// Deletes all master rows of one form and month in a single statement, across every
        /// BONUSOBJECTCODE.
        /// </summary>
        public void deleteGatherMonthMaster(string formsName, string bonusMonth)
        {
            //记录删除
            try
            {
                int recCount = 0;
                string sql = "";				
                QueryParameterCollection Parameters = new QueryParameterCollection(2);
                sql = "DELETE FROM PER_BONUSGATHER_MASTER "
                    + " WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH ";
                Parameters.Add("@FORMSNAME", formsName);
                Parameters.Add("@BONUSMONTH", bonusMonth);
                // recCount is the value ExecuteNonQuery returns; 0 is treated as nothing deleted.
                recCount = data.ExecuteNonQuery(sql, Parameters);
                // The exception thrown here is caught by the handler below and rewrapped, so
                // callers see a LogonException whose inner exception is also a LogonException.
                if (recCount == 0)					
					throw new LogonException("删除没有成功");				
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
        #region public bool FindBonusGatherGroupInfo_SH() {...}
        /// <summary>
        /// Returns true when at least one gather record is still unaudited (AUDITINGFLAG 0), false
        /// when the count is 0; it is the yes/no counterpart of GetBgMonthAllFromBonusGatherTable.
        /// </summary>
        public bool FindBonusGatherGroupInfo_SH()
        {
            int recCount = 0;                        
            try
            {
                string sql = "SELECT COUNT(*) FROM PER_BONUSGATHER_RECORD WHERE AUDITINGFLAG=0";
                // COUNT(*) always returns one row, so the scalar is a number even when the table
                // is empty.
                recCount = Convert.ToInt32(data.ExecuteScalar(sql));
                bool isFlag = false;
                if (recCount > 0)
                {
                    isFlag = true;
                }
                else
                {
                    isFlag = false;
                }
                return isFlag;				
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
        #region public DataSet GetBonusDetailDataByBgmonthFormsID(string BgMonth, int FormsID) {...}
        /// <summary>
        /// 根据统计月份和考核类型标识获取明细数据
        /// </summary>
        /// <param name="BgMonth">统计月份</param>
        /// <param name="FormsID">考核类型标识</param>
        /// <returns>DataSet</returns>
        public DataSet GetBonusDetailDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            // Aggregates allot data only from records that are both committed and audited
            // (COMMITFLAG=1 and AUDITINGFLAG=1), one row per head and bonus object; the aliases
            // ITEMBONUS, ITEMSUMAMOUNT, ITEMBONUSPOR, ITEMSUMMONEY, BONUSSUMMONEY and
            // BONUSALLOTMONEY match detail columns that insertEntity binds, with BONUSALLOTMONEY
            // fixed at 0 until ExecBonusAllotPlans sets it. HEADBONUS and HEADBONUSPOR are grouped
            // rather than summed, so differing values for one head yield separate rows.
            string sql = "SELECT B.HEADID,C.HEADNAME,A.BGMONTH,B.HEADBONUS ITEMBONUS,SUM(B.HEADAMOUNT) ITEMSUMAMOUNT,B.HEADBONUSPOR ITEMBONUSPOR,SUM(B.HEADMONEY) ITEMSUMMONEY,SUM(B.BONUSMONEY) BONUSSUMMONEY,0 BONUSALLOTMONEY,A.FORMSID,A.BONUSOBJECTCODE,A.BONUSOBJECTNAME FROM PER_BONUSALLOT_RECORD A,PER_BONUSALLOT_DETAIL B,PER_FORMS_HEAD C WHERE A.BONUSID=B.BONUSID AND A.COMMITFLAG=1 AND A.AUDITINGFLAG=1 AND A.FORMSID=@FORMSID AND A.BGMONTH=@BGMONTH AND B.HEADID=C.HEADID AND A.FORMSID=C.FORMSID GROUP BY B.HEADID,C.HEADNAME,A.BGMONTH,B.HEADBONUS,A.FORMSID,A.BONUSOBJECTCODE,A.BONUSOBJECTNAME,B.HEADBONUSPOR ";
            // Parameters are added by name, so their order need not follow the order of the
            // placeholders in the SQL.
            QueryParameterCollection Parameters = new QueryParameterCollection(2);
            Parameters.Add("@BGMONTH", BgMonth);
            Parameters.Add("@FORMSID", FormsID);
            try
            {
                return data.ExecuteDataset(sql, Parameters);
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
        #region public DataSet GetBonusRecordDataByBgmonthFormsID(string BgMonth, int FormsID) {...}
        /// <summary>
        /// 根据统计月份和考核类型标识获取记录数据
        /// </summary>
        /// <param name="BgMonth">统计月份</param>
        /// <param name="FormsID">考核类型标识</param>
        /// <returns>DataSet</returns>
        public DataSet GetBonusRecordDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            // Record-level counterpart of the detail query: one row per bonus object, summing
            // BONUSMONEY over all its committed, audited allot lines, with BONUSALLOTMONEY again
            // fixed at 0.
            string sql = "SELECT A.BGMONTH,SUM(B.BONUSMONEY) BONUSSUMMONEY,0 BONUSALLOTMONEY,A.FORMSID,A.BONUSOBJECTCODE,A.BONUSOBJECTNAME FROM PER_BONUSALLOT_RECORD A,PER_BONUSALLOT_DETAIL B WHERE A.BONUSID=B.BONUSID AND A.COMMITFLAG=1 AND A.AUDITINGFLAG=1 AND A.FORMSID=@FORMSID AND A.BGMONTH=@BGMONTH GROUP BY A.BGMONTH,A.FORMSID,A.BONUSOBJECTCODE,A.BONUSOBJECTNAME ";
            QueryParameterCollection Parameters = new QueryParameterCollection(2);
            Parameters.Add("@BGMONTH", BgMonth);
            Parameters.Add("@FORMSID", FormsID);
            try
            {
                return data.ExecuteDataset(sql, Parameters);
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public DataSet GetBonusGatherDataFromBonusGatherTable(string BgMonth, int FormsID) {...}
        /// <summary>
        /// Loads the gather records and their detail lines for one month and form into the two
        /// tables of one typed DataSet, matching the shape insertEntity and updateEntity read.
        /// </summary>
        public DataSet GetBonusGatherDataFromBonusGatherTable(string BgMonth, int FormsID)
        {
            string bsql = "SELECT * FROM PER_BONUSGATHER_RECORD WHERE BGMONTH=@BGMONTH AND FORMSID=@FORMSID ";            
            QueryParameterCollection Parameters1 = new QueryParameterCollection(2);
            Parameters1.Add("@BGMONTH", BgMonth);
            Parameters1.Add("@FORMSID", FormsID);
            // Details are reached through their record, so only lines of records in the same month
            // and form are returned, each with HEADNAME added from PER_FORMS_HEAD.
            string dsql = "SELECT B.*,C.HEADNAME FROM PER_BONUSGATHER_RECORD A,PER_BONUSGATHER_DETAIL B,PER_FORMS_HEAD C WHERE A.FORMSID=C.FORMSID AND A.BONUSGATHERID=B.BONUSGATHERID AND B.HEADID=C.HEADID AND A.BGMONTH=@BGMONTH AND A.FORMSID=@FORMSID ORDER BY B.BONUSOBJECTNAME,B.HEADID ";
            QueryParameterCollection Parameters = new QueryParameterCollection(2);
            Parameters.Add("@BGMONTH", BgMonth);
            Parameters.Add("@FORMSID", FormsID);
            BonusGatherMasterData ds = new BonusGatherMasterData();
            try
            {
                // Each query is given its own parameter collection, although both hold the same
                // two values.
                data.ExecuteDataset(bsql, Parameters1, ds, "PER_BONUSGATHER_RECORD");
                data.ExecuteDataset(dsql, Parameters, ds, "PER_BONUSGATHER_DETAIL");
                return ds;
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public DataSet GetBonusGatherSummaryDataFromBonusGatherTable(string BgMonth, int FormsID) {...}
        /// <summary>
        /// Totals the gather and allotted money per bonus object name for one month and form;
        /// objects are grouped by name, not code, so two codes that share a name are merged.
        /// </summary>
        public DataSet GetBonusGatherSummaryDataFromBonusGatherTable(string BgMonth, int FormsID)
        {            
            string dsql = "SELECT B.BONUSOBJECTNAME,SUM(B.BONUSSUMMONEY) BONUSSUMMONEY,SUM(B.BONUSALLOTMONEY) BONUSALLOTMONEY FROM PER_BONUSGATHER_RECORD A,PER_BONUSGATHER_DETAIL B WHERE A.BONUSGATHERID=B.BONUSGATHERID AND A.BGMONTH=@BGMONTH AND A.FORMSID=@FORMSID GROUP BY B.BONUSOBJECTNAME ORDER BY B.BONUSOBJECTNAME ";
            QueryParameterCollection Parameters = new QueryParameterCollection(2);
            Parameters.Add("@BGMONTH", BgMonth);
            Parameters.Add("@FORMSID", FormsID);            
            try
            {                
                return data.ExecuteDataset(dsql, Parameters);
            }
            catch (Exception exp)
            {
                //throw exception
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public void AuditingEntity(string BonusGatherID, string AuditingPerson, DateTime AuditingTime) {...}
        /// <summary>
        /// Marks one record audited by setting AUDITINGFLAG to 1 together with the auditor and
        /// time; after this the record's month no longer counts as pending unless another record in
        /// it still has flag 0.
        /// </summary>
        public void AuditingEntity(string BonusGatherID, string AuditingPerson, DateTime AuditingTime)
        {
            string sql = "UPDATE PER_BONUSGATHER_RECORD SET AUDITINGFLAG=1,AUDITINGPERSON=@AUDITINGPERSON,AUDITINGTIME=@AUDITINGTIME WHERE BONUSGATHERID=@BONUSGATHERID";
            QueryParameterCollection Parameters = new QueryParameterCollection(3);
            Parameters.Add("@BONUSGATHERID", BonusGatherID);
            Parameters.Add("@AUDITINGPERSON", AuditingPerson);
            Parameters.Add("@AUDITINGTIME", AuditingTime);
            try
            {
                // Zero affected rows means no record has that BONUSGATHERID; the resulting
                // exception is rewrapped by the handler below.
                if (0 == data.ExecuteNonQuery(sql, Parameters))
                    throw new LogonException("考核汇总数据审核失败！");
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

        #region public void ExecBonusAllotPlans(string BgMonth, int FormsID) {...}  绩效考核方案管理之执行绩效考核方案
        /// <summary>
        /// 绩效考核方案管理之执行绩效考核方案
        /// </summary>
        /// <param name="BgMonth">考核结转月份</param>
        /// <param name="FormsID">考核类型标识</param>
        public void ExecBonusAllotPlans(string BgMonth, int FormsID)
        {
            // Collects every detail line of the month and form with its record id, form class and
            // current amounts; these rows drive the per-line plan lookup below.
            string s = "SELECT R.BONUSGATHERID,T.FORMSID,T.FORMSCLASS,D.HEADID,D.BONUSOBJECTCODE,D.ITEMSUMAMOUNT,D.BONUSSUMMONEY FROM PER_BONUSGATHER_RECORD R,PER_BONUSGATHER_DETAIL D,PER_FORMS_TITLE T WHERE R.BONUSGATHERID=D.BONUSGATHERID AND R.FORMSID=T.FORMSID AND R.BGMONTH=@BGMONTH AND R.FORMSID=@FORMSID ";
            QueryParameterCollection Parameters = new QueryParameterCollection(2);
            Parameters.Add("@BGMONTH", BgMonth);
            Parameters.Add("@FORMSID", FormsID);
            DataSet ds = new DataSet();
            try
            {
                // Failures loading the driving rows are wrapped before any update runs, so nothing
                // is written in that case.
                ds = data.ExecuteDataset(s, Parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            // Plans are looked up by form, head, bonus object code and, as BONUSOBJSTYLE, the
            // form's FORMSCLASS; ORDER BY PLANLEVEL fixes the order in which the plans below build
            // on one another.
            string dsql = "SELECT PLANID,PLANTYPE,PLANVALUE,CONSULTVALUE,LOSSADDVALUE,PLANLEVEL FROM PER_BONUSALLOT_PLANS WHERE FORMSID=@FORMSID AND HEADID=@HEADID AND BONUSOBJ=@BONUSOBJ AND BONUSOBJSTYLE=@BONUSOBJSTYLE ORDER BY PLANLEVEL ";
            // Used when a line has no plan: the allotted money becomes the gathered money
            // unchanged.
            string usql = "UPDATE PER_BONUSGATHER_DETAIL SET BONUSALLOTMONEY=BONUSSUMMONEY WHERE BONUSGATHERID=@BONUSGATHERID AND HEADID=@HEADID AND BONUSOBJECTCODE=@BONUSOBJECTCODE ";
            string usql1 = "UPDATE PER_BONUSGATHER_DETAIL SET BONUSALLOTMONEY=@BONUSALLOTMONEY WHERE BONUSGATHERID=@BONUSGATHERID AND HEADID=@HEADID AND BONUSOBJECTCODE=@BONUSOBJECTCODE ";
            // Each collection is filled and then cleared once per row, so the same parameter names
            // can be added again on the next iteration.
            QueryParameterCollection Parameters1 = new QueryParameterCollection(4);
            QueryParameterCollection Parameters2 = new QueryParameterCollection(3);
            QueryParameterCollection Parameters3 = new QueryParameterCollection(4);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // FORMSID, HEADID and FORMSCLASS go through Convert.ToInt32, so a database null in
                // any of them throws an exception that is not wrapped in LogonException.
                Parameters1.Add("@FORMSID", Convert.ToInt32(dr["FORMSID"]));
                Parameters1.Add("@HEADID", Convert.ToInt32(dr["HEADID"]));
                Parameters1.Add("@BONUSOBJ", dr["BONUSOBJECTCODE"].ToString());
                Parameters1.Add("@BONUSOBJSTYLE", Convert.ToInt32(dr["FORMSCLASS"]));
                DataSet ds1 = new DataSet();
                try
                {
                    ds1 = data.ExecuteDataset(dsql, Parameters1);
                }
                catch (Exception exp)
                {
                    throw new LogonException(exp.Message, exp);
                }
                //确定查询条件数据,如果没有奖惩方案则将绩效发放金额设置为考核金额BONUSSUMMONEY
                if (0 == ds1.Tables[0].Rows.Count)
                {                    
                    Parameters2.Add("@BONUSGATHERID", dr["BONUSGATHERID"].ToString());
                    Parameters2.Add("@HEADID", Convert.ToInt32(dr["HEADID"]));
                    Parameters2.Add("@BONUSOBJECTCODE", dr["BONUSOBJECTCODE"].ToString());
                    try
                    {
                        data.ExecuteNonQuery(usql, Parameters2);
                    }
                    catch (Exception exp)
                    {
                        throw new LogonException(exp.Message, exp);
                    }
                    Parameters2.Clear();
                }
               //按奖惩方案给绩效考核进行奖罚处理
                else
                {
                    // myBonusSum starts at the line's BONUSSUMMONEY and is updated by each plan in
                    // PLANLEVEL order; a plan of any other PLANTYPE leaves it unchanged.
                    double myBonusSum = Convert.ToDouble(dr["BONUSSUMMONEY"]);
                    double bonustemp1 = Convert.ToDouble(dr["ITEMSUMAMOUNT"]);
                    foreach (DataRow dr1 in ds1.Tables[0].Rows)
                    {
                        if ("按数量" == dr1["PLANTYPE"].ToString())
                        {
                            // The quantity rule adjusts by how far ITEMSUMAMOUNT is from
                            // PLANVALUE, in steps of CONSULTVALUE, each step worth LOSSADDVALUE:
                            // with a sum of 1000, amount 120, PLANVALUE 100, CONSULTVALUE 10 and
                            // LOSSADDVALUE 50 the result is 1000 + (20 / 10) * 50 = 1100. An
                            // amount below PLANVALUE gives a negative adjustment.
                            myBonusSum = myBonusSum + ((bonustemp1 - Convert.ToDouble(dr1["PLANVALUE"])) / Convert.ToDouble(dr1["CONSULTVALUE"])) * Convert.ToDouble(dr1["LOSSADDVALUE"]);                            
                        }
                        else if ("按比例" == dr1["PLANTYPE"].ToString())
                        {
                            // The proportion rule measures the running sum itself against
                            // PLANVALUE, so it sees the result of earlier plans: continuing from
                            // 1100 with PLANVALUE 1000, CONSULTVALUE 100 and LOSSADDVALUE 20 gives
                            // 1100 + (100 / 100) * 20 = 1120.
                            myBonusSum = myBonusSum + ((myBonusSum - Convert.ToDouble(dr1["PLANVALUE"])) / Convert.ToDouble(dr1["CONSULTVALUE"])) * Convert.ToDouble(dr1["LOSSADDVALUE"]);                            
                        }
                    }                    
                    Parameters3.Add("@BONUSGATHERID", dr["BONUSGATHERID"].ToString());
                    Parameters3.Add("@HEADID", Convert.ToInt32(dr["HEADID"]));
                    Parameters3.Add("@BONUSOBJECTCODE", dr["BONUSOBJECTCODE"].ToString());
                    // A CONSULTVALUE of 0 makes the double infinite or NaN, and Convert.ToDecimal
                    // then throws OverflowException here, outside any try, so it reaches the
                    // caller unwrapped.
                    Parameters3.Add("@BONUSALLOTMONEY", Convert.ToDecimal(myBonusSum));
                    try
                    {
                        data.ExecuteNonQuery(usql1, Parameters3);
                    }
                    catch (Exception exp)
                    {
                        throw new LogonException(exp.Message, exp);
                    }
                    // Reached only when the update succeeded; on failure the method has already
                    // thrown.
                    Parameters3.Clear();
                }
                Parameters1.Clear();
                // Reset empties the plan DataSet before the next iteration.
                ds1.Reset();
            }
            // Runs after the loop so that every detail line already holds its new BONUSALLOTMONEY;
            // each record of the month and form then gets the sum of its lines, e.g. lines of 1100
            // and 900 give 2000.
            string asql = "UPDATE PER_BONUSGATHER_RECORD R SET BONUSALLOTMONEY=(SELECT SUM(BONUSALLOTMONEY) FROM PER_BONUSGATHER_DETAIL D WHERE R.BONUSGATHERID=D.BONUSGATHERID) WHERE BGMONTH=@BGMONTH AND FORMSID=@FORMSID ";
            QueryParameterCollection Parameters4 = new QueryParameterCollection(2);
            Parameters4.Add("@BGMONTH", BgMonth);
            Parameters4.Add("@FORMSID", FormsID);
            try
            {
                // Line updates made in the loop are kept even if this roll-up fails, unless the
                // caller's IDataAccess wraps the whole method in a transaction.
                data.ExecuteNonQuery(asql, Parameters4);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
    }
}
