/*
 * Maps rows of the H_INHOS_PURPOSE table to and from a typed DataSet through the IDataAccess
 * object passed to the constructor. The write methods walk the DataSet's H_INHOS_PURPOSE table and
 * run one parameterized statement per row, with each parameter naming the column it reads. The
 * read methods fill a new InHosPurposeData with a SELECT. Every method wraps any failure,
 * including its own row-count checks, in a LogonException that carries the original message.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 入院目的。数据库操作类
    /// InHosPurposeDAO 的摘要说明。
    /// </summary>
    public class InHosPurposeDAO: IEntityDAO
    {
    #region "属性设置"
        /// <summary>
        /// Shared by every method, but only the second constructor sets it, so an instance built
        /// with the parameterless constructor fails on its first data call, and callers see that
        /// failure as a LogonException.
        /// </summary>
        private IDataAccess data;
        public InHosPurposeDAO()
        {
        }
        public InHosPurposeDAO(IDataAccess data)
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
                //插入
                    s.SqlString="INSERT INTO H_INHOS_PURPOSE (INHOSPURPOSEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INHOSPURPOSE) VALUES (:INHOSPURPOSEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INHOSPURPOSE)";
                       // Each ParamField pairs a placeholder in the SQL text with the DataRow
                       // column of the same name; the array is built once and reused for every
                       // row.
                       s.ParamFields=new ParamField[]{new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID")
                              ,new ParamField(":CODENO","CODENO")
                              ,new ParamField(":SPELLNO","SPELLNO")
                              ,new ParamField(":CUSTOMNO","CUSTOMNO")
                              ,new ParamField(":STROKENO","STROKENO")
                              ,new ParamField(":INHOSPURPOSE","INHOSPURPOSE")
                         };
                int rows;
                // Indexing by table name yields null when the DataSet has no H_INHOS_PURPOSE
                // table, so the loop throws before any insert runs.
                foreach( DataRow dr in entityData.Tables["H_INHOS_PURPOSE"].Rows)
                {
                    // Only rows in Added state are sent; rows loaded from the database or already
                    // saved are skipped, so a DataSet with no new rows inserts nothing.
                    if(dr.RowState==DataRowState.Added)
                    {
                        rows = data.ExecuteNonQuery(dr,s);
                        // A zero row count means the INSERT ran without storing the row; throwing
                        // here stops the loop, so later rows are not sent while earlier rows have
                        // already been executed.
                        if (rows==0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // This also catches the LogonException thrown above, so the caller gets a
                // LogonException with the same message and the first exception as its inner
                // exception.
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
                // GetChanges returns null when no row is added, modified or deleted, so an
                // untouched DataSet returns without touching the database; the loop below still
                // walks the original table, not a copy.
                if(entityData.GetChanges()==null)return;
                SqlStruct s = new SqlStruct();
                int rows;
                //--更新数据集
                foreach( DataRow dr in entityData.Tables["H_INHOS_PURPOSE"].Rows)
                {
                    // Unchanged and Detached rows match no case and are skipped; s is reassigned
                    // in each case so every row runs the statement for its own state.
                    switch(dr.RowState)
                    {
                        case DataRowState.Added :
                            //插入
                            s.SqlString="INSERT INTO H_INHOS_PURPOSE (INHOSPURPOSEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INHOSPURPOSE) VALUES (:INHOSPURPOSEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INHOSPURPOSE)";
                            s.ParamFields=new ParamField[]{new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID")
                                               ,new ParamField(":CODENO","CODENO")
                                               ,new ParamField(":SPELLNO","SPELLNO")
                                               ,new ParamField(":CUSTOMNO","CUSTOMNO")
                                               ,new ParamField(":STROKENO","STROKENO")
                                               ,new ParamField(":INHOSPURPOSE","INHOSPURPOSE")
                                             };

                            rows=data.ExecuteNonQuery(dr, s);
                            if (rows==0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted :
                            //删除
                            s.SqlString="DELETE FROM H_INHOS_PURPOSE WHERE INHOSPURPOSEID=:INHOSPURPOSEID";
                            s.ParamFields=new ParamField[]{new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID")
                                            };
                            // A Deleted row's current values cannot be read, so the row is
                            // restored first to make its INHOSPURPOSEID available for the WHERE
                            // clause; the restored row stays in entityData in Unchanged state.
                            dr.RejectChanges();
                            rows=data.ExecuteNonQuery(dr, s);
                            if (rows==0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified :
                            //更新
                            s.SqlString="UPDATE H_INHOS_PURPOSE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,INHOSPURPOSE=:INHOSPURPOSE WHERE INHOSPURPOSEID=:INHOSPURPOSEID";
                            // Listed in the order the placeholders appear in the statement, with
                            // the key last for the WHERE clause.
                            s.ParamFields=new ParamField[]{new ParamField(":CODENO","CODENO")
                                               ,new ParamField(":SPELLNO","SPELLNO")
                                               ,new ParamField(":CUSTOMNO","CUSTOMNO")
                                               ,new ParamField(":STROKENO","STROKENO")
                                               ,new ParamField(":INHOSPURPOSE","INHOSPURPOSE")
                                               ,new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID")
                                             };
                            rows=data.ExecuteNonQuery(dr, s);
                            // Zero rows updated means no row matched the key, so the change is
                            // reported as a failure instead of being dropped without notice.
                            if (rows==0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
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
                int rows;
                s.SqlString="DELETE FROM H_INHOS_PURPOSE WHERE INHOSPURPOSEID=:INHOSPURPOSEID";
                s.ParamFields=new ParamField[]{new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID")
                                              };
                // Every row is deleted by its INHOSPURPOSEID whatever its RowState; a key that
                // matches nothing gives zero rows and stops the loop with an exception.
                foreach( DataRow dr in entityData.Tables["H_INHOS_PURPOSE"].Rows)
                {
                    rows=data.ExecuteNonQuery(dr, s);
                    if (rows==0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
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
                // A new typed DataSet is created on each call, so the result holds only what this
                // lookup returns and nothing from earlier calls.
                EntityData.His.Common.InHosPurposeData theData = new EntityData.His.Common.InHosPurposeData();
                strSql = @"SELECT H_INHOS_PURPOSE.INHOSPURPOSEID,H_INHOS_PURPOSE.CODENO,H_INHOS_PURPOSE.SPELLNO,H_INHOS_PURPOSE.CUSTOMNO,H_INHOS_PURPOSE.STROKENO,H_INHOS_PURPOSE.INHOSPURPOSE FROM H_INHOS_PURPOSE WHERE INHOSPURPOSEID=:INHOSPURPOSEID";
		param = new QueryParameterCollection(1);
				// The key object is bound unchanged as the single parameter, matching the capacity
				// of one given above.
				param.Add(":INHOSPURPOSEID",strKeyValue);
                // Fills the H_INHOS_PURPOSE table of theData, and theData is returned even when no
                // row matches the key.
                data.ExecuteDataset(strSql, param, theData, "H_INHOS_PURPOSE");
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
                // SELECT * takes whatever columns the table has, unlike the explicit column list
                // used for the key lookup.
                string strSql = @"SELECT * FROM H_INHOS_PURPOSE";
                EntityData.His.Common.InHosPurposeData InHosPurpose = new EntityData.His.Common.InHosPurposeData();
                data.ExecuteDataset(strSql, InHosPurpose, "H_INHOS_PURPOSE");
                return InHosPurpose;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    #endregion
    }
}
