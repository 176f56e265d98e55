/*
 * Reads and writes rows of the T_LEECHDOM_CLASS table, keyed by LEECHDOMCLASSNO, for callers that
 * hold those rows in a DataSet table of the same name. The write methods walk that table's rows.
 * Each row goes with a SqlStruct (SQL text plus placeholder-to-column pairs) to the injected
 * IDataAccess, and an affected-row count of zero counts as failure. The read methods fill a new
 * LeechdomClassData or return a single scalar as text. Every data method wraps any exception in a
 * LogonException that carries the original message, so callers deal with one exception type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
    /// <summary>
    ///名称：T_LEECHDOM_CLASS
	///描述：医保规范中的药品分类和药品分类目录对照表
	///日期：2008-12-11 10:14:28  
    /// </summary>
    public class LeechdomClassDAO : IEntityDAO
    {
    	/// <summary>
    	/// Every database call goes through this field, and only the second constructor sets it.
    	/// </summary>
    	private IDataAccess data;

		/// <summary>
		/// Leaves data null. Any method that reaches a database call then throws
		/// NullReferenceException inside its try block, and the caller sees it as a LogonException.
		/// </summary>
		public LeechdomClassDAO(){
			
		}
				
		public LeechdomClassDAO(IDataAccess data)
        {
			this.data = data;	
		}

		/// <summary>
		/// Runs one INSERT per row whose RowState is Added and passes over rows in other states. A
		/// table freshly loaded or already accepted therefore inserts nothing. One SqlStruct serves
		/// every row because the SQL text stays the same.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Each ParamField pairs a placeholder in SqlString with a column name of the row.
				// Every placeholder in the statement has exactly one pair.
				SqlStruct sqlStruct = new SqlStruct();
				
				//参数赋值

				sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_CLASS (LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (:LEECHDOMCLASSNO,:LEECHDOMCLASS,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
				//加一条参数语句赋值
				sqlStruct.ParamFields = new ParamField[]{
							new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
						 new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
						 new ParamField(":CODENO","CODENO"),
						 new ParamField(":SPELLNO","SPELLNO"),
						 new ParamField(":CUSTOMNO","CUSTOMNO"),
						 new ParamField(":STROKENO","STROKENO")				  
							};

				int count;

				//循环插入
				foreach (DataRow updataRow in entityData.Tables["T_LEECHDOM_CLASS"].Rows)
				{
                    if (updataRow.RowState == System.Data.DataRowState.Added)
                    {
                        count = data.ExecuteNonQuery(updataRow, sqlStruct);
                        // A zero count means the row was not written. The exception stops the
                        // loop, so later rows are not attempted.
                        if (count == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }	
                    }				
				}
			}
			catch (Exception ex) 
			{
				// This also catches the LogonException thrown in the loop. That exception reaches
				// the caller wrapped inside a second LogonException with the same message.
				throw new LogonException(ex.Message, ex);
			}
		}
				
		/// <summary>
		/// Applies each pending change in T_LEECHDOM_CLASS. Added rows become INSERTs, Deleted rows
		/// become DELETEs by key, and Modified rows become UPDATEs of the five non-key columns. It
		/// works on the copy that GetChanges returns, so the caller's rows keep their RowState and
		/// nothing is accepted here.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                //当data集中没有更改记录时候，返回
                if (entityData.GetChanges() == null) return;

				SqlStruct sqlStruct = new SqlStruct();
				
				int count;
				   //参数赋值


				    //循环
				foreach (DataRow updataRow in entityData.GetChanges().Tables["T_LEECHDOM_CLASS"].Rows)
				{	
					// SqlString and ParamFields are set again in each case, so the shared
					// SqlStruct always matches the state of the current row.
					switch (updataRow.RowState)
					 {

						case System.Data.DataRowState.Added:
					
							sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_CLASS (LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (:LEECHDOMCLASSNO,:LEECHDOMCLASS,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO)";
							sqlStruct.ParamFields = new ParamField[]{
										new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO"),
									 new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
									 new ParamField(":CODENO","CODENO"),
									 new ParamField(":SPELLNO","SPELLNO"),
									 new ParamField(":CUSTOMNO","CUSTOMNO"),
									 new ParamField(":STROKENO","STROKENO")				  
										};
							
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							if (count == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;

						case System.Data.DataRowState.Deleted:
						
							sqlStruct.SqlString = "DELETE FROM T_LEECHDOM_CLASS WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
							sqlStruct.ParamFields = new ParamField[]{
										 new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO")							  
											};
									
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores the original values on this GetChanges copy so the key can
							// be bound for the DELETE.
							updataRow.RejectChanges();
		
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							if (count == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;

						case System.Data.DataRowState.Modified:

							// LEECHDOMCLASSNO appears only in the WHERE clause and comes last in
							// the parameter list, matching its place in the statement. This update
							// never changes a class number.
							sqlStruct.SqlString = "UPDATE T_LEECHDOM_CLASS SET LEECHDOMCLASS=:LEECHDOMCLASS,CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
							sqlStruct.ParamFields = new ParamField[]{
						 new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
						 new ParamField(":CODENO","CODENO"),
						 new ParamField(":SPELLNO","SPELLNO"),
						 new ParamField(":CUSTOMNO","CUSTOMNO"),
						 new ParamField(":STROKENO","STROKENO"),
						 new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO")							  
											};
						
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							// A count of zero means no row had the given key.
							if (count == 0)
							{
								throw new LogonException("记录没有更新成功！");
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
		/// Unlike updateEntity, this ignores RowState. It issues a DELETE by LEECHDOMCLASSNO for
		/// each row in the table, reading the key from the row as it stands.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{			
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				//参数赋值

				sqlStruct.SqlString = "DELETE FROM T_LEECHDOM_CLASS WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
				//加一条参数语句赋值
				sqlStruct.ParamFields = new ParamField[]{
							 new ParamField(":LEECHDOMCLASSNO","LEECHDOMCLASSNO")							  
							};

				int count;

				//循环删除
				foreach (DataRow updataRow in entityData.Tables["T_LEECHDOM_CLASS"].Rows)
				{					
					count = data.ExecuteNonQuery(updataRow, sqlStruct);
					// Any row whose key matches nothing stops the loop with an exception.
					if (count == 0)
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
        /// 查询单条数据
        /// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlString = "";
				//参数赋值
				QueryParameterCollection sqlparams;

				EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

				// Fetches the row with the given key into a new LeechdomClassData under the
				// T_LEECHDOM_CLASS table. The DataSet is returned whether or not a row matched, so
				// callers check its row count.
				sqlString = "SELECT T_LEECHDOM_CLASS.LEECHDOMCLASSNO,T_LEECHDOM_CLASS.LEECHDOMCLASS,T_LEECHDOM_CLASS.CODENO,T_LEECHDOM_CLASS.SPELLNO,T_LEECHDOM_CLASS.CUSTOMNO,T_LEECHDOM_CLASS.STROKENO from T_LEECHDOM_CLASS WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
				sqlparams = new QueryParameterCollection(1);
				sqlparams.Add(":LEECHDOMCLASSNO",strKeyValue);

				data.ExecuteDataset(sqlString, sqlparams, leechdomclassdata, "T_LEECHDOM_CLASS");

				return leechdomclassdata;
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 根据主键查询
        /// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlString = "";
				//参数赋值
				QueryParameterCollection sqlparams;

				EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

				sqlString = "SELECT T_LEECHDOM_CLASS.LEECHDOMCLASSNO,T_LEECHDOM_CLASS.LEECHDOMCLASS,T_LEECHDOM_CLASS.CODENO,T_LEECHDOM_CLASS.SPELLNO,T_LEECHDOM_CLASS.CUSTOMNO,T_LEECHDOM_CLASS.STROKENO from T_LEECHDOM_CLASS WHERE LEECHDOMCLASSNO=:LEECHDOMCLASSNO";
				sqlparams = new QueryParameterCollection(1);
				// Only the first element of the list is used as the key. An empty list makes
				// KeyValue[0] throw ArgumentOutOfRangeException, which comes back as a
				// LogonException.
				sqlparams.Add(":LEECHDOMCLASSNO",KeyValue[0]);

				data.ExecuteDataset(sqlString, sqlparams, leechdomclassdata, "T_LEECHDOM_CLASS");

				return leechdomclassdata;
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 查询所有
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Selects every column of every row, with no filter or ordering.
                string sqlString = "SELECT * FROM T_LEECHDOM_CLASS";

                EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

                data.ExecuteDataset(sqlString, leechdomclassdata, "T_LEECHDOM_CLASS");

                return leechdomclassdata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public string GetIDByName(string name)
        {
            try
            {
                string sqlString = "SELECT LEECHDOMCLASSNO FROM T_LEECHDOM_CLASS WHERE LEECHDOMCLASS = :LEECHDOMCLASS";
                QueryParameterCollection sqlparams;

                EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

                sqlparams = new QueryParameterCollection(1);
                sqlparams.Add(":LEECHDOMCLASS", name);
                // Looks up a class number by exact name. If ExecuteScalar returns null, the
                // ToString call throws NullReferenceException, which the catch wraps as a
                // LogonException.
                return data.ExecuteScalar(sqlString , sqlparams).ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public string GetNameByID(string ClassNo)
        {
            try
            {
                string sqlString = "SELECT LEECHDOMCLASS FROM T_LEECHDOM_CLASS WHERE LEECHDOMCLASSNO = :LEECHDOMCLASSNO";
                QueryParameterCollection sqlparams;

                EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

                sqlparams = new QueryParameterCollection(1);
                sqlparams.Add(":LEECHDOMCLASSNO", ClassNo);
                // The reverse of GetIDByName: it fetches the name for a class number and handles
                // the scalar the same way.
                return data.ExecuteScalar(sqlString , sqlparams).ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByName(string name)
        {
            try
            {
				// Unlike GetIDByName, this returns every matching row with all columns, so rows
				// that share a name all reach the caller.
				string sqlString = "SELECT * FROM T_LEECHDOM_CLASS WHERE LEECHDOMCLASS = :LEECHDOMCLASS";
				QueryParameterCollection sqlparams;

				EntityData.His.Common.LeechdomClassData leechdomclassdata = new EntityData.His.Common.LeechdomClassData();

				sqlparams = new QueryParameterCollection(1);
				sqlparams.Add(":LEECHDOMCLASS",name);

				data.ExecuteDataset(sqlString, sqlparams, leechdomclassdata, "T_LEECHDOM_CLASS");

				return leechdomclassdata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
