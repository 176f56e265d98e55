/*
 * Maps rows of T_MEDICARE_CLASS to and from DataSets through an IDataAccess object supplied to the
 * one-argument constructor. For writes, ParamField entries name the DataRow column each
 * placeholder reads, and the statement runs once per row through ExecuteNonQuery, where a zero
 * result counts as failure. Reads go through ExecuteDataset into a new MedicareClassData, or into
 * a plain DataSet for the join with T_CODEX_DETAIL. They search by key, by a case-folded prefix,
 * by class name, by detail number, or return everything. Every method rethrows any exception, its
 * own included, as a LogonException carrying the original message.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Common;

using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
     /// MedicareClassDAO的摘要说明。
     /// </summary>
    public class MedicareClassDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Set only by the one-argument constructor; after the parameterless constructor it stays
        /// null, and any method that reaches a database call then fails with a wrapped
        /// null-reference error.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MedicareClassDAO()
        {
        }

        public MedicareClassDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
         /// 插入新增记录。
         /// </summary>
         /// <param name="entityData">DataSet对象。</param>
        public void insertEntity( DataSet entityData )
        {
            try
            {
                // The statement and its six parameter mappings are built once and reused for each
                // Added row.
                SqlStruct sqlStruct = new SqlStruct();	//共用对象
                sqlStruct.SqlString ="INSERT INTO T_MEDICARE_CLASS (MEDICAREID,CODENO,SPELLNO,CUSTOMNO,STROKENO,MEDICARECLASS) values (:MEDICAREID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:MEDICARECLASS)";

                sqlStruct.ParamFields =new ParamField[6];
                sqlStruct.ParamFields[0] = new ParamField(":MEDICAREID","MEDICAREID");
                sqlStruct.ParamFields[1] = new ParamField(":CODENO","CODENO");
                sqlStruct.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
                sqlStruct.ParamFields[3] = new ParamField(":CUSTOMNO","CUSTOMNO");
                sqlStruct.ParamFields[4] = new ParamField(":STROKENO","STROKENO");
                sqlStruct.ParamFields[5] = new ParamField(":MEDICARECLASS","MEDICARECLASS");

                int iResult;
     
                foreach( DataRow row in entityData.Tables["T_MEDICARE_CLASS"].Rows)					
                {
                    // Only rows marked Added are inserted; Unchanged, Modified and Deleted rows
                    // are passed over without error.
                    if(row.RowState == DataRowState.Added)
                    {
                        iResult = data.ExecuteNonQuery(row, sqlStruct );
                        // A zero result ends the loop here, leaving any rows already inserted by
                        // earlier iterations in place.
                        if( iResult == 0 )
                        {
                            throw new LogonException( "记录没有新增成功！" );
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }
        /// <summary>
        /// Matches rows whose SPELLNO or MEDICARECLASS starts with the condition in all-lowercase
        /// or all-uppercase form. For "ab" the patterns are "ab%" and "AB%", so "abc" and "ABC"
        /// match but "Abc" does not. Any % or _ inside the condition acts as a LIKE wildcard. An
        /// empty condition becomes "%", which matches every non-null value. A null condition fails
        /// on ToLower and comes back as a LogonException.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            try
            {
                string strSQL = "SELECT * FROM T_MEDICARE_CLASS " 
                    + "WHERE SPELLNO like :SPELLNOLOWER"
                    + " or SPELLNO like :SPELLNOUPPER"
                    + " or MEDICARECLASS like :CLASSLOWER"
                    + " or MEDICARECLASS like :CLASSUPPER";
                MedicareClassData result = new MedicareClassData();

                QueryParameterCollection parms = new QueryParameterCollection(4);
                parms.Add(":SPELLNOLOWER", condition.ToLower() + "%");
                parms.Add(":SPELLNOUPPER", condition.ToUpper() + "%");
                parms.Add(":CLASSLOWER", condition.ToLower() + "%");
                parms.Add(":CLASSUPPER", condition.ToUpper() + "%");

                data.ExecuteDataset( strSQL, parms, result, "T_MEDICARE_CLASS" );
                return result;
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }
        /// <summary>
         /// 执行更新操作，包括增删改。
         /// </summary>
        public void updateEntity( DataSet entityData )
        {
            try
            {
                // GetChanges returns null when nothing was added, deleted or modified, so the
                // method returns without touching the database.
                if( entityData.GetChanges() == null ) return;

                SqlStruct sqlStruct = new SqlStruct();	//共用对象
                // GetChanges is called again here and returns a new copy holding only changed
                // rows. The loop and the RejectChanges call below therefore act on that copy, not
                // on the caller's DataSet, whose row states stay as they were.
                foreach(DataRow row in entityData.GetChanges().Tables["T_MEDICARE_CLASS"].Rows)
                {
                    switch( row.RowState )
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString ="INSERT INTO T_MEDICARE_CLASS (MEDICAREID,CODENO,SPELLNO,CUSTOMNO,STROKENO,MEDICARECLASS) values (:MEDICAREID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:MEDICARECLASS)";

                            sqlStruct.ParamFields =new ParamField[6];
                            sqlStruct.ParamFields[0] = new ParamField(":MEDICAREID","MEDICAREID");
                            sqlStruct.ParamFields[1] = new ParamField(":CODENO","CODENO");
                            sqlStruct.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
                            sqlStruct.ParamFields[3] = new ParamField(":CUSTOMNO","CUSTOMNO");
                            sqlStruct.ParamFields[4] = new ParamField(":STROKENO","STROKENO");
                            sqlStruct.ParamFields[5] = new ParamField(":MEDICARECLASS","MEDICARECLASS");

                            int iAdded = data.ExecuteNonQuery(row, sqlStruct );
                            if( iAdded == 0 )
                            {
                                throw new LogonException( "记录没有新增成功！" );
                            }
                            break;

                        case DataRowState.Deleted:
                            //设置sql字符串
                            sqlStruct.SqlString = "DELETE FROM T_MEDICARE_CLASS WHERE MEDICAREID=:MEDICAREID";

                            //设置参数
                            sqlStruct.ParamFields = new ParamField[1];
                            sqlStruct.ParamFields[0] = new ParamField(":MEDICAREID","MEDICAREID");

                            // A Deleted row's values cannot be read, so RejectChanges restores its
                            // original values in the copy; this lets the MEDICAREID parameter read
                            // the key of the record to delete.
                            row.RejectChanges();
                            int iDeleted = data.ExecuteNonQuery(row, sqlStruct );
                            if( iDeleted == 0 )
                            {
                                throw new LogonException( "记录没有删除成功！" );
                            }
                            break;

                        case DataRowState.Modified:
                            // The parameters below follow the placeholder order of this statement,
                            // with MEDICAREID last for the WHERE clause; every non-key column is
                            // overwritten from the row.
                            sqlStruct.SqlString = "UPDATE T_MEDICARE_CLASS SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,MEDICARECLASS=:MEDICARECLASS WHERE MEDICAREID=:MEDICAREID";

                            sqlStruct.ParamFields =new ParamField[6];
                            sqlStruct.ParamFields[0] = new ParamField(":CODENO","CODENO");
                            sqlStruct.ParamFields[1] = new ParamField(":SPELLNO","SPELLNO");
                            sqlStruct.ParamFields[2] = new ParamField(":CUSTOMNO","CUSTOMNO");
                            sqlStruct.ParamFields[3] = new ParamField(":STROKENO","STROKENO");
                            sqlStruct.ParamFields[4] = new ParamField(":MEDICARECLASS","MEDICARECLASS");
                            sqlStruct.ParamFields[5] = new ParamField(":MEDICAREID","MEDICAREID");
                             
                            
                            int iModified = data.ExecuteNonQuery(row, sqlStruct );
                            // A zero result here stops the loop. Statements already executed for
                            // earlier rows stay in effect, since no rollback is issued in this
                            // method.
                            if( iModified == 0 )
                            {
                                throw new LogonException( "记录没有更新成功！" );
                            }
                            break;
                    }				
                }
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }
        /// <summary>
         /// 删除操作。慎用。
         /// </summary>
        public void deleteEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();	//共用对象
                //设置sql字符串
                sqlStruct.SqlString = "DELETE FROM T_MEDICARE_CLASS WHERE MEDICAREID=:MEDICAREID";

                //设置参数
                sqlStruct.ParamFields = new ParamField[1];
                sqlStruct.ParamFields[0] = new ParamField(":MEDICAREID","MEDICAREID");
                
                int iResult;
     
                // Every row in the table is sent as a delete by MEDICAREID whatever its RowState;
                // the first one returning zero raises the error and stops the loop.
                foreach( DataRow row in entityData.Tables["T_MEDICARE_CLASS"].Rows)					
                {
                    iResult = data.ExecuteNonQuery(row, sqlStruct );
                    if( iResult == 0 )
                    {
                        throw new LogonException( "记录没有删除成功！" );
                    }
                }
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }
        /// <summary>
         /// 根据主键获取记录。
         /// </summary>
         /// <param name="strKeyValue">key</param>
         /// <returns>DataSet对象</returns>
        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            try
            {
                //初始化对象
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parms;

                MedicareClassData result = new MedicareClassData();


                // Reads the six columns of the record whose MEDICAREID equals the given value into
                // the typed T_MEDICARE_CLASS table.
                strSQL="SELECT T_MEDICARE_CLASS.MEDICAREID,T_MEDICARE_CLASS.CODENO,T_MEDICARE_CLASS.SPELLNO,T_MEDICARE_CLASS.CUSTOMNO,T_MEDICARE_CLASS.STROKENO,T_MEDICARE_CLASS.MEDICARECLASS from T_MEDICARE_CLASS WHERE MEDICAREID=:MEDICAREID";


                parms = new QueryParameterCollection(1);
                //配置参数
                parms.Add(":MEDICAREID", strKeyValue);

                data.ExecuteDataset(strSQL,parms,result,"T_MEDICARE_CLASS");
                return result;
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }

        /// <summary>
         /// 根据主键获取记录。
         /// </summary>
         /// <param name="KeyValue">key</param>
         /// <returns>DataSet对象</returns>
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
        {
            try
            {
                //初始化对象
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parms;

                MedicareClassData result = new MedicareClassData();


                strSQL="SELECT T_MEDICARE_CLASS.MEDICAREID,T_MEDICARE_CLASS.CODENO,T_MEDICARE_CLASS.SPELLNO,T_MEDICARE_CLASS.CUSTOMNO,T_MEDICARE_CLASS.STROKENO,T_MEDICARE_CLASS.MEDICARECLASS from T_MEDICARE_CLASS WHERE MEDICAREID=:MEDICAREID";


                // Only the first element of the list is used as the key, and further elements are
                // ignored. An empty list throws ArgumentOutOfRangeException, which is rethrown as
                // a LogonException.
                parms = new QueryParameterCollection(1);
                //配置参数
                parms.Add(":MEDICAREID", KeyValue[0]);

                data.ExecuteDataset(strSQL,parms,result,"T_MEDICARE_CLASS");
                return result;
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }

        /// <summary>
         /// 获取所有记录。
         /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // SELECT * returns every column and every row of the table, with no filter and no
                // ordering.
                string strSQL = "SELECT * FROM T_MEDICARE_CLASS";
                MedicareClassData result = new MedicareClassData();
                data.ExecuteDataset( strSQL, result, "T_MEDICARE_CLASS" );
                return result;
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }
        }

        /// <summary>
        /// 构方法单病种特别
        /// </summary>
        public DataSet FindCodexAndMED(string _LEECHDOMDETAILNO)
        {
            try
            {
                // Returns the MEDICARECLASS name of each class referenced by T_CODEX_DETAIL rows
                // with the given LEECHDOMDETAILNO, joining B.MEDICARETYPE to A.MEDICAREID. The
                // untyped DataSet's T_MEDICARE_CLASS table holds only that one column. It can hold
                // several rows when several detail rows share the number.
                string strSQL = "SELECT A.MEDICARECLASS FROM T_MEDICARE_CLASS A,T_CODEX_DETAIL B WHERE B.MEDICARETYPE=A.MEDICAREID AND B.LEECHDOMDETAILNO=:LEECHDOMDETAILNO";
                DataSet result = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add(":LEECHDOMDETAILNO", _LEECHDOMDETAILNO);
                data.ExecuteDataset(strSQL, parms, result, "T_MEDICARE_CLASS");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindMedIDBYName(string MEDICARECLASS)
        {
            try
            {
                // Exact match on the class name. The placeholder and the added parameter both use
                // "@MEDICARECLASS", where the other queries in this class mark parameters with
                // ":". The result table holds only the MEDICAREID column.
                string strSQL = "select MEDICAREID from T_MEDICARE_CLASS where MEDICARECLASS=@MEDICARECLASS";
                MedicareClassData result = new MedicareClassData();
                QueryParameterCollection condition = new QueryParameterCollection(1);
                condition.Add("@MEDICARECLASS", MEDICARECLASS);
                data.ExecuteDataset(strSQL, condition, result, "T_MEDICARE_CLASS");
                return result;
            }
            catch (Exception exceptionInfo)
            {
                throw new LogonException(exceptionInfo.Message, exceptionInfo);
            }
        }
    }
}
