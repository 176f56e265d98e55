/*
 * Reads and writes PER_FORMS_TITLE rows and their PER_FORMS_HEAD child rows, which are linked by
 * FORMSID, plus PER_CHECK_DATE rows tied to a FORMSID. Every database call goes through the
 * IDataAccess held in the data field. The IEntityDAO members exchange a DataSet holding both
 * tables: insert writes every title row and then every head row, update sends changed rows chosen
 * by RowState, delete removes title rows only, and the two Find members fill a FormsTitleData with
 * both tables. The other public methods each run one statement for lookups by name or class, or
 * for check periods. Any exception, including the ones these methods throw themselves, is rethrown
 * as a LogonException wrapping the original.
 */
using System;
using System.Data;
using EntityData.His.Performance;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Performance
{
    public class FormsTitleDAO : IEntityDAO
    {
        #region 构造
        /// <summary>
        /// Only the second constructor assigns this field. After the parameterless constructor it
        /// stays null, so every database call fails and the resulting exception is wrapped in a
        /// LogonException.
        /// </summary>
        private IDataAccess data;
        public FormsTitleDAO()
        {
        }

        public FormsTitleDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        #region IEntityDAO 成员

        /// <summary>
        /// Each ParamField pairs an SQL parameter with the DataRow column that supplies its value,
        /// and every row of each table is sent whatever its RowState. Title rows are all written
        /// before any head row, so a head row is inserted only after every title row succeeded.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct titleSql = new SqlStruct();
                titleSql.SqlString = "INSERT INTO PER_FORMS_TITLE (FORMSID,FORMSNAME,FORMSCLASS,FORMSMETHOD,CODENO,CUSTOMNO,SPELLNO,STORKENO,COMMENTARY) VALUES(@FORMSID,@FORMSNAME,@FORMSCLASS,@FORMSMETHOD,@CODENO,@CUSTOMNO,@SPELLNO,@STORKENO,@COMMENTARY) ";
                titleSql.ParamFields = new ParamField[]{
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@FORMSNAME","FORMSNAME"),
                    new ParamField("@FORMSCLASS","FORMSCLASS"),
                    new ParamField("@FORMSMETHOD","FORMSMETHOD"),
                    new ParamField("@CODENO","CODENO"),
                    new ParamField("@CUSTOMNO","CUSTOMNO"),
                    new ParamField("@SPELLNO","SPELLNO"),
                    new ParamField("@STORKENO","STORKENO"),
                    new ParamField("@COMMENTARY","COMMENTARY")
                };
                // The table indexer returns null when the DataSet has no table of this name, which
                // surfaces as a wrapped exception. An empty table simply runs no statement.
                foreach (DataRow dr in entityData.Tables["PER_FORMS_TITLE"].Rows)
                {
                    // A statement that affects zero rows counts as failure. The LogonException
                    // thrown here is caught below and wrapped again, so the caller's exception
                    // holds this one as its inner exception, with the same message.
                    if (0 == this.data.ExecuteNonQuery(dr, titleSql))
                    {
                        throw new LogonException("考核方案信息插入失败！");
                    }
                }
                SqlStruct headSql = new SqlStruct();
                headSql.SqlString = "INSERT INTO PER_FORMS_HEAD (FORMSID,HEADID,HEADNAME,CODENO,CUSTOMNO,SPELLNO,STORKENO,ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR,ACCOUNTTYPE,STOPFLAG,CREATEOPERATORID,CREATEDATE,EXPCODE,COMMENTARY) VALUES (@FORMSID,@HEADID,@HEADNAME,@CODENO,@CUSTOMNO,@SPELLNO,@STORKENO,@ENCOURAGEMENTCHARGE,@ENCOURAGEMENTPOR,@ACCOUNTTYPE,@STOPFLAG,@CREATEOPERATORID,@CREATEDATE,@EXPCODE,@COMMENTARY)";
                headSql.ParamFields = new ParamField[]{
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@HEADID","HEADID"),
                    new ParamField("@HEADNAME","HEADNAME"),
                    new ParamField("@CODENO","CODENO"),
                    new ParamField("@CUSTOMNO","CUSTOMNO"),
                    new ParamField("@SPELLNO","SPELLNO"),
                    new ParamField("@STORKENO","STORKENO"),
                    new ParamField("@ENCOURAGEMENTCHARGE","ENCOURAGEMENTCHARGE"),
                    new ParamField("@ENCOURAGEMENTPOR","ENCOURAGEMENTPOR"),
                    new ParamField("@ACCOUNTTYPE","ACCOUNTTYPE"),
                    new ParamField("@STOPFLAG","STOPFLAG"),
                     new ParamField("@CREATEOPERATORID","CREATEOPERATORID"),
                     new ParamField("@CREATEDATE","CREATEDATE"),
                     new ParamField("@EXPCODE","EXPCODE"),
                     new ParamField("@COMMENTARY","COMMENTARY")
                };
                // This loop is reached only after every title row was inserted, because any
                // failure above jumps straight to the catch.
                foreach (DataRow dr in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {

                    if (0 == this.data.ExecuteNonQuery(dr, headSql))
                    {
                        throw new LogonException("考核项目数据插入失败！");
                    }

                }
            }
            catch (Exception ex)
            {
                // The outer message copies the inner one, so the caller sees the same text whether
                // the failure came from the database or from a zero-row check.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Title rows are only ever updated. Added or Deleted title rows are skipped here, while
        /// head rows are inserted, updated or deleted according to their RowState.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct titleSql = new SqlStruct();
                // FORMSID appears only in the WHERE clause, so this statement can never change a
                // title's key.
                titleSql.SqlString = "UPDATE PER_FORMS_TITLE SET FORMSNAME=@FORMSNAME,FORMSMETHOD=@FORMSMETHOD,FORMSCLASS=@FORMSCLASS,CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,STORKENO=@STORKENO,COMMENTARY=@COMMENTARY WHERE FORMSID=@FORMSID ";

                titleSql.ParamFields = new ParamField[]{
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@FORMSNAME","FORMSNAME"),
                    new ParamField("@FORMSCLASS","FORMSCLASS"),
                    new ParamField("@CODENO","CODENO"),
                    new ParamField("@CUSTOMNO","CUSTOMNO"),
                    new ParamField("@SPELLNO","SPELLNO"),
                    new ParamField("@STORKENO","STORKENO"),
                    new ParamField("@COMMENTARY","COMMENTARY"),
                    new ParamField("@FORMSMETHOD","FORMSMETHOD")
                   
                };
                foreach (DataRow dr in entityData.Tables["PER_FORMS_TITLE"].Rows)
                {

                    // Unchanged rows are skipped, so a DataSet loaded by FindByPrimaryKey and left
                    // unedited sends no title statements.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (this.data.ExecuteNonQuery(dr, titleSql) == 0)
                        {
                            throw new LogonException("维护方案信息没有更新成功!");
                        }
                    }

                }

                SqlStruct headUpdateSql = new SqlStruct();
                // The pair FORMSID and HEADID identifies a head row. Neither is in the SET list,
                // so moving an item to another scheme or id cannot be done through an update.
                headUpdateSql.SqlString = "UPDATE PER_FORMS_HEAD SET HEADNAME=@HEADNAME,CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,STORKENO=@STORKENO,SPELLNO=@SPELLNO,ENCOURAGEMENTCHARGE=@ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR=@ENCOURAGEMENTPOR,ACCOUNTTYPE=@ACCOUNTTYPE,STOPFLAG=@STOPFLAG,CREATEOPERATORID=@CREATEOPERATORID,CREATEDATE=@CREATEDATE,EXPCODE=@EXPCODE,COMMENTARY=@COMMENTARY WHERE FORMSID=@FORMSID AND HEADID=@HEADID ";
                SqlStruct headInsertSql = new SqlStruct();
                headInsertSql.SqlString = "INSERT INTO PER_FORMS_HEAD (FORMSID,HEADID,HEADNAME,CODENO,CUSTOMNO,SPELLNO,STORKENO,ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR,ACCOUNTTYPE,STOPFLAG,CREATEOPERATORID,CREATEDATE,EXPCODE,COMMENTARY) VALUES (@FORMSID,@HEADID,@HEADNAME,@CODENO,@CUSTOMNO,@SPELLNO,@STORKENO,@ENCOURAGEMENTCHARGE,@ENCOURAGEMENTPOR,@ACCOUNTTYPE,@STOPFLAG,@CREATEOPERATORID,@CREATEDATE,@EXPCODE,@COMMENTARY) ";
                ParamField[] headParameters = new ParamField[]{
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@HEADID","HEADID"),
                    new ParamField("@HEADNAME","HEADNAME"),
                    new ParamField("@CODENO","CODENO"),
                    new ParamField("@CUSTOMNO","CUSTOMNO"),
                    new ParamField("@SPELLNO","SPELLNO"),
                    new ParamField("@STORKENO","STORKENO"),
                    new ParamField("@ENCOURAGEMENTCHARGE","ENCOURAGEMENTCHARGE"),
                    new ParamField("@ENCOURAGEMENTPOR","ENCOURAGEMENTPOR"),
                    new ParamField("@ACCOUNTTYPE","ACCOUNTTYPE"),
                    new ParamField("@STOPFLAG","STOPFLAG"),
                     new ParamField("@CREATEOPERATORID","CREATEOPERATORID"),
                     new ParamField("@CREATEDATE","CREATEDATE"),
                     new ParamField("@EXPCODE","EXPCODE"),
                     new ParamField("@COMMENTARY","COMMENTARY")
                };
                // The update and the insert share one parameter array. The update uses the same
                // fifteen fields, two of which only feed its WHERE clause.
                headUpdateSql.ParamFields = headParameters;
                headInsertSql.ParamFields = headParameters;

                SqlStruct headDeleteSql = new SqlStruct();
                headDeleteSql.SqlString = "DELETE FROM PER_FORMS_HEAD WHERE FORMSID=@FORMSID AND HEADID=@HEADID ";
                // The delete needs only the two key columns.
                headDeleteSql.ParamFields = new ParamField[] { 
                    new ParamField("@FORMSID","FORMSID"),
                    new ParamField("@HEADID","HEADID")
                };
                // Each row's RowState picks at most one of the three statements. Rows in other
                // states, such as Unchanged, are passed over.
                foreach (DataRow dr in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    //遍历PER_FORMS_HEAD表，获得修改过与增加或删除记录处理
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (0 == this.data.ExecuteNonQuery(dr, headUpdateSql))
                        {
                            throw new LogonException("考核项目更新失败！");
                        }
                    }
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (0 == this.data.ExecuteNonQuery(dr, headInsertSql))
                        {
                            throw new LogonException("考核项目新增失败！");
                        }

                    }
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A delete that matches no row, for example one already removed elsewhere,
                        // counts as failure and stops the loop.
                        if (0 == this.data.ExecuteNonQuery(dr, headDeleteSql))
                        {
                            throw new LogonException("考核项目删除失败！");
                        }
                    }


                }


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only PER_FORMS_TITLE is touched, and any PER_FORMS_HEAD table in the DataSet is ignored.
        /// Every title row is deleted regardless of its RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct titleSql = new SqlStruct();
                titleSql.SqlString = "DELETE FROM PER_FORMS_TITLE WHERE  FORMSID=@FORMSID ";
                titleSql.ParamFields = new ParamField[] { 
                    new ParamField("@FORMSID","FORMSID")
                };
                foreach (DataRow dr in entityData.Tables["PER_FORMS_TITLE"].Rows)
                {
                    // The affected-row count is not checked, so a FORMSID with no matching row
                    // passes silently, unlike in DeleteFormsTitleInfo.
                    this.data.ExecuteNonQuery(dr, titleSql);

                }


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string queryString = "";
                QueryParameterCollection parameters;

                FormsTitleData titledata = new FormsTitleData();
                queryString = "SELECT * FROM PER_FORMS_TITLE WHERE FORMSID=@FORMSID ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@FORMSID", strKeyValue);
                this.data.ExecuteDataset(queryString, parameters, titledata, "PER_FORMS_TITLE");
                // The four UNION ALL branches attach display text for the two flags: STOPFLAG 0
                // gives '使用' and 1 gives '停用', while ACCOUNTTYPE 0 gives '手工' and 1 gives '自动'.
                // For example, a head with STOPFLAG=1 and ACCOUNTTYPE=0 comes only from the second
                // branch, as '停用' and '手工'. A row whose flag is not 0 or 1 matches no branch and
                // is left out. The left join keeps heads without a matching expression, with
                // EXPNAME null.
                queryString = "SELECT * FROM (SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'使用' STOPFLAG_CH,'手工' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=0 AND ACCOUNTTYPE=0 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'停用' STOPFLAG_CH,'手工' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=1 AND ACCOUNTTYPE=0 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'使用' STOPFLAG_CH,'自动' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=0 AND ACCOUNTTYPE=1 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'停用' STOPFLAG_CH,'自动' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=1 AND ACCOUNTTYPE=1)T WHERE FORMSID=@FORMSID ORDER BY FORMSID,HEADID ";
                this.data.ExecuteDataset(queryString, parameters, titledata, "PER_FORMS_HEAD");
                return titledata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads every scheme and every head into one FormsTitleData, both ordered by FORMSID, so
        /// heads group under their scheme.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                FormsTitleData titledata = new FormsTitleData();
                string queryString = "SELECT * FROM PER_FORMS_TITLE ORDER BY FORMSID ";

                this.data.ExecuteDataset(queryString, titledata, "PER_FORMS_TITLE");
                // This is the same four-branch flag mapping as in FindByPrimaryKey, without the
                // FORMSID filter.
                queryString = "SELECT * FROM (SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'使用' STOPFLAG_CH,'手工' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=0 AND ACCOUNTTYPE=0 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'停用' STOPFLAG_CH,'手工' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=1 AND ACCOUNTTYPE=0 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'使用' STOPFLAG_CH,'自动' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=0 AND ACCOUNTTYPE=1 UNION ALL SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,'停用' STOPFLAG_CH,'自动' ACCOUNTTYPE_CH FROM PER_FORMS_HEAD left outer join PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE = PER_EXPRESSIONS.EXPID WHERE STOPFLAG=1 AND ACCOUNTTYPE=1)T ORDER BY FORMSID,HEADID ";
                this.data.ExecuteDataset(queryString, titledata, "PER_FORMS_HEAD");
                return titledata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// Returns title rows only, unordered and without the typed FormsTitleData wrapper.
        /// </summary>
        public DataSet FindTitleAll()//查找Title表
        {
            string sqlstring = "SELECT * FROM PER_FORMS_TITLE";
            try
            {
                return this.data.ExecuteDataset(sqlstring);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// Deletes by key directly instead of from DataSet rows. Zero affected rows raises an
        /// error, which is then wrapped once more by the catch.
        /// </summary>
        public void DeleteFormsTitleInfo(string formsId)//根据传入的FormsID（方案类别ID）删除考核方案
        {
            try
            {
                int intRecord = 0;
                string strSql = "";
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                strSql = "DELETE FROM PER_FORMS_TITLE WHERE FORMSID=@FORMSID";
                parameterCollection.Add("@FORMSID", formsId);
                intRecord = this.data.ExecuteNonQuery(strSql, parameterCollection);
                if (intRecord == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// COUNT(FORMSCLASS) skips nulls. For example, two rows with this name, one with a null
        /// FORMSCLASS, give 1.
        /// </summary>
        public int FindFormsType(string forms)//根据方案名称查找方案类别的条目数
        {
            try
            {
                int intCode;
                string strSql = "SELECT COUNT(FORMSCLASS) FROM PER_FORMS_TITLE WHERE FORMSNAME=@FORMSNAME";
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Add("@FORMSNAME", forms);
                // Convert.ToInt32 turns the provider's scalar value into an int.
                intCode = Convert.ToInt32(this.data.ExecuteScalar(strSql, parameterCollection));
                return intCode;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// DISTINCT can still yield several classes when one name has more than one. The scalar
        /// call returns a single value, and with no ORDER BY, which one is not fixed.
        /// </summary>
        public string FindFormsType2(string forms)//根据方案名称查找方案类别
        {
            try
            {
                string strCode = "";
                string strSql = "SELECT DISTINCT FORMSCLASS FROM PER_FORMS_TITLE WHERE FORMSNAME=@FORMSNAME";
                QueryParameterCollection parameterCollection = new QueryParameterCollection();
                parameterCollection.Add("@FORMSNAME", forms);
                strCode = this.data.ExecuteScalar(strSql, parameterCollection).ToString();
                return strCode;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// The query is built outside the try, and only the database call sits inside it.
        /// </summary>
        public DataSet FindTitle(string FormsClass)
        {
            string sqlstring = "SELECT * FROM PER_FORMS_TITLE WHERE FORMSCLASS=@FORMSCLASS";
            QueryParameterCollection CodeParam = new QueryParameterCollection(1);
            CodeParam.Add("@FORMSCLASS", FormsClass);
            DataSet titleData;
            try
            {
                titleData = this.data.ExecuteDataset(sqlstring, CodeParam);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return titleData;
        }


        /// <summary>
        /// CHECKSTATE is always written as 0, which is the state FindFormsInfo looks for. The
        /// affected-row count is ignored.
        /// </summary>
        public void InsertCheckData(string BGMONTH, DateTime STARTTIME, DateTime ENDTIME, int FORMSID)
        {
            string strSql = "INSERT INTO PER_CHECK_DATE(BGMONTH,STARTTIME,ENDTIME,FORMSID,CHECKSTATE) VALUES(@BGMONTH,@STARTTIME,@ENDTIME,@FORMSID,0)";
            QueryParameterCollection parameter = new QueryParameterCollection(4);
            parameter.Add("@BGMONTH", BGMONTH);
            parameter.Add("@STARTTIME", STARTTIME);
            parameter.Add("@ENDTIME", ENDTIME);
            parameter.Add("@FORMSID", FORMSID);
            try
            {
                this.data.ExecuteNonQuery(strSql, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public string FindFormsInfo(int formsID)
        {
            // This local shadows the field, which is why the database call is written as
            // this.data.
            DataSet data;
            string resultStr = string.Empty;
            string strSql = "SELECT * FROM PER_CHECK_DATE WHERE FORMSID=@FORMSID AND CHECKSTATE=0";
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@FORMSID", formsID);
            try
            {
                data = this.data.ExecuteDataset(strSql, parameter);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // The string "1" means no check period with CHECKSTATE 0 exists for this FORMSID.
            if (data.Tables[0].Rows.Count == 0)
            {
                resultStr = "1";
            }
            else
            {
                // Only the first open row is used, and the query has no ORDER BY, so with several
                // open periods the one returned is not fixed. The result is the three values
                // joined by "|", and the two DateTime values are formatted by ToString in the
                // current culture.
                resultStr = data.Tables[0].Rows[0]["BGMONTH"].ToString() + "|" + data.Tables[0].Rows[0]["STARTTIME"].ToString() + "|" + data.Tables[0].Rows[0]["ENDTIME"].ToString();
            }
            return resultStr;
        }
    }
}
