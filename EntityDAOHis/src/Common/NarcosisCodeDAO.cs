/*
 * Reads and writes rows of C_NARCOSISCODE, keyed by NARID, through an injected IDataAccess. The
 * caller's rows are carried in a DataSet table named C_NARCOSISCODE. Writes send each row with a
 * SqlStruct of SQL text and placeholder-to-column pairs to ExecuteNonQuery and fail on a zero
 * affected-row count. Reads fill a new NarcosisCodeData or a plain DataSet. Every data method
 * rethrows any exception as a LogonException wrapping the original message.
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
    ///名称：C_NARCOSISCODE
	///描述：管制药品自定义码
	///日期：2008-12-03 09:30:48  
    /// </summary>
    public class NarcosisCodeDAO : IEntityDAO
    {
    	/// <summary>
    	/// Only the second constructor sets this field, and every query and statement goes through
    	/// it.
    	/// </summary>
    	private IDataAccess data;

		/// <summary>
		/// Leaves data null. Any method that reaches a database call then fails inside its try
		/// block, and the NullReferenceException is rethrown as a LogonException.
		/// </summary>
		public NarcosisCodeDAO(){
			
		}
				
		public NarcosisCodeDAO(IDataAccess data){
			this.data = data;	
		}

		/// <summary>
		/// Inserts each row of the table without checking RowState. updateEntity, by contrast,
		/// inserts only rows in the Added state.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Each ParamField pairs a placeholder in SqlString with a column name of the row.
				// One SqlStruct is reused for every row because the SQL text stays the same.
				SqlStruct sqlStruct = new SqlStruct();
				
				//参数赋值

				sqlStruct.SqlString = "INSERT INTO C_NARCOSISCODE (NARID,CODENO,SPELLNO,STROKENO,CUSTOMNO,NARCOSIS) values (:NARID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:NARCOSIS)";
				//加一条参数语句赋值
				sqlStruct.ParamFields = new ParamField[]{
							new ParamField(":NARID","NARID"),
						 new ParamField(":CODENO","CODENO"),
						 new ParamField(":SPELLNO","SPELLNO"),
						 new ParamField(":STROKENO","STROKENO"),
						 new ParamField(":CUSTOMNO","CUSTOMNO"),
						 new ParamField(":NARCOSIS","NARCOSIS")				  
							};

				int count;

				//循环插入
				foreach (DataRow updataRow in entityData.Tables["C_NARCOSISCODE"].Rows)
				{					
					// A zero count ends the loop with an exception, and the rows after it are not
					// sent.
					count = data.ExecuteNonQuery(updataRow, sqlStruct);
					if (count == 0)
					{
						throw new LogonException("记录没有新增成功！");
					}					
				}
			}
			catch (Exception ex) 
			{
				// This also catches the LogonException raised in the loop. That exception is
				// therefore wrapped a second time with the same message.
				throw new LogonException(ex.Message, ex);
			}
		}
				
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				int count;

				// Reassigning the parameter to the GetChanges copy leaves the caller's DataSet and
				// its RowStates untouched. GetChanges returns null when nothing is pending, which
				// the next line checks.
				entityData = entityData.GetChanges();

				//当data集中没有更改记录时候，返回
				if (entityData == null) return;

				//循环
				foreach (DataRow updataRow in entityData.Tables["C_NARCOSISCODE"].Rows)
				{					
				   //参数赋值
					switch (updataRow.RowState)
					 {

						// SqlString and ParamFields are set again in each case because one
						// SqlStruct is shared by rows in different states.
						case System.Data.DataRowState.Added:
					
							sqlStruct.SqlString = "INSERT INTO C_NARCOSISCODE (NARID,CODENO,SPELLNO,STROKENO,CUSTOMNO,NARCOSIS) values (:NARID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:NARCOSIS)";
							sqlStruct.ParamFields = new ParamField[]{
										new ParamField(":NARID","NARID"),
									 new ParamField(":CODENO","CODENO"),
									 new ParamField(":SPELLNO","SPELLNO"),
									 new ParamField(":STROKENO","STROKENO"),
									 new ParamField(":CUSTOMNO","CUSTOMNO"),
									 new ParamField(":NARCOSIS","NARCOSIS")				  
										};
							
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							if (count == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;

						case System.Data.DataRowState.Deleted:
						
							sqlStruct.SqlString = "DELETE FROM C_NARCOSISCODE WHERE NARID=:NARID";
							sqlStruct.ParamFields = new ParamField[]{
										 new ParamField(":NARID","NARID")							  
											};
									
							// RejectChanges on this copy restores the original values of the
							// Deleted row. Those values must be readable for the NARID key to
							// bind.
							updataRow.RejectChanges();
		
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							if (count == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;

						case System.Data.DataRowState.Modified:

							// NARID appears only in the WHERE clause and comes last in the
							// parameter list, matching its place in the statement, so this update
							// never changes NARID.
							sqlStruct.SqlString = "UPDATE C_NARCOSISCODE SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,NARCOSIS=:NARCOSIS WHERE NARID=:NARID";
							sqlStruct.ParamFields = new ParamField[]{
						 new ParamField(":CODENO","CODENO"),
						 new ParamField(":SPELLNO","SPELLNO"),
						 new ParamField(":STROKENO","STROKENO"),
						 new ParamField(":CUSTOMNO","CUSTOMNO"),
						 new ParamField(":NARCOSIS","NARCOSIS"),
						 new ParamField(":NARID","NARID")							  
											};
						
							count = data.ExecuteNonQuery(updataRow,sqlStruct);

							// A count of zero means no row had the given NARID.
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
		/// Issues a DELETE by NARID for each row in the table, whatever its RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{			
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				
				//参数赋值

				sqlStruct.SqlString = "DELETE FROM C_NARCOSISCODE WHERE NARID=:NARID";
				//加一条参数语句赋值
				sqlStruct.ParamFields = new ParamField[]{
							 new ParamField(":NARID","NARID")							  
							};

				int count;

				//循环删除
				foreach (DataRow updataRow in entityData.Tables["C_NARCOSISCODE"].Rows)
				{					
					count = data.ExecuteNonQuery(updataRow, sqlStruct);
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

				EntityData.His.Common.NarcosisCodeData narcosiscodedata = new EntityData.His.Common.NarcosisCodeData();

				// Fetches the row with the given NARID into a new NarcosisCodeData. The DataSet is
				// returned whether or not a row matched.
				sqlString = "SELECT C_NARCOSISCODE.NARID,C_NARCOSISCODE.CODENO,C_NARCOSISCODE.SPELLNO,C_NARCOSISCODE.STROKENO,C_NARCOSISCODE.CUSTOMNO,C_NARCOSISCODE.NARCOSIS from C_NARCOSISCODE WHERE NARID=:NARID";
				sqlparams = new QueryParameterCollection(1);
				sqlparams.Add(":NARID",strKeyValue);

				data.ExecuteDataset(sqlString, sqlparams, narcosiscodedata, "C_NARCOSISCODE");

				return narcosiscodedata;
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

				EntityData.His.Common.NarcosisCodeData narcosiscodedata = new EntityData.His.Common.NarcosisCodeData();

				sqlString = "SELECT C_NARCOSISCODE.NARID,C_NARCOSISCODE.CODENO,C_NARCOSISCODE.SPELLNO,C_NARCOSISCODE.STROKENO,C_NARCOSISCODE.CUSTOMNO,C_NARCOSISCODE.NARCOSIS from C_NARCOSISCODE WHERE NARID=:NARID";
				sqlparams = new QueryParameterCollection(1);
				// Only the first element is used as the key. An empty list throws
				// ArgumentOutOfRangeException here, which comes back as a LogonException.
				sqlparams.Add(":NARID",KeyValue[0]);

				data.ExecuteDataset(sqlString, sqlparams, narcosiscodedata, "C_NARCOSISCODE");

				return narcosiscodedata;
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
                // Selects every column of every row, with no filter.
                string sqlString = "SELECT * FROM C_NARCOSISCODE";

                EntityData.His.Common.NarcosisCodeData narcosiscodedata = new EntityData.His.Common.NarcosisCodeData();

                data.ExecuteDataset(sqlString, narcosiscodedata, "C_NARCOSISCODE");

                return narcosiscodedata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有记录的分类名称
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();

                // Returns each distinct NARCOSIS value once, in a plain untyped DataSet rather
                // than a NarcosisCodeData.
                strSql = @"select Distinct NARCOSIS from C_NARCOSISCODE ";
                // The cast gives null a type, so the call binds to the ExecuteDataset overload
                // that takes a QueryParameterCollection. No table name is passed.
                data.ExecuteDataset(strSql, (QueryParameterCollection)null, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
