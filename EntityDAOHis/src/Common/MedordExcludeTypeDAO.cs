/*
 * Reads and writes the S_MEDORD_EXCLUDETYPE table for a typed MedordExcludeTypeData DataSet
 * through an IDataAccess supplied at construction. Insert, update and delete each build a
 * parameterized statement whose placeholders name the DataRow columns to read, then run it once
 * per row. The finders fill a fresh DataSet either by key or in full. The count returned by
 * ExecuteNonQuery is not checked, so a statement that affects no row raises no error, while any
 * exception is rethrown as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 医嘱排除类别字典数据库操作类
    /// MedordExcludeTypeDAO 的摘要说明。
    /// </summary>
    public class MedordExcludeTypeDAO: IEntityDAO
    {
    #region "属性设置"
        /// <summary>
        /// Set only by the second constructor; every method dereferences it, so an instance made
        /// with the parameterless constructor fails on every call with a LogonException.
        /// </summary>
        private IDataAccess data;
        public MedordExcludeTypeDAO()
        {
        }
        public MedordExcludeTypeDAO(IDataAccess data)
        {
			this.data = data;
        }
    #endregion
    #region "成员方法(Entity模式生成)"
    /// <summary>
    /// 实体数据插入操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                s.SqlString="INSERT INTO S_MEDORD_EXCLUDETYPE (EXCLUDETYPEID,EXCLUDETYPE,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (@EXCLUDETYPEID,@EXCLUDETYPE,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";
                s.ParamFields=new ParamField[]{new ParamField("@EXCLUDETYPEID","EXCLUDETYPEID")
                                                     ,new ParamField("@EXCLUDETYPE","EXCLUDETYPE")
                                                     ,new ParamField("@CODENO","CODENO")
                                                     ,new ParamField("@SPELLNO","SPELLNO")
                                                     ,new ParamField("@CUSTOMNO","CUSTOMNO")
                                                     ,new ParamField("@STROKENO","STROKENO")
                                                };
                // There is no RowState filter: every row in the table is sent as an INSERT,
                // including rows that were loaded from the database, so callers must pass only new
                // rows.
                foreach( DataRow dr in entityData.Tables["S_MEDORD_EXCLUDETYPE"].Rows)
                {
                    // The affected-row count is discarded, so a row the database did not store
                    // raises no error here.
                    data.ExecuteNonQuery(dr, s);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 实体数据更新操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Working on the GetChanges copy means only added, modified and deleted rows are
                // visited, and the RejectChanges call below alters the copy, leaving the row
                // states in entityData as the caller left them.
                DataSet changes = entityData.GetChanges();
                if(changes==null)return;
                SqlStruct s = new SqlStruct();
                foreach( DataRow dr in changes.Tables["S_MEDORD_EXCLUDETYPE"].Rows)
                {
                    // Each case overwrites the shared SqlStruct, so a row never runs a statement
                    // left over from an earlier row in another state; any other state is skipped.
                    switch(dr.RowState)
                    {
                        case DataRowState.Added :
                                s.SqlString="INSERT INTO S_MEDORD_EXCLUDETYPE (EXCLUDETYPEID,EXCLUDETYPE,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (@EXCLUDETYPEID,@EXCLUDETYPE,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";
                                s.ParamFields=new ParamField[]{new ParamField("@EXCLUDETYPEID","EXCLUDETYPEID")
                                                     ,new ParamField("@EXCLUDETYPE","EXCLUDETYPE")
                                                     ,new ParamField("@CODENO","CODENO")
                                                     ,new ParamField("@SPELLNO","SPELLNO")
                                                     ,new ParamField("@CUSTOMNO","CUSTOMNO")
                                                     ,new ParamField("@STROKENO","STROKENO")
                                                };
                                data.ExecuteNonQuery(dr, s);
                                break;
                        case DataRowState.Deleted :
                                s.SqlString="DELETE from S_MEDORD_EXCLUDETYPE WHERE EXCLUDETYPEID=@EXCLUDETYPEID";
                                s.ParamFields=new ParamField[]{new ParamField("@EXCLUDETYPEID","EXCLUDETYPEID")
                                                };
                                // Restores the deleted row in the copy so its EXCLUDETYPEID can be
                                // read for the WHERE clause, since a Deleted row's current values
                                // are not accessible.
                                dr.RejectChanges();
                                data.ExecuteNonQuery(dr, s);
                                break;
                        case DataRowState.Modified :
                                s.SqlString="UPDATE S_MEDORD_EXCLUDETYPE SET EXCLUDETYPE=@EXCLUDETYPE,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO WHERE EXCLUDETYPEID=@EXCLUDETYPEID";
                                // The key is placed last to follow the placeholder order of the
                                // UPDATE text.
                                s.ParamFields=new ParamField[]{new ParamField("@EXCLUDETYPE","EXCLUDETYPE")
                                                     ,new ParamField("@CODENO","CODENO")
                                                     ,new ParamField("@SPELLNO","SPELLNO")
                                                     ,new ParamField("@CUSTOMNO","CUSTOMNO")
                                                     ,new ParamField("@STROKENO","STROKENO")
                                                     ,new ParamField("@EXCLUDETYPEID","EXCLUDETYPEID")
                                                };
                                data.ExecuteNonQuery(dr, s);
                                break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 实体数据删除操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                s.SqlString="DELETE from S_MEDORD_EXCLUDETYPE WHERE EXCLUDETYPEID=@EXCLUDETYPEID";
                s.ParamFields=new ParamField[]{new ParamField("@EXCLUDETYPEID","EXCLUDETYPEID")
                                                };
                // Every row is deleted by key regardless of RowState; a key with no match deletes
                // nothing and goes unreported.
                foreach( DataRow dr in entityData.Tables["S_MEDORD_EXCLUDETYPE"].Rows)
                {
                    data.ExecuteNonQuery(dr, s);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 获得主键的数据信息
    /// </summary>
    /// <param name="strKeyValue">主键</param>
    /// <returns>实体数据</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql;
                QueryParameterCollection param;
                // A fresh DataSet is created on each call, so results never pile up across
                // lookups.
                EntityData.His.Common.MedordExcludeTypeData theData = new EntityData.His.Common.MedordExcludeTypeData();
                strSql = "SELECT S_MEDORD_EXCLUDETYPE.EXCLUDETYPEID,S_MEDORD_EXCLUDETYPE.EXCLUDETYPE,S_MEDORD_EXCLUDETYPE.CODENO,S_MEDORD_EXCLUDETYPE.SPELLNO,S_MEDORD_EXCLUDETYPE.CUSTOMNO,S_MEDORD_EXCLUDETYPE.STROKENO from S_MEDORD_EXCLUDETYPE WHERE EXCLUDETYPEID=@EXCLUDETYPEID";
		param = new QueryParameterCollection(1);
				// strKeyValue is bound as-is as the only parameter, matching the capacity of one.
				param.Add("@EXCLUDETYPEID",strKeyValue);
                data.ExecuteDataset(strSql, param, theData, "S_MEDORD_EXCLUDETYPE");
                return theData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    
    /// <summary>
    /// 获得主键的数据信息
    /// </summary>
    /// <param name="KeyValue">主键</param>
    /// <returns>实体数据</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql;
                QueryParameterCollection param;
                EntityData.His.Common.MedordExcludeTypeData theData = new EntityData.His.Common.MedordExcludeTypeData();
                strSql = "SELECT S_MEDORD_EXCLUDETYPE.EXCLUDETYPEID,S_MEDORD_EXCLUDETYPE.EXCLUDETYPE,S_MEDORD_EXCLUDETYPE.CODENO,S_MEDORD_EXCLUDETYPE.SPELLNO,S_MEDORD_EXCLUDETYPE.CUSTOMNO,S_MEDORD_EXCLUDETYPE.STROKENO from S_MEDORD_EXCLUDETYPE WHERE EXCLUDETYPEID=@EXCLUDETYPEID";
					param = new QueryParameterCollection(1);
					// Only the first element is used as the key, and extra elements are ignored;
					// an empty list throws ArgumentOutOfRangeException, which leaves as a
					// LogonException. Example: a list holding 7 and 9 looks up EXCLUDETYPEID 7.
					param.Add("@EXCLUDETYPEID",KeyValue[0]);
                // Uses the same query and target table as the single-key overload, so both
                // overloads return the same shape.
                data.ExecuteDataset(strSql, param, theData, "S_MEDORD_EXCLUDETYPE");
                return theData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    /// <summary>
    /// 获得所有数据信息
    /// </summary>
    /// <returns>返回数据</returns>
        public DataSet FindAll()
        {
            try
            {
                // Fills every row and column of the table into a new MedordExcludeTypeData; the
                // trailing space in the text has no effect on the query.
                string strSql = @"SELECT * FROM S_MEDORD_EXCLUDETYPE ";
                EntityData.His.Common.MedordExcludeTypeData MedordExcludeType = new EntityData.His.Common.MedordExcludeTypeData();
                data.ExecuteDataset(strSql, MedordExcludeType, "S_MEDORD_EXCLUDETYPE");
                return MedordExcludeType;
            }
            catch (Exception e)
            {
                // Wraps failures like every other method here, so callers catch LogonException for
                // database errors and lookup errors alike.
                throw new LogonException(e.Message, e);
            }
        }
    #endregion
    }
}
