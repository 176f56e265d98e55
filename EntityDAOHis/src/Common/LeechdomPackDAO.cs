/*
 * Moves rows of T_LEECHDOM_PACK between DataSets and the database through an injected IDataAccess,
 * identifying rows by LEECHDOMPACKID. Writes read ADO.NET row states from the caller's
 * T_LEECHDOM_PACK table and send one parameterized statement per row, raising an exception when a
 * statement affects no rows. Reads fill a LeechdomPackData instance under the same table name: in
 * full, by key, by a fixed STROKENO filter, or by a case-folded prefix search. Every failure,
 * including the zero-row checks, is rewrapped in a LogonException with the original message.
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
    public class LeechdomPackDAO:IEntityDAO
    {
        /// <summary>
        /// Every query and write goes through this accessor; only the second constructor sets it.
        /// </summary>
        private IDataAccess data = null;
        
        public LeechdomPackDAO()
        {
        }
        public LeechdomPackDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region 成丹规格药典
        /// <summary>
        /// Returns only rows whose STROKENO is the literal '04', sorted by LEECHDOMPACK; the filter
        /// is written into the SQL text, not passed in.
        /// </summary>
        public DataSet FindMaterialAll()
        {
            try
            {
                string sqlStr = "SELECT * FROM T_LEECHDOM_PACK WHERE STROKENO='04' ORDER BY LEECHDOMPACK ";
                LeechdomPackData setdata = new LeechdomPackData();
                data.ExecuteDataset(sqlStr, setdata,"T_LEECHDOM_PACK");
				return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 新增数据
        /// <summary>
        /// Inserts each Added row of T_LEECHDOM_PACK and skips rows in every other state; the first
        /// statement that reports zero affected rows stops the loop with an exception.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct
                {

                    SqlString =
                        "INSERT INTO T_LEECHDOM_PACK (LEECHDOMPACKID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMPACK) values (:LEECHDOMPACKID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMPACK)",
                    
                    ParamFields = new []
                    {
                        new ParamField(":LEECHDOMPACKID","LEECHDOMPACKID"),
                        new ParamField(":CODENO","CODENO"),
                        new ParamField(":SPELLNO","SPELLNO"),
                        new ParamField(":CUSTOMNO","CUSTOMNO"),
                        new ParamField(":STROKENO","STROKENO"),
                        new ParamField(":LEECHDOMPACK","LEECHDOMPACK"),
                        
                    }
                };
                int delcount=0;
                // If the DataSet has no T_LEECHDOM_PACK table, the indexer yields null and the
                // loop throws, and the catch rewraps it.
                foreach(DataRow row in entityData.Tables["T_LEECHDOM_PACK"].Rows)
                {
                     if(row.RowState==DataRowState.Added)
                     {
                        delcount = data.ExecuteNonQuery(row, sqlstruct);
                        if (delcount == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                     }
                
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        
        #region 根据条件查询成丹规格
        /// <summary>
        /// Prefix search over SPELLNO and LEECHDOMPACK. The condition is sent twice per column,
        /// once lowercased and once uppercased, each with % appended: "ab" yields "ab%" and "AB%",
        /// so "abc" and "ABC" match but "Abc" does not.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            try
            {
                string sqlStr = "SELECT * FROM T_LEECHDOM_PACK WHERE SPELLNO like :SPELLLOWER" +
                                " or SPELLNO like :SPELLUPPER or " +
                                "LEECHDOMPACK like :PACKLOWER or LEECHDOMPACK like :PACKUPPER";
                var param = new QueryParameterCollection(4);
                // An empty condition becomes "%", which matches every row whose column is
                // non-null. A % or _ inside the condition acts as a LIKE wildcard, and a null
                // condition throws here before any query runs.
                param.Add(":SPELLLOWER", condition.ToLower() + "%");
                param.Add(":SPELLUPPER", condition.ToUpper() + "%");
                param.Add(":PACKLOWER", condition.ToLower() + "%");
                param.Add(":PACKUPPER", condition.ToUpper() + "%");
                LeechdomPackData setdata = new LeechdomPackData();
                // Matching rows from either column are returned in whatever order the database
                // gives, since there is no ORDER BY.
                data.ExecuteDataset(sqlStr, param, setdata, "T_LEECHDOM_PACK");
                return setdata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        
        #region 批量更新成丹规格
        /// <summary>
        /// Dispatches each pending change the same way as the dosage updateEntity, for pack rows
        /// keyed by LEECHDOMPACKID. It returns at once when GetChanges finds nothing pending and
        /// does not accept the caller's changes afterward.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                
                int delcount=0;
                SqlStruct sqlstruct = new SqlStruct();
                if (entityData.GetChanges() == null) return;
                // Iterates a new copy of the pending rows, not the caller's own rows.
                foreach (DataRow row in entityData.GetChanges().Tables["T_LEECHDOM_PACK"].Rows)
                {
                    switch(row.RowState)
                    {
                        case DataRowState.Added:
                            sqlstruct.SqlString ="INSERT INTO T_LEECHDOM_PACK (LEECHDOMPACKID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEECHDOMPACK) values (:LEECHDOMPACKID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEECHDOMPACK)";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":LEECHDOMPACKID","LEECHDOMPACKID"),
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":LEECHDOMPACK","LEECHDOMPACK"),
                             };
                             // Parameters are taken from the copied Added row; a zero count ends
                             // the whole batch.
                             delcount = data.ExecuteNonQuery(row, sqlstruct);
                             if (delcount == 0)
                             {
                                throw new LogonException("记录没有新增成功！");
                             }
                            break;
                        case DataRowState.Deleted:
                            sqlstruct.SqlString ="DELETE FROM T_LEECHDOM_PACK WHERE LEECHDOMPACKID=:LEECHDOMPACKID";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":LEECHDOMPACKID","LEECHDOMPACKID"),
                             };                        
                             // Restores original values on the GetChanges copy so the Deleted
                             // row's LEECHDOMPACKID can be read and bound; the caller's row stays
                             // marked Deleted.
                             row.RejectChanges();
                             delcount = data.ExecuteNonQuery(row, sqlstruct);
                             if (delcount == 0)
                             {
                                throw new LogonException("记录没有删除成功！");
                             }
                            break;
                        case DataRowState.Modified:
                            // LEECHDOMPACKID appears only in the WHERE clause, so an update never
                            // changes a pack's key.
                            sqlstruct.SqlString ="UPDATE T_LEECHDOM_PACK SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,LEECHDOMPACK=:LEECHDOMPACK WHERE LEECHDOMPACKID=:LEECHDOMPACKID";
                            sqlstruct.ParamFields =new []
                            {
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":LEECHDOMPACK","LEECHDOMPACK"),
                                new ParamField(":LEECHDOMPACKID","LEECHDOMPACKID"),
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

        #region 删除成丹规格
        /// <summary>
        /// Deletes every row in the table by LEECHDOMPACKID, whatever its RowState. Each row's
        /// current key must be readable, so rows already marked Deleted do not meet this method's
        /// precondition.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                
                SqlStruct sqlstruct = new SqlStruct
                {
                    SqlString = "DELETE FROM T_LEECHDOM_PACK WHERE LEECHDOMPACKID=:LEECHDOMPACKID",
                    
                    ParamFields = new []
                    {
                        new ParamField(":LEECHDOMPACKID","LEECHDOMPACKID"),
                    }
                };
                int delcount=0;
                foreach(DataRow row in entityData.Tables["T_LEECHDOM_PACK"].Rows)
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
        
        #region 根据成丹规格主键查询成丹规格
        /// <summary>
        /// Loads the rows with the given LEECHDOMPACKID into a new LeechdomPackData; the same six
        /// columns that the insert writes are selected.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection myParams ;
                LeechdomPackData entityData = new LeechdomPackData();

                    strSql ="SELECT T_LEECHDOM_PACK.LEECHDOMPACKID,T_LEECHDOM_PACK.CODENO,T_LEECHDOM_PACK.SPELLNO,T_LEECHDOM_PACK.CUSTOMNO,T_LEECHDOM_PACK.STROKENO,T_LEECHDOM_PACK.LEECHDOMPACK from T_LEECHDOM_PACK WHERE LEECHDOMPACKID=:LEECHDOMPACKID" ;
                    myParams  = new QueryParameterCollection(1);
                    myParams.Add(":LEECHDOMPACKID",strKeyValue);
                    data
                        .ExecuteDataset(strSql, myParams, entityData, "T_LEECHDOM_PACK");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Binds only KeyValue[0]; extra elements are ignored, and an empty list throws and is
		/// rewrapped.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection myParams ;
                LeechdomPackData entityData = new LeechdomPackData();

                    strSql ="SELECT T_LEECHDOM_PACK.LEECHDOMPACKID,T_LEECHDOM_PACK.CODENO,T_LEECHDOM_PACK.SPELLNO,T_LEECHDOM_PACK.CUSTOMNO,T_LEECHDOM_PACK.STROKENO,T_LEECHDOM_PACK.LEECHDOMPACK from T_LEECHDOM_PACK WHERE LEECHDOMPACKID=:LEECHDOMPACKID" ;
                    myParams  = new QueryParameterCollection(1);
                    myParams.Add(":LEECHDOMPACKID",KeyValue[0]);
                    data
                        .ExecuteDataset(strSql, myParams, entityData, "T_LEECHDOM_PACK");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region 查询成丹规格
        /// <summary>
        /// Returns all pack rows ordered by SPELLNO, unlike FindMaterialAll, which filters on
        /// STROKENO and orders by LEECHDOMPACK.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string sqlStr = "SELECT * FROM T_LEECHDOM_PACK ORDER BY SPELLNO";
                LeechdomPackData setdata = new LeechdomPackData();
                data.ExecuteDataset(sqlStr, setdata,"T_LEECHDOM_PACK");
                return setdata;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
