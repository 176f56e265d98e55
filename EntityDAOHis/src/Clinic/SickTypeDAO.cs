/*
 * Reads and writes rows of D_SICKTYPE, keyed by SICKTYPEID, moving data between DataSets and the
 * database through an injected IDataAccess. The write methods build a SqlStruct with a
 * colon-placeholder SQL statement and ParamField pairs. Each pair names the DataRow column that
 * feeds a placeholder. The statement then runs once per row, and a zero affected-row count counts
 * as failure. The read methods bind values into a QueryParameterCollection and fill a new
 * SickTypeData under the table name D_SICKTYPE, and every method wraps any exception in a
 * LogonException.
 */
using System;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic;
using Sylatro.Data;
using System.Data;
using System.Collections;
namespace EntityDAO.His.Clinic
{
    public class SickTypeDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the one-argument constructor. Every method uses it, so an instance built
        /// with the parameterless constructor fails on first use with a NullReferenceException,
        /// which is rewrapped as a LogonException.
        /// </summary>
        private IDataAccess data;
        public SickTypeDAO()
        {
            
        }
        public SickTypeDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Inserts every row of the D_SICKTYPE table in entityData, whatever its RowState, one
        /// statement per row. One SqlStruct serves all rows because only the row supplying the
        /// values changes. The loop stops at the first row that affects zero rows. Rows before it
        /// have already run, and this method opens no transaction of its own.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO D_SICKTYPE (SICKTYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,SICKTYPE) values (:SICKTYPEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:SICKTYPE)";
                sqlStruct.ParamFields = new ParamField[]
                {
                    new ParamField(":SICKTYPEID","SICKTYPEID"),
                    new ParamField(":CODENO","CODENO"),
                    new ParamField(":SPELLNO","SPELLNO"),
                    new ParamField(":CUSTOMNO","CUSTOMNO"),
                    new ParamField(":STROKENO","STROKENO"),
                    new ParamField(":SICKTYPE","SICKTYPE")
                };
                int flag;
                foreach (DataRow row in entityData.Tables["D_SICKTYPE"].Rows)
                {
                    flag = data.ExecuteNonQuery(row, sqlStruct);
                    // Zero means the statement ran without error but wrote nothing. The throw is
                    // caught by this method's own catch and wrapped again, so the caller gets a
                    // LogonException whose inner exception carries this message.
                    if (flag == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Writes back only pending edits. GetChanges copies the changed rows into a new DataSet,
        /// and each row's RowState chooses INSERT, DELETE or UPDATE. Rows in any other state match
        /// no case and are skipped. The caller's DataSet keeps its row states.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int intReturn = 0;
                SqlStruct sqlStruct = new SqlStruct();
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when nothing is pending, so an unchanged DataSet makes
                // this call do nothing instead of dereferencing null.
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow row in changes.Tables["D_SICKTYPE"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO D_SICKTYPE (SICKTYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,SICKTYPE) values (:SICKTYPEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:SICKTYPE)";
                            sqlStruct.ParamFields = new ParamField[]
                            {
                                new ParamField(":SICKTYPEID","SICKTYPEID"),
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":SICKTYPE","SICKTYPE")
                            };
                            intReturn = data.ExecuteNonQuery(row, sqlStruct);
                            if (intReturn == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE D_SICKTYPE WHERE SICKTYPEID=:SICKTYPEID";
                            sqlStruct.ParamFields = new ParamField[]
                            {
                                new ParamField(":SICKTYPEID","SICKTYPEID")
                            };
                            // A Deleted row's values cannot be read, so RejectChanges restores the
                            // original values in order to bind SICKTYPEID. It acts on the
                            // GetChanges copy, so the caller's row stays Deleted.
                            row.RejectChanges();
                            intReturn = data.ExecuteNonQuery(row, sqlStruct);
                            if (intReturn == 0)
                            {
                                throw new LogonException("数据删除失败!");
                            }
                            break;
                        case DataRowState.Modified:
                            // SICKTYPEID appears only in the WHERE clause, so an update never
                            // rewrites the key column. Only CODENO, SPELLNO, CUSTOMNO, STROKENO
                            // and SICKTYPE can change here.
                            sqlStruct.SqlString = "UPDATE D_SICKTYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,SICKTYPE=:SICKTYPE WHERE SICKTYPEID=:SICKTYPEID";
                            sqlStruct.ParamFields = new ParamField[]
                            {
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":SPELLNO","SPELLNO"),
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":SICKTYPE","SICKTYPE"),
                                new ParamField(":SICKTYPEID","SICKTYPEID")
                            };
                            intReturn = data.ExecuteNonQuery(row, sqlStruct);
                            if (intReturn == 0)
                            {
                                throw new LogonException("数据更新失败!");
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by SICKTYPEID each row of the D_SICKTYPE table in entityData, regardless of
        /// RowState. It stops at the first key that matches no database row, for example a key
        /// already deleted, and earlier deletes are not undone here.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE D_SICKTYPE WHERE SICKTYPEID=:SICKTYPEID";
                sqlStruct.ParamFields = new ParamField[]
                {
                    new ParamField(":SICKTYPEID","SICKTYPEID")
                };
                int flag;
                foreach (DataRow row in entityData.Tables["D_SICKTYPE"].Rows)
                {
                    flag = data.ExecuteNonQuery(row, sqlStruct);
                    if (flag == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a fresh SickTypeData holding the rows whose SICKTYPEID equals the key. An
        /// unknown key yields an empty table rather than an exception.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "";

                SickTypeData sickTypeData = new SickTypeData();
                strSql = "SELECT D_SICKTYPE.SICKTYPEID,D_SICKTYPE.CODENO,D_SICKTYPE.SPELLNO,D_SICKTYPE.CUSTOMNO,D_SICKTYPE.STROKENO,D_SICKTYPE.SICKTYPE from D_SICKTYPE WHERE SICKTYPEID=:SICKTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":SICKTYPEID", strKeyValue);
                data.ExecuteDataset(strSql, paramCol, sickTypeData, "D_SICKTYPE");
                return sickTypeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Runs the same query as the single-value overload, taking the key from the first list
        /// element. Further elements are ignored, and an empty list throws
        /// ArgumentOutOfRangeException, rewrapped as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSql = "";

                SickTypeData sickTypeData = new SickTypeData();
                strSql = "SELECT D_SICKTYPE.SICKTYPEID,D_SICKTYPE.CODENO,D_SICKTYPE.SPELLNO,D_SICKTYPE.CUSTOMNO,D_SICKTYPE.STROKENO,D_SICKTYPE.SICKTYPE from D_SICKTYPE WHERE SICKTYPEID=:SICKTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":SICKTYPEID", KeyValue[0]);
                data.ExecuteDataset(strSql, paramCol, sickTypeData, "D_SICKTYPE");
                return sickTypeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns every D_SICKTYPE row with no ORDER BY, so row order is whatever the database
        /// gives.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "SELECT D_SICKTYPE.SICKTYPEID,D_SICKTYPE.CODENO,D_SICKTYPE.SPELLNO,D_SICKTYPE.CUSTOMNO,D_SICKTYPE.STROKENO,D_SICKTYPE.SICKTYPE FROM D_SICKTYPE";
                SickTypeData sickTypeData = new SickTypeData();
                data.ExecuteDataset(strSql, sickTypeData, "D_SICKTYPE");
                return sickTypeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
