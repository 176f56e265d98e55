/*
 * Saves and loads rows of O_DISINFECTTYPE through an IDataAccess, working on whole DataSets rather
 * than single entities. The write methods pair each SQL placeholder with a column name through
 * ParamField and hand one DataRow at a time to ExecuteNonQuery(dataRow, sqlStruct), treating a
 * zero row count as failure. updateEntity is the change-driven path: it looks only at GetChanges()
 * and chooses INSERT, DELETE or UPDATE from each row's RowState, while insertEntity and
 * deleteEntity apply one statement to every row of the table. The read methods fill a new
 * DisinfectTypeData into a table named O_DISINFECTTYPE, the same name the write methods read from.
 * Failures are rethrown as LogonException.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Operation;
namespace EntityDAO.His.Operation
{
    /// <summary>
    /// DAO类:DisinfectTypeDAO
    /// </summary>
    public  class DisinfectTypeDAO : IEntityDAO
    {
            /// <summary>
            /// Assigned only by the constructor that takes an IDataAccess; the parameterless
            /// constructor leaves it unset, and every method below uses it.
            /// </summary>
            private IDataAccess data;

            /// <summary>
            /// 空构造函数
            /// </summary>
            public DisinfectTypeDAO()
            {
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="data">IDataAccess</param>
            public DisinfectTypeDAO(IDataAccess data)
            {
                this.data = data;
            }

            /// <summary>
            /// 新增SQL
            /// </summary>
            /// <param name="entityData">DataSet</param>
            public void insertEntity(DataSet entityData)
            {
                try
                {

                    // Returns without touching the database when the DataSet has no pending
                    // changes at all.
                    if (entityData.GetChanges() == null)
                    {
                        return;
                    }
                    SqlStruct sqlStruct = new SqlStruct();

                    // DISINFECTTYPENO, the key that the DELETE and UPDATE statements filter on, is
                    // taken from the row like the other columns.
                    sqlStruct.SqlString = "INSERT INTO O_DISINFECTTYPE (STROKENO,CUSTOMNO,DISINFECTTYPE,CODENO,SPELLNO,DISINFECTTYPENO) values (@STROKENO,@CUSTOMNO,@DISINFECTTYPE,@CODENO,@SPELLNO,@DISINFECTTYPENO)";
                    // Each ParamField names a placeholder and the DataRow column that supplies its
                    // value.
                    sqlStruct.ParamFields = new ParamField[]{            
                                 new ParamField("@STROKENO","STROKENO"),             
                                 new ParamField("@CUSTOMNO","CUSTOMNO"),             
                                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),             
                                 new ParamField("@CODENO","CODENO"),             
                                 new ParamField("@SPELLNO","SPELLNO"),             
                                 new ParamField("@DISINFECTTYPENO","DISINFECTTYPENO"),             
                      
                    };
                    int i;
                    // Walks every row of the O_DISINFECTTYPE table, not only changed ones, so once
                    // any change exists unchanged rows are sent for insert too; the table must
                    // exist under exactly that name.
                    foreach (DataRow dataRow in entityData.Tables["O_DISINFECTTYPE"].Rows)
                    {
                        i = data.ExecuteNonQuery(dataRow, sqlStruct);
                        // A zero count stops the loop with an error; rows earlier in the loop have
                        // already been sent.
                        if (i == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The LogonException thrown inside the loop is caught here and wrapped again
                    // with the same message.
                    throw new LogonException(ex.Message, ex);
                }

            }

            /// <summary>
            /// 更新SQL
            /// </summary>
            /// <param name="entityData">DataSet</param>
            public void updateEntity(DataSet entityData)
            {
                try
                {
                    // GetChanges returns a copy holding only added, deleted and modified rows, so
                    // unchanged rows are never sent.
                    DataSet changes = entityData.GetChanges();
                    if (changes == null)
                    {
                        return;
                    }
                    // One SqlStruct is reused for all rows; each case sets both SqlString and
                    // ParamFields before executing, so no statement carries over from the previous
                    // row.
                    SqlStruct sqlStruct = new SqlStruct();
                    int i;
                    int j;
                    int k;
                    foreach (DataRow dataRow in changes.Tables["O_DISINFECTTYPE"].Rows)
                    {
                        // Rows in any other state match no case and are passed over without a
                        // database call.
                        switch (dataRow.RowState)
                        {
                            case DataRowState.Added:
                                 sqlStruct.SqlString = "INSERT INTO O_DISINFECTTYPE (STROKENO,CUSTOMNO,DISINFECTTYPE,CODENO,SPELLNO,DISINFECTTYPENO) values (@STROKENO,@CUSTOMNO,@DISINFECTTYPE,@CODENO,@SPELLNO,@DISINFECTTYPENO)";
                                sqlStruct.ParamFields = new ParamField[]{            
                                 new ParamField("@STROKENO","STROKENO"),             
                                 new ParamField("@CUSTOMNO","CUSTOMNO"),             
                                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),             
                                 new ParamField("@CODENO","CODENO"),             
                                 new ParamField("@SPELLNO","SPELLNO"),             
                                 new ParamField("@DISINFECTTYPENO","DISINFECTTYPENO"),             
                      
                            };
                                i = data.ExecuteNonQuery(dataRow, sqlStruct);
                                if (i == 0)
                                {
                                    throw new LogonException("记录没有新增成功！");
                                }
                                break;
                            case DataRowState.Deleted:
                                 sqlStruct.SqlString = "DELETE FROM O_DISINFECTTYPE WHERE DISINFECTTYPENO=@DISINFECTTYPENO";
                          
                                sqlStruct.ParamFields = new ParamField[]{            
                                 new ParamField("@DISINFECTTYPENO","DISINFECTTYPENO"),             
                      
                          };
                                // A Deleted row's values cannot be read in ADO.NET; RejectChanges
                                // restores the original values so DISINFECTTYPENO can be bound,
                                // and since it acts on the GetChanges copy, the caller's
                                // entityData keeps the row marked deleted.
                                dataRow.RejectChanges();
                                j = data.ExecuteNonQuery(dataRow, sqlStruct);
                                if (j == 0)
                                {
                                    throw new LogonException("记录没有删除成功！");
                                }
                                break;
                            case DataRowState.Modified:
                                 // All non-key columns are overwritten; DISINFECTTYPENO only
                                 // identifies the row and is not changed.
                                 sqlStruct.SqlString = "UPDATE O_DISINFECTTYPE SET STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,DISINFECTTYPE=@DISINFECTTYPE,CODENO=@CODENO,SPELLNO=@SPELLNO WHERE DISINFECTTYPENO=@DISINFECTTYPENO";
                          
                                sqlStruct.ParamFields = new ParamField[]{            
                                 new ParamField("@STROKENO","STROKENO"),             
                                 new ParamField("@CUSTOMNO","CUSTOMNO"),             
                                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),             
                                 new ParamField("@CODENO","CODENO"),             
                                 new ParamField("@SPELLNO","SPELLNO"),             
                                 new ParamField("@DISINFECTTYPENO","DISINFECTTYPENO"),             
                      
                            };
                                 k = data.ExecuteNonQuery(dataRow, sqlStruct);
                                if (k == 0)
                                {
                                    throw new LogonException("记录没有更新成功！");
                                }
                                break;

                 

                        }

                    }

                }
                catch (Exception ex)
                {
                    // Any row failure, including the zero-count checks above, ends the whole batch
                    // as one LogonException.
                    throw new LogonException(ex.Message, ex);
                }

            }

            /// <summary>
            /// 删除SQL
            /// </summary>
            /// <param name="entityData">DataSet</param>
            public void deleteEntity(DataSet entityData)
            {
                try
                {
                    SqlStruct sqlStruct = new SqlStruct();

                    // Deletes by DISINFECTTYPENO for every row in the table whatever its RowState,
                    // without checking GetChanges first; an empty table results in no database
                    // calls.
                    sqlStruct.SqlString = "DELETE FROM O_DISINFECTTYPE WHERE DISINFECTTYPENO=@DISINFECTTYPENO";
                          
                    sqlStruct.ParamFields = new ParamField[]{            
                                 new ParamField("@DISINFECTTYPENO","DISINFECTTYPENO"),             
                      
                    };
                     
                    int i;

                    foreach (DataRow dataRow in entityData.Tables["O_DISINFECTTYPE"].Rows)
                    {
                        // Zero affected rows means no record had that key, which is reported as a
                        // failed delete.
                        i = data.ExecuteNonQuery(dataRow, sqlStruct);
                        if (i == 0)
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

            /// <summary>
            /// 按主键查询数据
            /// </summary>
            /// <param name="strKeyValue">主键值</param>
            /// <returns>DataSet</returns>
            public DataSet FindByPrimaryKey(object strKeyValue)
            {
                try
                {
                    SqlStruct sqlStruct = new SqlStruct();
                    string strCmdText = "";
                    QueryParameterCollection parameters;
                    DisinfectTypeData DisinfectTypeData = new DisinfectTypeData();
                    // Yields zero or one row, placed under table O_DISINFECTTYPE so it matches the
                    // name the write methods expect.
                    strCmdText = "SELECT O_DISINFECTTYPE.STROKENO,O_DISINFECTTYPE.CUSTOMNO,O_DISINFECTTYPE.DISINFECTTYPE,O_DISINFECTTYPE.CODENO,O_DISINFECTTYPE.SPELLNO,O_DISINFECTTYPE.DISINFECTTYPENO from O_DISINFECTTYPE WHERE DISINFECTTYPENO=@DISINFECTTYPENO";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add("@DISINFECTTYPENO", strKeyValue);
                    // The typed DisinfectTypeData is filled and then returned as a plain DataSet.
                    data.ExecuteDataset(strCmdText, parameters, DisinfectTypeData, "O_DISINFECTTYPE");
                    return DisinfectTypeData;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }

            /// <summary>
            /// 按主键查询数据
            /// </summary>
            /// <param name="KeyValue">主键值</param>
            /// <returns>DataSet</returns>
            public DataSet FindByPrimaryKey(ArrayList KeyValue)
            {

                try
                {
                    SqlStruct sqlStruct = new SqlStruct();
                    string strCmdText = "";
                    QueryParameterCollection parameters;
                    DisinfectTypeData DisinfectTypeData = new DisinfectTypeData();
                    strCmdText = "SELECT O_DISINFECTTYPE.STROKENO,O_DISINFECTTYPE.CUSTOMNO,O_DISINFECTTYPE.DISINFECTTYPE,O_DISINFECTTYPE.CODENO,O_DISINFECTTYPE.SPELLNO,O_DISINFECTTYPE.DISINFECTTYPENO from O_DISINFECTTYPE WHERE DISINFECTTYPENO=@DISINFECTTYPENO";
                    parameters = new QueryParameterCollection(1);
                    // Only the first element is used; an empty list throws
                    // ArgumentOutOfRangeException, which is rewrapped as LogonException.
                    parameters.Add("@DISINFECTTYPENO", KeyValue[0]);
                    data.ExecuteDataset(strCmdText, parameters, DisinfectTypeData, "O_DISINFECTTYPE");
                    return DisinfectTypeData;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }

            /// <summary>
            /// 查询所有数据
            /// </summary>
            /// <returns>DataSet</returns>
            public DataSet FindAll()
            {

                try
                {
                    // Loads the whole table with every column, unfiltered and unsorted.
                    string strSql = "SELECT * FROM O_DISINFECTTYPE ";
                    DisinfectTypeData entityData = new DisinfectTypeData();
                    // No parameters are needed, so the overload without a parameter collection is
                    // used.
                    data.ExecuteDataset(strSql, entityData, "O_DISINFECTTYPE");
                    return entityData;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }

            }
          }

}
