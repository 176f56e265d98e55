/*
 * Moves rows of T_LEECHDOM_DOSAGE between DataSets and the database through an injected
 * IDataAccess, and answers lookups that join dosage rows to the purpose and codex tables. Writes
 * take a DataSet whose T_LEECHDOM_DOSAGE table carries ADO.NET row states. Each affected row
 * becomes one parameterized statement, and a statement that affects zero rows stops the loop with
 * an exception. Reads fill either a LeechdomDosAgeData instance or a plain DataSet under a fixed
 * table name. Several name-based lookups drop the first six characters of their argument before
 * matching LEECHDOMDOSAGE, and every method rewraps any failure in a LogonException with the same
 * message.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Implements IEntityDAO for the dosage table; the insert, update, delete and primary-key
    /// methods all identify rows by DOSAGENO.
    /// </summary>
    public class LeechdomDosAgeDAO:IEntityDAO
    {
        /// <summary>
        /// Every query and write goes through this accessor; only the second constructor sets it,
        /// so the parameterless one leaves it null.
        /// </summary>
        private IDataAccess data = null;
        public LeechdomDosAgeDAO()
        {
        }
        public LeechdomDosAgeDAO(IDataAccess data)
        {
            this.data = data;
        }
        
           

        #region 新增方剂剂型表
        /// <summary>
        /// Inserts rows of T_LEECHDOM_DOSAGE that are in Added state; Unchanged, Modified and
        /// Deleted rows are skipped. Each ParamField pairs a placeholder with the column named
        /// beside it, and the row passed to ExecuteNonQuery supplies the values. The loop stops at
        /// the first failing row, after earlier rows have already been sent.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct
                {

                    SqlString =
                        "INSERT INTO T_LEECHDOM_DOSAGE (DOSAGENO,LEECHDOMDOSAGE,SPELLNO,ENHANCERATIO,CODENO,CUSTOMNO,STROKENO,LEECHDOMCLASS,LEECHDOMPURPOSE,ISSPLIT) values (:DOSAGENO,:LEECHDOMDOSAGE,:SPELLNO,:ENHANCERATIO,:CODENO,:CUSTOMNO,:STROKENO,:LEECHDOMCLASS,:LEECHDOMPURPOSE,:ISSPLIT)",
                    
                    ParamFields = new []
                    {
                        new ParamField(":DOSAGENO","DOSAGENO"),
                        new ParamField(":LEECHDOMDOSAGE","LEECHDOMDOSAGE"),
                        new ParamField(":SPELLNO","SPELLNO"),
                        new ParamField(":ENHANCERATIO","ENHANCERATIO"),
                        new ParamField(":CODENO","CODENO"),
                        new ParamField(":CUSTOMNO","CUSTOMNO"),
                        new ParamField(":STROKENO","STROKENO"),
                        new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
                        new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
                        new ParamField(":ISSPLIT","ISSPLIT"),
                        
                    }
                };
                int delcount=0;
                // The table is looked up by name; if the DataSet has no T_LEECHDOM_DOSAGE table
                // the indexer yields null, the loop throws, and the catch rewraps it.
                foreach(DataRow row in entityData.Tables["T_LEECHDOM_DOSAGE"].Rows)
                {
                     // The state check is what keeps already-saved or edited rows from being
                     // inserted a second time.
                     if(row.RowState==DataRowState.Added)
                     {
                        delcount = data.ExecuteNonQuery(row, sqlstruct);
                        // Zero means the statement ran but wrote nothing; raising an exception
                        // keeps a silent no-op from passing as success.
                        if (delcount == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                     }
                
                }
            }
            catch (Exception ex)
            {
                // This also catches the LogonException raised inside the try, so callers get one
                // LogonException with the original message and the first exception as its inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询方剂剂型
        /// <summary>
        /// Returns every dosage as two aliased columns in an untyped DataSet: DOSAGE from
        /// LEECHDOMDOSAGE and DOSAGEID from DOSAGENO.
        /// </summary>
        public DataSet FindDosAgeAll()
        {
            try
            {
                string sqlStr ="";
                DataSet getTable = new DataSet();
                sqlStr = "SELECT LEECHDOMDOSAGE as DOSAGE,DOSAGENO as DOSAGEID from T_LEECHDOM_DOSAGE";
                // The result table is named T_LEECHDOMDOSAGE, not T_LEECHDOM_DOSAGE, so callers
                // must read it under that name.
                data.ExecuteDataset(sqlStr, getTable, "T_LEECHDOMDOSAGE");
                return getTable;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 批量更新方剂剂型
        /// <summary>
        /// Applies the pending changes of T_LEECHDOM_DOSAGE row by row, choosing INSERT, DELETE or
        /// UPDATE from each row's RowState; rows in any other state fall to the default branch. A
        /// single SqlStruct is refilled before each statement, so SqlString and ParamFields always
        /// match the current case. AcceptChanges is not called here, so the caller's DataSet keeps
        /// its row states after success.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                
                int delcount=0;
                SqlStruct sqlstruct = new SqlStruct();
                // GetChanges returns null when nothing is pending, so the method returns without
                // touching the database.
                if (entityData.GetChanges() == null) return;
                // A second GetChanges call builds a new copy of the pending rows, and the rows
                // handled below belong to that copy, not to the caller's DataSet.
                foreach (DataRow row in entityData.GetChanges().Tables["T_LEECHDOM_DOSAGE"].Rows)
                {
                    switch(row.RowState)
                    {
                        case DataRowState.Added:
                            sqlstruct.SqlString ="INSERT INTO T_LEECHDOM_DOSAGE (DOSAGENO,LEECHDOMDOSAGE,SPELLNO,ENHANCERATIO,CODENO,CUSTOMNO,STROKENO,LEECHDOMCLASS,LEECHDOMPURPOSE,ISSPLIT) values (:DOSAGENO,:LEECHDOMDOSAGE,:SPELLNO,:ENHANCERATIO,:CODENO,:CUSTOMNO,:STROKENO,:LEECHDOMCLASS,:LEECHDOMPURPOSE,:ISSPLIT)";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":DOSAGENO","DOSAGENO"),
                                new ParamField(":LEECHDOMDOSAGE","LEECHDOMDOSAGE"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":ENHANCERATIO","ENHANCERATIO"),
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
                                new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
                                new ParamField(":ISSPLIT","ISSPLIT"),
                             };
                             // Parameters are bound from this copied row, which holds the same
                             // current values as the caller's Added row.
                             delcount = data.ExecuteNonQuery(row, sqlstruct);
                             if (delcount == 0)
                             {
                                throw new LogonException("记录没有新增成功！");
                             }
                            break;
                        case DataRowState.Deleted:
                            sqlstruct.SqlString ="DELETE FROM T_LEECHDOM_DOSAGE WHERE DOSAGENO=:DOSAGENO";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":DOSAGENO","DOSAGENO"),
                             };                        
                             // The current values of a Deleted row cannot be read, so
                             // RejectChanges restores its original values and lets DOSAGENO bind
                             // to the key the database still holds. This acts on the GetChanges
                             // copy, so the caller's row stays marked Deleted.
                             row.RejectChanges();
                             delcount = data.ExecuteNonQuery(row, sqlstruct);
                             if (delcount == 0)
                             {
                                throw new LogonException("记录没有删除成功！");
                             }
                            break;
                        case DataRowState.Modified:
                            // DOSAGENO appears only in the WHERE clause, so this statement changes
                            // every other column but never a row's key.
                            sqlstruct.SqlString ="UPDATE T_LEECHDOM_DOSAGE SET LEECHDOMDOSAGE=:LEECHDOMDOSAGE,SPELLNO=:SPELLNO,ENHANCERATIO=:ENHANCERATIO,CODENO=:CODENO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,LEECHDOMCLASS=:LEECHDOMCLASS,LEECHDOMPURPOSE=:LEECHDOMPURPOSE,ISSPLIT=:ISSPLIT WHERE DOSAGENO=:DOSAGENO";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":LEECHDOMDOSAGE","LEECHDOMDOSAGE"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":ENHANCERATIO","ENHANCERATIO"),
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
                                new ParamField(":LEECHDOMPURPOSE","LEECHDOMPURPOSE"),
                                new ParamField(":ISSPLIT","ISSPLIT"),
                                new ParamField(":DOSAGENO","DOSAGENO"),
                             };
                              delcount = data.ExecuteNonQuery(row, sqlstruct);
                              if (delcount == 0)
                              {
                                throw new LogonException("记录没有更新成功！");
                              }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 删除方剂剂型
        /// <summary>
        /// Deletes every row of the table by DOSAGENO, whatever its RowState. Each row's current
        /// DOSAGENO must be readable, so rows already marked Deleted do not meet this method's
        /// precondition.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                
                SqlStruct sqlstruct = new SqlStruct
                {
                    SqlString = "DELETE FROM T_LEECHDOM_DOSAGE WHERE DOSAGENO=:DOSAGENO",
                    
                    ParamFields = new []
                    {
                        new ParamField(":DOSAGENO","DOSAGENO"),
                    }
                };
                int delcount=0;
                // The same statement is reused for each row; only the bound key changes.
                foreach(DataRow row in entityData.Tables["T_LEECHDOM_DOSAGE"].Rows)
                {
                     delcount = data.ExecuteNonQuery(row, sqlstruct);
                     if (delcount == 0)
                     {
                        throw new LogonException("记录没有删除成功！");
                     }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        
        #region 根据方剂剂型主键查询方剂剂型
        /// <summary>
        /// Loads the rows whose DOSAGENO equals the key into a new LeechdomDosAgeData under
        /// T_LEECHDOM_DOSAGE, possibly none.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection myParams ;
                LeechdomDosAgeData entityData = new LeechdomDosAgeData();

                    // The select list leaves out LEECHDOMCLASS and LEECHDOMPURPOSE, so those two
                    // columns are not loaded even though the insert writes them.
                    strSql ="SELECT T_LEECHDOM_DOSAGE.DOSAGENO,T_LEECHDOM_DOSAGE.LEECHDOMDOSAGE,T_LEECHDOM_DOSAGE.SPELLNO,T_LEECHDOM_DOSAGE.ENHANCERATIO,T_LEECHDOM_DOSAGE.CODENO,T_LEECHDOM_DOSAGE.CUSTOMNO,T_LEECHDOM_DOSAGE.STROKENO,T_LEECHDOM_DOSAGE.ISSPLIT from T_LEECHDOM_DOSAGE WHERE DOSAGENO=:DOSAGENO" ;
                    myParams  = new QueryParameterCollection(1);
                    myParams.Add(":DOSAGENO",strKeyValue);
                    data
                        .ExecuteDataset(strSql, myParams, entityData, "T_LEECHDOM_DOSAGE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Runs the same query as the object overload but binds only the first list element;
		/// further elements are ignored.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection myParams ;
                LeechdomDosAgeData entityData = new LeechdomDosAgeData();

                    strSql ="SELECT T_LEECHDOM_DOSAGE.DOSAGENO,T_LEECHDOM_DOSAGE.LEECHDOMDOSAGE,T_LEECHDOM_DOSAGE.SPELLNO,T_LEECHDOM_DOSAGE.ENHANCERATIO,T_LEECHDOM_DOSAGE.CODENO,T_LEECHDOM_DOSAGE.CUSTOMNO,T_LEECHDOM_DOSAGE.STROKENO,T_LEECHDOM_DOSAGE.ISSPLIT from T_LEECHDOM_DOSAGE WHERE DOSAGENO=:DOSAGENO" ;
                    myParams  = new QueryParameterCollection(1);
                    // An empty list throws here, and the exception is rewrapped as a
                    // LogonException.
                    myParams.Add(":DOSAGENO",KeyValue[0]);
                    data
                        .ExecuteDataset(strSql, myParams, entityData, "T_LEECHDOM_DOSAGE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region 查询方剂剂型
        public DataSet FindAll()
        {
            try
            {
                string sqlStr = "SELECT * FROM T_LEECHDOM_DOSAGE";
                LeechdomDosAgeData setdata = new LeechdomDosAgeData();
                data.ExecuteDataset(sqlStr, setdata,"T_LEECHDOM_DOSAGE");
                return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns DOSAGENO as text for the dosage whose name equals dosName minus its first six
        /// characters; for example, a ten-character argument is matched on its last four
        /// characters.
        /// </summary>
        public string FindDosNoByDosName(string dosName)
        {
            try
            {
                // Substring(6) throws when dosName is null or shorter than six characters; a
                // six-character argument becomes the empty string.
                string lecName = dosName.Substring(6);
                string sqlStr = "SELECT DOSAGENO FROM T_LEECHDOM_DOSAGE WHERE LEECHDOMDOSAGE = :LEECHDOMDOSAGE";
                var param=new QueryParameterCollection(1);
                param.Add(":LEECHDOMDOSAGE",lecName);
                // Unlike GetPurByDos, there is no branch for an empty result; the scalar is
                // converted to text directly.
                return data.ExecuteScalar(sqlStr, param).ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #region 根据剂型中文名称获取剂型
        /// <summary>
        /// 根据剂型名称取得对应的剂型
        /// </summary>
        public DataSet FindByName(string name)
        {
            try
            {
                // Applies the same six-character strip as FindDosNoByDosName and loads whole
                // matching rows into LeechdomDosAgeData under T_LEECHDOM_DOSAGE.
                string lecname = name.Substring(6);
                string sqlStr = "SELECT * FROM T_LEECHDOM_DOSAGE WHERE LEECHDOMDOSAGE =:LEECHDOMDOSAGE";
                LeechdomDosAgeData setdata = new LeechdomDosAgeData();
                var param=new QueryParameterCollection(1);
                param.Add(":LEECHDOMDOSAGE",lecname);
                data.ExecuteDataset(sqlStr, param, setdata,"T_LEECHDOM_DOSAGE");
                return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region 根据剂型取得药典功能主治的值
        /// <summary>
        /// Joins the dosage to its purposes through T_PURPOSE_DOSAGE and returns the first purpose
        /// text, trimmed, or null when no purpose is linked. The query has no ORDER BY, so with
        /// several links the database decides which purpose comes first.
        /// </summary>
        public string GetPurByDos(string DosName)
        {
            try
            {
                string lecdosname = DosName.Substring(6);
                DataSet setdata = new DataSet();
                string sqlStr = "SELECT A.LEECHDOMPURPOSE FROM T_LEECHDOM_PURPOSE A, T_LEECHDOM_DOSAGE B, T_PURPOSE_DOSAGE C  WHERE B.LEECHDOMDOSAGE = :LEECHDOMDOSAGE AND B.DOSAGENO = C.DOSAGENO AND C.LEECHDOMPURPOSENO = A.LEECHDOMPURPOSENO";
                var param = new QueryParameterCollection(1);
                param.Add(":LEECHDOMDOSAGE",lecdosname);
                setdata = data.ExecuteDataset(sqlStr, param);
                // Only the first table of the result is read; an empty result gives null rather
                // than an empty string.
                if (setdata.Tables[0].Rows.Count != 0)
                {
                    lecdosname = setdata.Tables[0].Rows[0]["LEECHDOMPURPOSE"].ToString().Trim();
                    return lecdosname;
                }
                else return null;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据剂型和功能主治取得药典功能主治
         /// <summary>
         /// Acts as a link check: returns the trimmed LEECHDOMPURPOSE when the stripped dosage name
         /// and the exact purpose text are linked through T_PURPOSE_DOSAGE, and null otherwise.
         /// Only the dosage argument loses its first six characters; the purpose is matched as
         /// given.
         /// </summary>
         public string GetPurPoseByDosAgeAndPurpose(string LeechdomDosAge, string LeechdomPurPose)
         {
             try
             {
                 string LeechdomDosAgeStr = LeechdomDosAge.Substring(6);
                 DataSet setdata = new DataSet();
                 string sqlStr = "SELECT A.LEECHDOMPURPOSE FROM T_LEECHDOM_PURPOSE A, T_LEECHDOM_DOSAGE B, T_PURPOSE_DOSAGE C  WHERE B.LEECHDOMDOSAGE = :LEECHDOMDOSAGE AND B.DOSAGENO = C.DOSAGENO AND C.LEECHDOMPURPOSENO = A.LEECHDOMPURPOSENO  AND A.LEECHDOMPURPOSE = :LEECHDOMPURPOSE";
                 var param = new QueryParameterCollection(2);
                 param.Add(":LEECHDOMDOSAGE", LeechdomDosAgeStr);
                 param.Add(":LEECHDOMPURPOSE", LeechdomPurPose);
                 // Since the purpose is fixed by the WHERE clause, any row found carries the
                 // stored form of that purpose, which is then trimmed.
                 setdata = data.ExecuteDataset(sqlStr, param);
                 if (setdata.Tables[0].Rows.Count != 0)
                 {
                     LeechdomDosAgeStr = setdata.Tables[0].Rows[0]["LEECHDOMPURPOSE"].ToString().Trim();
                     return LeechdomDosAgeStr;
                 }
                 return null;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
        #endregion

        #region 根据剂型编号取得药典功能主治的值
        /// <summary>
        /// DosNo is matched as given, without stripping, against T_PURPOSE_DOSAGE.PURPOSEDOSAGE
        /// rather than DOSAGENO, and the first linked purpose is returned trimmed.
        /// </summary>
        public string GetPurByDosNo(string DosNo)
        {
            // This empty initial value is never returned; a miss returns null.
            string lecdosname = "";
            DataSet setdata = new DataSet();

            try
            {
                string sqlStr = "SELECT A.LEECHDOMPURPOSE FROM T_LEECHDOM_PURPOSE A, T_LEECHDOM_DOSAGE B, T_PURPOSE_DOSAGE C  WHERE C.PURPOSEDOSAGE = :PURPOSEDOSAGE AND B.DOSAGENO = C.DOSAGENO AND C.LEECHDOMPURPOSENO = A.LEECHDOMPURPOSENO";
                var param=new QueryParameterCollection(1);
                param.Add(":PURPOSEDOSAGE",DosNo);
                setdata = data.ExecuteDataset(sqlStr, param);
                if (setdata.Tables[0].Rows.Count != 0)
                {
                    lecdosname = setdata.Tables[0].Rows[0]["LEECHDOMPURPOSE"].ToString().Trim();
                    return lecdosname;
                }
                else return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据剂型编号获取剂型
        /// <summary>
        /// 根据剂型编号取得对应的剂型
        /// </summary>
        public DataSet FindByNo(string No)
        {
            try
            {
                // Selects all columns of both joined tables for the link row whose PURPOSEDOSAGE
                // equals No, so the T_LEECHDOM_DOSAGE table filled in LeechdomDosAgeData also
                // receives the T_PURPOSE_DOSAGE columns, and DOSAGENO appears on both sides of the
                // join.
                string sqlStr = "SELECT * FROM T_PURPOSE_DOSAGE a,T_LEECHDOM_DOSAGE b WHERE b.DOSAGENO=a.DOSAGENO AND a.PURPOSEDOSAGE = :PURPOSEDOSAGE";
                var param=new QueryParameterCollection(1);
                param.Add(":PURPOSEDOSAGE",No);
                LeechdomDosAgeData setdata = new LeechdomDosAgeData();
                data.ExecuteDataset(sqlStr, param, setdata,"T_LEECHDOM_DOSAGE");
                return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询药典方剂剂型表
        /// <summary>
        /// Returns each distinct dosage name once, as a single column in an untyped DataSet; rows
        /// that differ only in other columns collapse into one.
        /// </summary>
        public DataSet FindAllDosAge(){
            try
            {                    
                string sqlStr = "SELECT distinct leechdomdosage FROM T_LEECHDOM_DOSAGE";
                DataSet setdata = new DataSet();
                data.ExecuteDataset(sqlStr, setdata,"T_LEECHDOM_DOSAGE");
                return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region 查询以此为主体药典方剂剂型表
        /// <summary>
        /// Finds the dosage rows for the codex that owns a given detail row. The argument is bound
        /// to T_CODEX_DETAIL.LEECHDOMDETAILNO, the detail is joined to its T_CODEX by LEECHDOMNO,
        /// and dosages are matched on the codex's DOSAGETYPE by name text, not by DOSAGENO.
        /// </summary>
        public DataSet FindSplitByName(string _Leechdomno){
            try
            {     
                DataSet dataset = new DataSet();
                var _params=new QueryParameterCollection(1);
                string sql = "SELECT T_LEECHDOM_DOSAGE.* FROM T_LEECHDOM_DOSAGE,T_CODEX_DETAIL,T_CODEX " + 
                             " WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO" +
                             " AND T_LEECHDOM_DOSAGE.LEECHDOMDOSAGE=T_CODEX.DOSAGETYPE " +
                             " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=:LEECHDOMDETAILNO";
                _params.Add(":LEECHDOMDETAILNO",_Leechdomno);
                data.ExecuteDataset(sql,_params, dataset,"T_LEECHDOM_DOSAGE");
                return dataset;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
