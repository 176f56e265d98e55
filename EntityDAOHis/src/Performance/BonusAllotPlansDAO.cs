/*
 * Maps rows of PER_BONUSALLOT_PLANS, keyed by PLANID, to and from DataSets. The insert, update and
 * delete methods each run one fixed parameterized statement per row of that table in the given
 * DataSet, without checking row states or affected counts. The two FindByPrimaryKey overloads load
 * one plan into a typed BonusAllotPlansData, and DeleteBonusAllotPlanInfo deletes by id and fails
 * when nothing was removed. FindAll returns every plan with a display name taken from offices or
 * users depending on BONUSOBJSTYLE. All failures surface as LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Performance;

namespace EntityDAO.His.Performance
{
    /// <summary>
    /// <p>文件名:BonusAllotPlansDAO.cs</p> 
    /// <p>创建日期:2007-07-30</p> 
    /// <p>备注:根据ERP数据字典自动生成</p>
    /// </summary>
    public class BonusAllotPlansDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor; every database call in this class goes through it.
        /// </summary>
        private IDataAccess data;
        public BonusAllotPlansDAO()
        {}
        public BonusAllotPlansDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员

        public void insertEntity(DataSet entityData)
        {
            try
            {

                SqlStruct structData = new SqlStruct();
                // Inserts every row of the table regardless of its RowState, and PLANID is taken
                // from the row itself rather than generated by the statement.
                structData.SqlString = "INSERT INTO PER_BONUSALLOT_PLANS(PLANID,FORMSID,HEADID,BONUSOBJSTYLE,BONUSOBJ,PLANNAME,PLANTYPE,CONSULTVALUE,LOSSADDVALUE,PLANVALUE,PLANLEVEL,SPELLNO,CUSTOMNO,STROKENO,CODENO,COMMENTARY) VALUES(@PLANID,@FORMSID,@HEADID,@BONUSOBJSTYLE,@BONUSOBJ,@PLANNAME,@PLANTYPE,@CONSULTVALUE,@LOSSADDVALUE,@PLANVALUE,@PLANLEVEL,@SPELLNO,@CUSTOMNO,@STROKENO,@CODENO,@COMMENTARY);";

                // Parameters are read from the same-named row columns, so this order differs from
                // the VALUES list without effect.
                structData.ParamFields = new ParamField[]{
                                                         new ParamField("@FORMSID","FORMSID"),
                                                         new ParamField("@HEADID","HEADID"),
                                                         new ParamField("@BONUSOBJ","BONUSOBJ"),
                                                         new ParamField("@PLANNAME","PLANNAME"),
                                                         new ParamField("@PLANTYPE","PLANTYPE"),
                                                         new ParamField("@CONSULTVALUE","CONSULTVALUE"),
                                                         new ParamField("@LOSSADDVALUE","LOSSADDVALUE"),
                                                         new ParamField("@PLANVALUE","PLANVALUE"),
                                                         new ParamField("@PLANLEVEL","PLANLEVEL"),
                                                         new ParamField("@SPELLNO","SPELLNO"),
                                                         new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                         new ParamField("@STROKENO","STROKENO"),
                                                         new ParamField("@CODENO","CODENO"),
                                                         new ParamField("@COMMENTARY","COMMENTARY"),
                                                         new ParamField("@PLANID","PLANID"),
                                                         new ParamField("@BONUSOBJSTYLE","BONUSOBJSTYLE")
                                                     };
                foreach (DataRow dr in entityData.Tables["PER_BONUSALLOT_PLANS"].Rows)
                {
                    data.ExecuteNonQuery(dr, structData);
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

                SqlStruct structData = new SqlStruct();
                // Overwrites every non-key column of the plan matched by PLANID. Every row in the
                // table is sent, changed or not, and an unmatched PLANID updates nothing and
                // raises no error here.
                structData.SqlString = "UPDATE PER_BONUSALLOT_PLANS SET FORMSID=@FORMSID,HEADID=@HEADID,BONUSOBJSTYLE=@BONUSOBJSTYLE,BONUSOBJ=@BONUSOBJ,PLANNAME=@PLANNAME,PLANTYPE=@PLANTYPE,CONSULTVALUE=@CONSULTVALUE,LOSSADDVALUE=@LOSSADDVALUE,PLANVALUE=@PLANVALUE,PLANLEVEL=@PLANLEVEL,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,CODENO=@CODENO,COMMENTARY=@COMMENTARY WHERE PLANID=@PLANID " ;

                structData.ParamFields = new ParamField[]{
                                                         new ParamField("@FORMSID","FORMSID"),
                                                         new ParamField("@HEADID","HEADID"),
                                                         new ParamField("@BONUSOBJ","BONUSOBJ"),
                                                         new ParamField("@PLANNAME","PLANNAME"),
                                                         new ParamField("@PLANTYPE","PLANTYPE"),
                                                         new ParamField("@CONSULTVALUE","CONSULTVALUE"),
                                                         new ParamField("@LOSSADDVALUE","LOSSADDVALUE"),
                                                         new ParamField("@PLANVALUE","PLANVALUE"),
                                                         new ParamField("@PLANLEVEL","PLANLEVEL"),
                                                         new ParamField("@SPELLNO","SPELLNO"),
                                                         new ParamField("@CUSTOMNO","CUSTOMNO"),
                                                         new ParamField("@STROKENO","STROKENO"),
                                                         new ParamField("@CODENO","CODENO"),
                                                         new ParamField("@COMMENTARY","COMMENTARY"),    
                                                         new ParamField("@PLANID","PLANID"),
                                                         new ParamField("@BONUSOBJSTYLE","BONUSOBJSTYLE")};


                foreach (DataRow dr in entityData.Tables["PER_BONUSALLOT_PLANS"].Rows)
                {
                    data.ExecuteNonQuery(dr, structData);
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

                SqlStruct structData = new SqlStruct();

                // Deletes each row's plan by PLANID only; the other columns of the row are
                // ignored.
                structData.SqlString = "DELETE FROM PER_BONUSALLOT_PLANS WHERE PLANID=@PLANID";


                structData.ParamFields = new ParamField[]{
																			   new ParamField("@PLANID","PLANID")
																		   };


                foreach (DataRow dr in entityData.Tables["PER_BONUSALLOT_PLANS"].Rows)
                {
                    data.ExecuteNonQuery(dr, structData);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {

                SqlStruct structData = new SqlStruct();
                string sqlExecute = "";
                QueryParameterCollection QueryParameters;

                BonusAllotPlansData PER_BONUSALLOT_PLANSTable = new BonusAllotPlansData();

                // The filter is on the key column, so at most one plan is returned; an unknown id
                // yields an empty table rather than an error.
                sqlExecute = "SELECT * FROM PER_BONUSALLOT_PLANS WHERE PLANID=@PLANID ";

                QueryParameters = new QueryParameterCollection(1);
                QueryParameters.Add("@PLANID", strKeyValue);



                // Results land in the typed dataset's PER_BONUSALLOT_PLANS table, the same name
                // the write methods read.
                data.ExecuteDataset(sqlExecute, QueryParameters, PER_BONUSALLOT_PLANSTable, "PER_BONUSALLOT_PLANS");

                return PER_BONUSALLOT_PLANSTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  删除工资设定方案
        /// </summary>
        /// <param name="PlanID"></param>
        public void DeleteBonusAllotPlanInfo(int PlanID)
        {
            try
            {
                string SqlDEL = "DELETE FROM PER_BONUSALLOT_PLANS WHERE PLANID=@PLANID ";

                QueryParameterCollection QueryParameters = new QueryParameterCollection();

                QueryParameters.Add("@PLANID", PlanID);             

                // Returns the number of rows removed; zero means no plan had this id.
                int i = data.ExecuteNonQuery(SqlDEL, QueryParameters);

                if (i == 0)
                {
                    // Caught by the handler below and wrapped in a second LogonException with the
                    // same message.
                    throw new LogonException("删除没有成功！");
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Only the first list element is used as PLANID and any others are ignored. An empty list
        /// fails with an index error that is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct structData = new SqlStruct();
                string sqlExecute = "";
                QueryParameterCollection QueryParameters;

                BonusAllotPlansData PER_BONUSALLOT_PLANSTable = new BonusAllotPlansData();
                sqlExecute = "SELECT * FROM PER_BONUSALLOT_PLANS WHERE PLANID=@PLANID ";
                QueryParameters = new QueryParameterCollection(1);
                QueryParameters.Add("@PLANID", KeyValue[0]);

                data.ExecuteDataset(sqlExecute, QueryParameters, PER_BONUSALLOT_PLANSTable, "PER_BONUSALLOT_PLANS");

                return PER_BONUSALLOT_PLANSTable;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 取得全部的记录
        /// </summary>
        public DataSet FindAll()
        {
            DataSet dts = new DataSet();
            // Two halves are joined by UNION ALL: style 0 takes its display name from T_OFFICE and
            // style 1 from T_USERS, each replacing BONUSOBJSTYLE with a text label. All joins are
            // inner, so a plan with any other style, or with a missing office, user, form title or
            // form head row, is left out. The outer select only orders the combined rows by
            // PLANID.
            string Sql = "SELECT * FROM ( SELECT P.PLANID,P.FORMSID,T.FORMSNAME,P.HEADID,H.HEADNAME,P.BONUSOBJ,O.OFFICE BONUSOBJNAME,'科室' BONUSOBJSTYLE,P.PLANNAME,P.PLANTYPE,P.CONSULTVALUE,P.LOSSADDVALUE,P.PLANVALUE,P.PLANLEVEL,P.SPELLNO,P.CUSTOMNO,P.STROKENO,P.CODENO,P.COMMENTARY FROM PER_BONUSALLOT_PLANS P,T_OFFICE O,PER_FORMS_TITLE T,PER_FORMS_HEAD H WHERE P.BONUSOBJSTYLE=0 AND P.BONUSOBJ=O.OFFICEID AND T.FORMSID=H.FORMSID AND P.FORMSID=T.FORMSID AND P.HEADID=H.HEADID UNION ALL SELECT P.PLANID,P.FORMSID,T.FORMSNAME,P.HEADID,H.HEADNAME,P.BONUSOBJ,U.USERNAME BONUSOBJNAME,'人员' BONUSOBJSTYLE,P.PLANNAME,P.PLANTYPE,P.CONSULTVALUE,P.LOSSADDVALUE,P.PLANVALUE,P.PLANLEVEL,P.SPELLNO,P.CUSTOMNO,P.STROKENO,P.CODENO,P.COMMENTARY FROM PER_BONUSALLOT_PLANS P,T_USERS U,PER_FORMS_TITLE T,PER_FORMS_HEAD H WHERE P.BONUSOBJSTYLE=1 AND P.BONUSOBJ=U.USERID AND T.FORMSID=H.FORMSID AND P.FORMSID=T.FORMSID AND P.HEADID=H.HEADID)T ORDER BY PLANID";
            try
            {
                // Unlike the key lookups, this fills a plain untyped DataSet, under the table name
                // PER_BONUSALLOT_PLANS.
                data.ExecuteDataset(Sql, dts, "PER_BONUSALLOT_PLANS");

                return dts;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
