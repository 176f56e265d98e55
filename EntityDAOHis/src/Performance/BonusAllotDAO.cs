/*
 * Stores and queries performance bonus allocation runs, each made of a header row in
 * PER_BONUSALLOT_RECORD and per-head rows in PER_BONUSALLOT_DETAIL. Rows are loaded into
 * BonusAllotData or plain DataSets through the IDataAccess given to the constructor. Writes go row
 * by row from DataSet tables, and each statement is a SqlStruct whose ParamFields pair SQL
 * parameters with column names. A run moves through COMMITFLAG, AUDITINGFLAG and GATHERFLAG, which
 * UpdateBonusAllotCommitInfo sets, and the finder queries select records by those flags.
 * AutoCalcBonusAllot fetches a stored SQL expression and a head's items, then runs the expression
 * once per item to total counts and money.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Performance;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

//绩效考核奖金分配结果DAO
namespace EntityDAO.His.Performance
{
    public class BonusAllotDAO : IEntityDAO
    {
        /// <summary>
        /// Assigned only by the IDataAccess constructor; the parameterless constructor leaves it
        /// null, so the database methods need an instance built with the other constructor.
        /// </summary>
        private IDataAccess data;


        public BonusAllotDAO()
        { 
        
        }

        public BonusAllotDAO(IDataAccess data)
        {
            this.data = data;
        }


        #region "没有采用的DAO函数"

        public void insertEntity(DataSet entityData)
        {
            try
            {
                //新增奖金分配主数据表
                SqlStruct sqlStruct = new SqlStruct();
                // Header rows go in before any detail row. Each row of the PER_BONUSALLOT_RECORD
                // table in entityData becomes one INSERT, and each ParamField pairs a parameter
                // with the row column of the same name.
                sqlStruct.SqlString = @"INSERT INTO PER_BONUSALLOT_RECORD(BONUSID,BGMONTH,FORMSID,DEPARTMENTID,STARTTIME,ENDTIME,BONUSOBJECTCODE,BONUSOBJECTNAME,OPERATEDATE,OPERATORID,COMMENTARY,COMMITFLAG,AUDITINGFLAG,GATHERFLAG)  VALUES (@BONUSID,@BGMONTH,@FORMSID,@DEPARTMENTID,@STARTTIME,@ENDTIME,@BONUSOBJECTCODE,@BONUSOBJECTNAME,@OPERATEDATE,@OPERATORID,@COMMENTARY,@COMMITFLAG,@AUDITINGFLAG,@GATHERFLAG)";

                sqlStruct.ParamFields = new ParamField[] {  new ParamField("@BONUSID", "BONUSID"),
                                                        new ParamField("@BGMONTH", "BGMONTH"),
                                                        new ParamField("@FORMSID", "FORMSID"),
                                                        new ParamField("@DEPARTMENTID", "DEPARTMENTID"),
                                                        new ParamField("@STARTTIME", "STARTTIME"),
                                                        new ParamField("@ENDTIME", "ENDTIME"),
                                                        new ParamField("@BONUSOBJECTCODE","BONUSOBJECTCODE"),
                                                        new ParamField("@BONUSOBJECTNAME","BONUSOBJECTNAME"),
                                                        new ParamField("@OPERATEDATE", "OPERATEDATE"),
                                                        new ParamField("@OPERATORID", "OPERATORID"),
                                                        new ParamField("@COMMENTARY","COMMENTARY"),
                                                        new ParamField("@COMMITFLAG","COMMITFLAG"),
                                                        new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                                                        new ParamField("@GATHERFLAG","GATHERFLAG")
                                                        };
                int returnValue;
                foreach (DataRow dataRow in entityData.Tables["PER_BONUSALLOT_RECORD"].Rows)
                {
                    returnValue = data.ExecuteNonQuery(dataRow, sqlStruct);
                    // An affected-row count of 0 counts as failure. The LogonException thrown here
                    // is caught below and rewrapped with the same message, so the caller sees a
                    // LogonException either way.
                    if (returnValue == 0)
                        throw new LogonException("绩效考核记录表信息没有插入成功！");
                }

                //新增奖金分配明细表信息
                SqlStruct sqlStruct1 = new SqlStruct();
                sqlStruct1.SqlString = @"INSERT INTO PER_BONUSALLOT_DETAIL (BONUSID,HEADID,ACCOUNTTYPE,HEADAMOUNT,HEADBONUS,BONUSMONEY,BONUSGRADES,HEADBONUSPOR,EXPCODE,HEADMONEY)  VALUES (@BONUSID,@HEADID,@ACCOUNTTYPE,@HEADAMOUNT,@HEADBONUS,@BONUSMONEY,@BONUSGRADES,@HEADBONUSPOR,@EXPCODE,@HEADMONEY)";
                sqlStruct1.ParamFields = new ParamField[] { new ParamField("@BONUSID", "BONUSID"),
                                                        new ParamField("@HEADID", "HEADID"),
                                                        new ParamField("@ACCOUNTTYPE", "ACCOUNTTYPE"),
                                                        new ParamField("@HEADAMOUNT", "HEADAMOUNT"),
                                                        new ParamField("@HEADBONUS", "HEADBONUS"),
                                                        new ParamField("@HEADBONUSPOR", "HEADBONUSPOR"),
                                                        new ParamField("@BONUSMONEY","BONUSMONEY"),
                                                        new ParamField("@BONUSGRADES","BONUSGRADES"),
                                                        new ParamField("@EXPCODE", "EXPCODE"),
                                                        new ParamField("@HEADMONEY", "HEADMONEY")
                                                        };
                // Detail rows follow, one INSERT per row of PER_BONUSALLOT_DETAIL.
                // BuildBonusAllotInfo returns a table of that name whose columns include all ten
                // used here.
                foreach (DataRow dataRow1 in entityData.Tables["PER_BONUSALLOT_DETAIL"].Rows)
                {
                    returnValue = data.ExecuteNonQuery(dataRow1, sqlStruct1);
                    if (returnValue == 0)
                        throw new LogonException("绩效考核明细表信息没有插入成功！");
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }



        public void updateEntity(DataSet entityData)
        {
           
            try
            {
                //更新奖金分配主数据表
                SqlStruct sqlStruct = new SqlStruct();
                // Writes header edits first and then detail edits. On the header only STARTTIME,
                // ENDTIME, DEPARTMENTID and COMMENTARY change, keyed by BONUSID; the flag and
                // operator columns keep their stored values.
                sqlStruct.SqlString = @"UPDATE PER_BONUSALLOT_RECORD SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,DEPARTMENTID=@DEPARTMENTID,COMMENTARY=@COMMENTARY WHERE BONUSID=@BONUSID ";
                sqlStruct.ParamFields = new ParamField[]
                        { 
                            new ParamField("@BONUSID", "BONUSID"), 
                            new ParamField("@STARTTIME", "STARTTIME"), 
                            new ParamField("@ENDTIME", "ENDTIME"), 
                            new ParamField("@COMMENTARY", "COMMENTARY"),
                            new ParamField("@DEPARTMENTID", "DEPARTMENTID")
                        };

                foreach (DataRow dataRow in entityData.Tables["PER_BONUSALLOT_RECORD"].Rows)
                {
                    // Only rows in Modified state are sent. Added, Deleted and Unchanged rows are
                    // skipped, so a row the caller has not edited produces no statement.
                    if (dataRow.RowState == DataRowState.Modified)
                    {
                        // Zero rows updated, for example when the row's BONUSID is no longer in
                        // the table, stops the loop with an exception before any later row is
                        // sent.
                        if (data.ExecuteNonQuery(dataRow, sqlStruct) == 0)
                        {
                            throw new LogonException("考核奖金记录信息没有更新成功！");
                        }
                    }
                }

                //更新奖金分配明细表
                SqlStruct sqlStruct1 = new SqlStruct();
                // Detail rows are matched on BONUSID plus HEADID, and only HEADAMOUNT, BONUSMONEY
                // and BONUSGRADES are rewritten.
                sqlStruct1.SqlString = @"UPDATE PER_BONUSALLOT_DETAIL SET HEADAMOUNT=@HEADAMOUNT,BONUSMONEY=@BONUSMONEY,BONUSGRADES=@BONUSGRADES WHERE BONUSID=@BONUSID AND HEADID=@HEADID";
                sqlStruct1.ParamFields = new ParamField[]
                        { 
                           new ParamField("@HEADAMOUNT", "HEADAMOUNT"), 
                           new ParamField("@BONUSMONEY", "BONUSMONEY"), 
                           new ParamField("@BONUSGRADES", "BONUSGRADES"), 
                           new ParamField("@BONUSID", "BONUSID"),
                           new ParamField("@HEADID", "HEADID")
                       };

                foreach (DataRow dataRow in entityData.Tables["PER_BONUSALLOT_DETAIL"].Rows)
                {
                    if (dataRow.RowState == DataRowState.Modified)
                    {
                        if (data.ExecuteNonQuery(dataRow, sqlStruct1) == 0)
                        {
                            throw new LogonException("考核奖金明细信息没有更新成功！");
                        }
                    }
                }



            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
 

        }


        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM PER_BONUS_ALLOT WHERE BONUSID=@BONUSID AND ACCOUNTTYPE=@ACCOUNTTYPE ";
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@BONUSID", "BONUSID"), new ParamField("@ACCOUNTTYPE", "ACCOUNTTYPE") };

                foreach (DataRow dataRow in entityData.Tables["PER_BONUS_ALLOT"].Rows)
                {
                    // One DELETE per row of PER_BONUS_ALLOT, keyed by BONUSID and ACCOUNTTYPE. The
                    // affected count is ignored, so a row that matches nothing raises no error.
                    data.ExecuteNonQuery(dataRow, sqlStruct);
                }

 

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            //function:通过编号查找
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                BonusAllotData bonusAllot = new BonusAllotData();
                strSQL = "SELECT * FROM PER_BONUS_ALLOT WHERE BONUSID=@BONUSID AND ACCOUNTTYPE=@ACCOUNTTYPE ";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@BONUSID", strKeyValue);
                parameters.Add("@ACCOUNTTYPE", strKeyValue);

                // Results fill the PER_BONUS_ALLOT table of a new BonusAllotData, with all columns
                // of the matching rows.
                data.ExecuteDataset(strSQL, parameters, bonusAllot, "PER_BONUS_ALLOT");


                return bonusAllot;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        #endregion


        #region"添加采用的DAO函数"

        /// <summary>
        /// 审核 您查看:即，确定用户所在科室对应的审核无误时，已经提交的所有考核奖金核算单；
        /// </summary>
        /// <param name="FormsID"></param>
        /// <param name="BgMonth"></param>
        /// <returns></returns>
        public bool FindBonusAllotInfo_SH(int FormsID, string BgMonth)
        {
            int count = 0;
            try
            {

                // Counts the records of the form and month that are not yet committed or not yet
                // audited.
                string strSQL = "SELECT COUNT(*) FROM PER_BONUSALLOT_RECORD WHERE FORMSID=@FORMSID AND BGMONTH=@BGMONTH AND (COMMITFLAG=0 OR AUDITINGFLAG=0)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@FORMSID", FormsID);
                parameters.Add("@BGMONTH", BgMonth);

                count = Convert.ToInt32(data.ExecuteScalar(strSQL, parameters));

                bool auditing = false;
                // True means at least one record is still pending. With three records of which one
                // has AUDITINGFLAG=0, count is 1 and the result is true. It is false only when no
                // record has either flag equal to 0, which includes a form and month with no
                // records at all.
                if (count > 0)
                {
                    auditing = true;
                }
                else
                {
                    auditing = false;
                }

                return auditing;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 


        }

        ///  建立一个新的考核奖金核算：  建立考核奖金核算记录表
        ///  ①		建立一个新的考核奖金发放单；
        ///（2）	填写考核时间；
        ///（3）	选择所调用的方案，并从数据库中调出预设好的方案；
        ///（4）	查看确认，若有误，提示用户；
        ///（5）	点击确认，跳转到操作界面；
        /// <summary>
        /// 创建一个新的考核奖金分配记录，建立一条线的考核奖金分配记录
        /// </summary>
        /// <param name="FormsID"></param>
        /// <param name="BonusObject"></param>
        /// <param name="ObjectType"></param>
        /// <returns></returns>
        public DataSet BuildBonusAllotInfo(int FormsID,string BonusObject,int ObjectType)
        {
            // Builds blank detail rows for a new run, one per active head (STOPFLAG=0) of the form
            // that PER_BONUSOBJECT links to the given bonus object and object type, ordered by
            // HEADID. BONUSID is a fixed text literal rather than a real id, and amount and grade
            // columns start at 0. HEADBONUS and HEADBONUSPOR come from the head's
            // ENCOURAGEMENTCHARGE and ENCOURAGEMENTPOR. The five grade-amount columns match the
            // shape that FindBonusAllotDataByBonusID returns.
            string strSQL = "SELECT '新增' BONUSID,H.HEADID,H.HEADNAME,0 NIGHTGRADEAMOUNT,0 MIDDLEGRADEAMOUNT,0 DAYGRADEAMOUNT,0 TREATGRADEAMOUNT,0 ALLGRADEAMOUNT," +
                            "0 HEADAMOUNT,0 HEADMONEY,H.ENCOURAGEMENTCHARGE HEADBONUS,H.ENCOURAGEMENTPOR HEADBONUSPOR,0 BONUSMONEY,0 BONUSGRADES,H.ACCOUNTTYPE,H.EXPCODE " +
                            "FROM PER_FORMS_HEAD H,PER_BONUSOBJECT B WHERE H.STOPFLAG=0 AND H.FORMSID=@FORMSID AND H.FORMSID=B.FORMSID AND H.HEADID=B.HEADID " +
                            "AND B.OBJECTTYPE=@OBJECTTYPE AND B.BONUSOBJECT=@BONUSOBJECT ORDER BY H.HEADID";
            QueryParameterCollection parameters;
            BonusAllotData bonusData = new BonusAllotData();


            parameters = new QueryParameterCollection(3);                        
            parameters.Add("@FORMSID", FormsID);
            parameters.Add("@BONUSOBJECT", BonusObject);
            parameters.Add("@OBJECTTYPE", ObjectType);

            try
            {
                 // The table name is the one insertEntity reads detail rows from.
                 data.ExecuteDataset(strSQL, parameters, bonusData,"PER_BONUSALLOT_DETAIL");
                 
                 return bonusData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }

        ///  建立一个新的考核奖金核算：  建立考核奖金核算详表
        ///  （7）	选择操作权限相应设置的科室人员，逐一点击某人员所在的考核奖金核算项；
        ///  （8）	查看确认，若有误，提示用户；
        ///  （9）	点击确认，跳转到操作界面；
        /// <summary>
        /// 建立一个新的考核奖金核算，查看考核奖金分配结果明细表
        /// </summary>
        /// <param name="BonusID"></param>
        /// <returns></returns>
        public DataSet FindBonusAllotDataByBonusID(string BonusID)
        {
            // Loads the run header first. The detail query below reuses the same parameters object, so
            // @BONUSID stays bound.
            string strSQL = "SELECT BONUSID,BGMONTH,FORMSID,DEPARTMENTID,STARTTIME,ENDTIME,BONUSOBJECTCODE,BONUSOBJECTNAME,OPERATEDATE,OPERATORID,COMMITFLAG,COMMITPERSON,COMMITTIME,AUDITINGFLAG,AUDITINGPERSON,AUDITINGTIME,GATHERFLAG,GATHERPERSON,GATHERTIME,COMMENTARY FROM PER_BONUSALLOT_RECORD WHERE BONUSID=@BONUSID";
            QueryParameterCollection parameters;
            BonusAllotData bonusData = new BonusAllotData();
            parameters = new QueryParameterCollection(1);
            parameters.Add("@BONUSID", BonusID);
            try
            {

                // If the header query fails, the method throws here and the detail query never
                // runs. On success, header and detail end up as two tables of the same
                // BonusAllotData.
                data.ExecuteDataset(strSQL, parameters, bonusData, "PER_BONUSALLOT_RECORD");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 

            //  	汇总设定时间内，选中科室人员的考核核算明细；
            //  （10）	汇总个人当月考核金额，做奖惩统计；
            //  （11）	逐条人员核查奖惩统计，若有误，提示用户；
            //  （12）	提交，提示用户考核分配奖金完成；
            //  （13）	建立一份新的奖金核算完成；

            strSQL = "SELECT BONUSID,HEADID,HEADNAME,ACCOUNTTYPE,SUM(NIGHTGRADEAMOUNT) NIGHTGRADEAMOUNT,"+
                        "SUM(MIDDLEGRADEAMOUNT) MIDDLEGRADEAMOUNT,SUM(DAYGRADEAMOUNT) DAYGRADEAMOUNT,SUM(TREATGRADEAMOUNT) TREATGRADEAMOUNT,"+
                        "SUM(ALLGRADEAMOUNT) ALLGRADEAMOUNT,HEADAMOUNT,HEADMONEY,HEADBONUS,HEADBONUSPOR,BONUSMONEY,BONUSGRADES,EXPCODE " +
                        "FROM (SELECT A.BONUSID,A.HEADID,B.HEADNAME,A.ACCOUNTTYPE,A.HEADAMOUNT NIGHTGRADEAMOUNT,0 MIDDLEGRADEAMOUNT,0 DAYGRADEAMOUNT,0 TREATGRADEAMOUNT," +
                        "0 ALLGRADEAMOUNT,A.HEADAMOUNT,A.HEADMONEY,A.HEADBONUS,A.HEADBONUSPOR,A.BONUSMONEY,A.BONUSGRADES,A.EXPCODE FROM PER_BONUSALLOT_DETAIL A,PER_FORMS_HEAD B,PER_BONUSALLOT_RECORD C " +
                        "WHERE C.BONUSID=A.BONUSID AND C.FORMSID=B.FORMSID AND A.HEADID=B.HEADID AND A.BONUSGRADES=1 AND A.BONUSID=@BONUSID " +
                        "UNION ALL " +
                        "SELECT A.BONUSID,A.HEADID,B.HEADNAME,A.ACCOUNTTYPE,0 NIGHTGRADEAMOUNT,0 MIDDLEGRADEAMOUNT,A.HEADAMOUNT DAYGRADEAMOUNT,0 TREATGRADEAMOUNT,0 ALLGRADEAMOUNT,A.HEADAMOUNT,A.HEADMONEY,A.HEADBONUS,A.HEADBONUSPOR,A.BONUSMONEY,A.BONUSGRADES,A.EXPCODE " +
                        "FROM PER_BONUSALLOT_DETAIL A,PER_FORMS_HEAD B,PER_BONUSALLOT_RECORD C " +
                        "WHERE C.BONUSID=A.BONUSID AND C.FORMSID=B.FORMSID AND A.HEADID=B.HEADID AND A.BONUSGRADES=2 AND A.BONUSID=@BONUSID " +
                        "UNION ALL " +
                        "SELECT A.BONUSID,A.HEADID,B.HEADNAME,A.ACCOUNTTYPE,0 NIGHTGRADEAMOUNT,A.HEADAMOUNT MIDDLEGRADEAMOUNT,0 DAYGRADEAMOUNT,0 TREATGRADEAMOUNT,0 ALLGRADEAMOUNT,A.HEADAMOUNT,A.HEADMONEY,A.HEADBONUS,A.HEADBONUSPOR,A.BONUSMONEY,A.BONUSGRADES,A.EXPCODE " +
                        "FROM PER_BONUSALLOT_DETAIL A,PER_FORMS_HEAD B,PER_BONUSALLOT_RECORD C " +
                        "WHERE C.BONUSID=A.BONUSID AND C.FORMSID=B.FORMSID AND A.HEADID=B.HEADID AND A.BONUSGRADES=3 AND A.BONUSID=@BONUSID " +
                        "UNION ALL " +
                        "SELECT A.BONUSID,A.HEADID,B.HEADNAME,A.ACCOUNTTYPE,0 NIGHTGRADEAMOUNT,0 MIDDLEGRADEAMOUNT,0 DAYGRADEAMOUNT,A.HEADAMOUNT TREATGRADEAMOUNT,0 ALLGRADEAMOUNT,A.HEADAMOUNT,A.HEADMONEY,A.HEADBONUS,A.HEADBONUSPOR,A.BONUSMONEY,A.BONUSGRADES,A.EXPCODE " +
                        "FROM PER_BONUSALLOT_DETAIL A,PER_FORMS_HEAD B,PER_BONUSALLOT_RECORD C " +
                        "WHERE C.BONUSID=A.BONUSID AND C.FORMSID=B.FORMSID AND A.HEADID=B.HEADID AND A.BONUSGRADES=4 AND A.BONUSID=@BONUSID " +
                        "UNION ALL " +
                        "SELECT A.BONUSID,A.HEADID,B.HEADNAME,A.ACCOUNTTYPE,0 NIGHTGRADEAMOUNT,0 MIDDLEGRADEAMOUNT,0 DAYGRADEAMOUNT,0 TREATGRADEAMOUNT,A.HEADAMOUNT ALLGRADEAMOUNT,A.HEADAMOUNT,A.HEADMONEY,A.HEADBONUS,A.HEADBONUSPOR,A.BONUSMONEY,A.BONUSGRADES,A.EXPCODE " +
                        "FROM PER_BONUSALLOT_DETAIL A,PER_FORMS_HEAD B,PER_BONUSALLOT_RECORD C " +
                        "WHERE C.BONUSID=A.BONUSID AND C.FORMSID=B.FORMSID AND A.HEADID=B.HEADID AND A.BONUSGRADES=0 AND A.BONUSID=@BONUSID " +
                        ")T GROUP BY BONUSID,HEADID,HEADNAME,ACCOUNTTYPE,HEADAMOUNT,HEADMONEY,HEADBONUS,HEADBONUSPOR,BONUSMONEY,BONUSGRADES,EXPCODE";

            // The detail query puts each detail row's HEADAMOUNT into one of five columns chosen
            // by BONUSGRADES and zeros the other four: 1 goes to NIGHTGRADEAMOUNT, 2 to
            // DAYGRADEAMOUNT, 3 to MIDDLEGRADEAMOUNT, 4 to TREATGRADEAMOUNT and 0 to
            // ALLGRADEAMOUNT. Rows with any other grade are dropped. A row with grade 3 and
            // HEADAMOUNT 5 comes back with MIDDLEGRADEAMOUNT 5 and HEADAMOUNT 5. HEADNAME is taken
            // from PER_FORMS_HEAD through the header's FORMSID.
            try
            {

                // GROUP BY includes HEADAMOUNT and BONUSGRADES, so the SUMs merge only detail rows
                // that are equal in every grouped column; otherwise each detail row stays its own
                // output row.
                data.ExecuteDataset(strSQL, parameters, bonusData,"PER_BONUSALLOT_DETAIL");
                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

            return bonusData;
        }


        /// <summary>
        /// 根据用户OperatorID查找考核奖金分配记录，以查看属于自己的考核奖金分配结果
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet FindBonusAllotInfoByOperatorID(string OperatorID)
        {
            // Lists this operator's runs that are not yet committed (COMMITFLAG=0), joined to
            // PER_FORMS_TITLE for the form name and method. A run drops out of this list once the
            // commit state of UpdateBonusAllotCommitInfo sets COMMITFLAG=1.
            string strSQL = "SELECT PER_BONUSALLOT_RECORD.BONUSID,PER_FORMS_TITLE.FORMSNAME,PER_BONUSALLOT_RECORD.STARTTIME,PER_BONUSALLOT_RECORD.ENDTIME,"+
                             "PER_BONUSALLOT_RECORD.BONUSOBJECTNAME,PER_BONUSALLOT_RECORD.OPERATEDATE,PER_FORMS_TITLE.FORMSMETHOD FROM PER_BONUSALLOT_RECORD,PER_FORMS_TITLE " +
                             "WHERE PER_BONUSALLOT_RECORD.FORMSID=PER_FORMS_TITLE.FORMSID AND PER_BONUSALLOT_RECORD.OPERATORID=@OPERATORID AND PER_BONUSALLOT_RECORD.COMMITFLAG=0";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@OPERATORID", OperatorID);
            try
            {
                DataSet findBonusAllot = data.ExecuteDataset(strSQL, parameters);

                return findBonusAllot;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        public DataSet FindBonusAllotInfoByOfficeID(string OfficeID)
        {
            // Lists a department's runs that are committed but not yet audited, matching OfficeID
            // against DEPARTMENTID. A run enters this list on commit and leaves it when the audit
            // state sets AUDITINGFLAG=1.
            string strSQL = "SELECT PER_BONUSALLOT_RECORD.BONUSID,PER_FORMS_TITLE.FORMSNAME,PER_BONUSALLOT_RECORD.STARTTIME,PER_BONUSALLOT_RECORD.ENDTIME,"+
                                "PER_BONUSALLOT_RECORD.BONUSOBJECTNAME,PER_BONUSALLOT_RECORD.OPERATEDATE,PER_FORMS_TITLE.FORMSMETHOD FROM PER_BONUSALLOT_RECORD,PER_FORMS_TITLE "+
                                "WHERE PER_BONUSALLOT_RECORD.FORMSID=PER_FORMS_TITLE.FORMSID AND PER_BONUSALLOT_RECORD.COMMITFLAG=1 "+
                                "AND PER_BONUSALLOT_RECORD.AUDITINGFLAG=0 AND PER_BONUSALLOT_RECORD.DEPARTMENTID=@DEPARTMENTID";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@DEPARTMENTID", OfficeID);


            try
            {
                DataSet findBonusAllot = data.ExecuteDataset(strSQL, parameters);

                return findBonusAllot;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        public void UpdateBonusAllotCommitInfo(string BonusID,string Person,DateTime OperateTime,string OperateState)
        {

            //参数OperateState用于判断是提交、审核还是汇总
            string strSQL=String.Empty;
            QueryParameterCollection parameters = new QueryParameterCollection(3);
            parameters.Add("@PERSON", Person);
            parameters.Add("@OPERATETIME", OperateTime);
            parameters.Add("@BONUSID", BonusID);

            try
            {
                // OperateState must equal one of the three literals exactly; any other value runs
                // no statement and returns without error. Each state sets its own flag to 1 and
                // records the person and time in that state's columns.
                if(OperateState=="提交")
                {
                    strSQL = "UPDATE PER_BONUSALLOT_RECORD SET COMMITFLAG=1,COMMITPERSON=@PERSON,COMMITTIME=@OPERATETIME WHERE BONUSID=@BONUSID";
                    // An update that touches no row, such as one with an unknown BonusID, is
                    // reported as an exception.
                    if (0 == data.ExecuteNonQuery(strSQL, parameters))
                        throw new LogonException("绩效考核数据记录表中的提交信息更新失败！");
                }


                if (OperateState == "审核")
                {
                    strSQL = "UPDATE PER_BONUSALLOT_RECORD SET AUDITINGFLAG=1,AUDITINGPERSON=@PERSON,AUDITINGTIME=@OPERATETIME WHERE BONUSID=@BONUSID";
                    if (0 == data.ExecuteNonQuery(strSQL, parameters))
                        throw new LogonException("绩效考核数据记录表中的审核信息更新失败！");
                }


                if (OperateState == "汇总")
                {
                    // In the gather state the BonusID argument is matched against BGMONTH, so the
                    // caller passes a month there, and one statement marks all records of that
                    // month as gathered.
                    strSQL = "UPDATE PER_BONUSALLOT_RECORD SET GATHERFLAG=1,GATHERPERSON=@PERSON,GATHERTIME=@OPERATETIME WHERE BGMONTH=@BONUSID";
                    if (0 == data.ExecuteNonQuery(strSQL, parameters))
                        throw new LogonException("绩效考核数据记录表中的汇总信息更新失败！");
                }


            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }



        public void UpdateBonusMonthCheckState(string bgMonth,int FormsID)
        {
            // Marks the month as checked for the form in PER_CHECK_DATE. The affected count is
            // ignored, so a missing month and form row is not an error.
            string strSql = "UPDATE PER_CHECK_DATE SET CHECKSTATE=1 WHERE BGMONTH=@BGMONTH AND FORMSID=@FORMSID ";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@BGMONTH",bgMonth);
            parameters.Add("@FORMSID", FormsID);

            try
            { 
               data.ExecuteNonQuery(strSql, parameters);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }


        public ArrayList AutoCalcBonusAllot(int FormsID,int HeadID,DateTime StartTime,DateTime EndTime,string OperatorID,int ExpID)
        {
            // Index 0 holds the total item count and index 1 the total money. Both start as boxed
            // int 0, and index 1 becomes a decimal after the first item, so with no items the
            // caller gets two ints.
            ArrayList CalcList = new ArrayList(2);
            CalcList.Add(0);
            CalcList.Add(0);
            
            //获得表达式的详细信息
            string ExpDetail;
            // The expression is SQL text stored in PER_EXPRESSIONS and executed as it stands. It
            // has to return a single number, and it can refer to @STARTTIME, @ENDTIME, @OPERATORID
            // and @ITEMID.
            ExpDetail = GetExpressionStr(ExpID);

            //根据方案号和项目号获得构成核算内容的项目
            DataSet dsHeadItems;
            dsHeadItems = GetHeadItems(FormsID, HeadID);
            //获得个人方案核算的核算总金额及总数
            string strSQL = ExpDetail;
            QueryParameterCollection parameters = new QueryParameterCollection(4);
            parameters.Add("@STARTTIME", StartTime);
            parameters.Add("@ENDTIME", EndTime);
            parameters.Add("@OPERATORID", OperatorID);
            // @ITEMID starts with placeholder text and is overwritten with each item's ITEMID
            // before the expression runs, so one parameter collection serves every item.
            parameters.Add("@ITEMID", "空");

            foreach (DataRow row in dsHeadItems.Tables[0].Rows)
            {
                parameters["@ITEMID"].Value = row["ITEMID"];

                try
                {
                    // Each item adds its count to index 0 and count times UNITPRICE to index 1.
                    // Items with counts 4 and 1 at prices 2.5 and 10 give 5 and 20.
                    int itemCount = Convert.ToInt32(data.ExecuteScalar(strSQL, parameters));
                    CalcList[0] = Convert.ToInt32(CalcList[0]) + itemCount;
                    CalcList[1] = Convert.ToDecimal(CalcList[1]) + itemCount * Convert.ToDecimal(row["UNITPRICE"]);

                }
                catch (Exception e)
                {
                    throw new LogonException(e.Message, e);
                } 
            }

            return CalcList;
        }


        /// <summary>
        /// Returns the items that PER_HEADITEMRELATIONS links to a form head, with UNITPRICE taken
        /// from D_SUMMARY_INFO. AutoCalcBonusAllot reads ITEMID and UNITPRICE from Tables[0].
        /// </summary>
        private DataSet GetHeadItems(int FormsID,int HeadID)
        {
            //根据方案号和项目号获得构成核算内容的项目
            string strSQL = "SELECT I.ITEMID,I.CHARGEITEM,I.UNITPRICE FROM PER_HEADITEMRELATIONS H,D_SUMMARY_INFO I "+
                            "WHERE H.FORMSID=@FORMSID AND H.HEADID=@HEADID AND H.ITEMID=I.ITEMID;";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@FORMSID", FormsID);
            parameters.Add("@HEADID", HeadID);
            try
            {
                DataSet dsItems = data.ExecuteDataset(strSQL, parameters);
                return dsItems;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

     
        private string GetExpressionStr(int ExpID)
       {

           string strSQL = "SELECT EXPDETAIL FROM PER_EXPRESSIONS WHERE EXPID=@EXPID ";
           QueryParameterCollection parameters = new QueryParameterCollection(1);
           parameters.Add("@EXPID", ExpID);

           try
           {
               // The EXPDETAIL value is returned as a string, and AutoCalcBonusAllot runs it
               // directly as its per-item query.
               return data.ExecuteScalar(strSQL, parameters).ToString();
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           } 

       }

        #endregion
    }
}
