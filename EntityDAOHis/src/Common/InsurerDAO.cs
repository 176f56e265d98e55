/*
 * Reads and writes rows of the S_INSURER table through the IDataAccess given at construction. The
 * write methods take a DataSet whose S_INSURER table holds the rows. They fill one SqlStruct with
 * an SQL statement and a list of placeholder-to-column pairs, then run it once per row through
 * data.ExecuteNonQuery. A result of zero affected rows stops the loop with an error. The read
 * methods fill the S_INSURER table of a new InsurerData through data.ExecuteDataset and return it.
 * Every failure reaches the caller as a LogonException carrying the original message.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// InsurerDAO DAO方式访问库类
	/// </summary>
	public class InsurerDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. After the parameterless constructor it stays
		/// null, and each method then fails with a LogonException that wraps the null reference
		/// error.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public InsurerDAO()
		{
		}
		/// <summary>
		/// 带数据访问参数的构造函数
		/// </summary>
		public InsurerDAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 插入数据记录
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="INSERT INTO S_INSURER (INSURERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSURER) VALUES (:INSURERID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSURER)";				
				// Each ParamField pairs a named placeholder in the SQL with a column name of the
				// row being written. The same SqlStruct is reused for every row.
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":INSURERID","INSURERID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPELLNO","SPELLNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":INSURER","INSURER")};
					
				int rowsAffected = 0;
				// The table is found by name. If the DataSet has no S_INSURER table, the indexer
				// returns null, the foreach throws, and the catch rewraps the error.
				foreach ( DataRow dr in entityData.Tables["S_INSURER"].Rows )
				{
					// Only rows in the Added state are written. Unchanged, Modified and Deleted
					// rows are skipped, and no row state is changed here.
					if( dr.RowState == DataRowState.Added )
					{
						rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
						// Zero affected rows counts as failure. Rows already executed before it
						// are not undone by this method.
						if(0 == rowsAffected)
						{
							throw new LogonException("记录没有新增成功！"); 
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Even this method's own LogonException is wrapped again with the same message, so
				// callers always get this type with the cause as the inner exception.
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{
				// GetChanges returns null when nothing in the DataSet is added, modified or
				// deleted, so an unchanged DataSet makes this a no-op.
				if (entityData.GetChanges() == null)
					return;

				SqlStruct sqlStruct = new SqlStruct();
				// A second GetChanges call builds a fresh copy that holds only changed rows.
				// Nothing done to these rows, including RejectChanges below, reaches the caller's
				// DataSet, whose rows keep their pending states.
				foreach ( DataRow dr in entityData.GetChanges().Tables["S_INSURER"].Rows )
				{
					switch ( dr.RowState )
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO S_INSURER (INSURERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSURER) VALUES (:INSURERID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSURER)";				
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":INSURERID","INSURERID"),
								new ParamField(":CODENO","CODENO"),
								new ParamField(":SPELLNO","SPELLNO"),
								new ParamField(":CUSTOMNO","CUSTOMNO"),
								new ParamField(":STROKENO","STROKENO"),
								new ParamField(":INSURER","INSURER")};

							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有新增成功！"); 
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM S_INSURER WHERE INSURERID=:INSURERID";
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":INSURERID","INSURERID")};
							// A Deleted row's current values cannot be read. RejectChanges brings
							// back its original values, on the copy only, so INSURERID can be
							// bound for the DELETE.
							dr.RejectChanges();							
							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有删除成功！"); 
							}
							break;
						case DataRowState.Modified:
							// INSURERID appears only in the WHERE clause, so this statement never
							// changes the key.
							sqlStruct.SqlString="UPDATE S_INSURER SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,INSURER=:INSURER WHERE INSURERID=:INSURERID";
							sqlStruct.ParamFields=new ParamField[]{
								new ParamField(":CODENO","CODENO"),
								new ParamField(":SPELLNO","SPELLNO"),
								new ParamField(":CUSTOMNO","CUSTOMNO"),
								new ParamField(":STROKENO","STROKENO"),
								new ParamField(":INSURER","INSURER"),
								new ParamField(":INSURERID","INSURERID")};
								
							if(0 == data.ExecuteNonQuery(dr, sqlStruct))
							{
								throw new LogonException("记录没有更新成功！"); 
							}
							break;
					}
				} 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>		
		/// 删除数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString="DELETE FROM S_INSURER WHERE INSURERID=:INSURERID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":INSURERID","INSURERID")};
				int rowsAffected = 0;
				foreach ( DataRow dr in entityData.Tables["S_INSURER"].Rows )
				{
					rowsAffected = data.ExecuteNonQuery(dr, sqlStruct);
					if(0 == rowsAffected)
					{
						throw new LogonException("记录没有删除成功！"); 
					}					
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlStru=new SqlStruct();
				string SqlStr="";
				QueryParameterCollection _QueryParameterCollection;
				InsurerData myEntity=new InsurerData();
				SqlStr="SELECT S_INSURER.INSURERID,S_INSURER.CODENO,S_INSURER.SPELLNO,S_INSURER.CUSTOMNO,S_INSURER.STROKENO,S_INSURER.INSURER FROM S_INSURER WHERE INSURERID=:INSURERID";
				_QueryParameterCollection = new QueryParameterCollection(1);
				_QueryParameterCollection.Add(":INSURERID",strKeyValue);
				// Results go into the S_INSURER table of a new InsurerData, which is returned as
				// the DataSet.
				data.ExecuteDataset(SqlStr, _QueryParameterCollection, (DataSet)myEntity,"S_INSURER");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="KeyValue">主键ArrayList</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlStru=new SqlStruct();
				string SqlStr="";
				QueryParameterCollection _QueryParameterCollection;
				InsurerData myEntity=new InsurerData();
				SqlStr="SELECT S_INSURER.INSURERID,S_INSURER.CODENO,S_INSURER.SPELLNO,S_INSURER.CUSTOMNO,S_INSURER.STROKENO,S_INSURER.INSURER FROM S_INSURER WHERE INSURERID=:INSURERID";
				_QueryParameterCollection = new QueryParameterCollection(1);
				// Only the first element is used as the key. Extra elements are ignored, and an
				// empty list throws an out-of-range error that is rewrapped as a LogonException.
				_QueryParameterCollection.Add(":INSURERID",KeyValue[0]);
				data.ExecuteDataset(SqlStr, _QueryParameterCollection, (DataSet)myEntity,"S_INSURER");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询全部数据
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			try
			{
				// There is no ORDER BY, so rows come back in whatever order the database returns.
				string strSql="SELECT * FROM S_INSURER";
				InsurerData myEntity = new InsurerData();
				data.ExecuteDataset(strSql, (DataSet)myEntity,"S_INSURER");
				return myEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}                      
	}       
} 
