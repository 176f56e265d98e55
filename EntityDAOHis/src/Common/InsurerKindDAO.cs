/*
 * Maps rows of an S_INSURERKIND table in a DataSet to parameterized SQL statements keyed on
 * INSURERKINDID, and fills new InsurerKindData sets from queries. The write methods walk the
 * table's rows and pass each row, with an SqlStruct of SQL text and placeholder-to-column pairs,
 * to the injected IDataAccess; zero affected rows counts as failure. The read methods fill the
 * table named S_INSURERKIND inside a fresh InsurerKindData. Every method rewraps any exception,
 * including its own, as a LogonException with the same message and the original as the inner
 * exception.
 */
using System; 
using System.Data; 
using Sylatro.Data; 
using Sylatro.Framework; 
using Sylatro.ExceptionManagement; 
using EntityData.His; 
using EntityData.His.Common;
namespace EntityDAO.His.Common
{ 
	/// <summary>
	///医保类别
	/// </summary> 
	public class InsurerKindDAO : IEntityDAO 
	{ 
		/// <summary>
		/// Every method runs its SQL through this object, and only the one-argument constructor
		/// assigns it, so an instance needs that constructor before any method is called.
		/// </summary>
		private IDataAccess data; 
		public InsurerKindDAO()
		{ 
		}

	    public InsurerKindDAO(IDataAccess data) 
		{ 
			this.data = data;   
		}
		#region  新增一条记录 
		/// <summary> 
		///  新增一条记录
		/// </summary> 
		/// <param name="entityData"></param> 
		public void insertEntity(DataSet entityData) { 
			try { 
				// One SqlStruct is built once and reused for every row, because the statement and
				// its six placeholder-to-column pairs do not change from row to row.
				SqlStruct myStruct = new SqlStruct(); 
				myStruct.SqlString = "INSERT INTO S_INSURERKIND ("+
                                     "INSURERKINDID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSURERKIND) VALUES "+
                                     "(:INSURERKINDID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSURERKIND)"; 
				myStruct.ParamFields = new ParamField[]{ 
               		new ParamField(":INSURERKINDID","INSURERKINDID"),
               		new ParamField(":CODENO","CODENO"),
               		new ParamField(":SPELLNO","SPELLNO"), 
               		new ParamField(":CUSTOMNO","CUSTOMNO"),
               		new ParamField(":STROKENO","STROKENO"), 
               		new ParamField(":INSURERKIND","INSURERKIND")}; 
				int num;
				foreach(DataRow dr in entityData.Tables["S_INSURERKIND"].Rows) { 
					// Only rows in Added state are written, so unchanged, modified or deleted rows
					// in the same table are skipped, and a table with no Added rows runs no SQL at
					// all.
					if(dr.RowState == DataRowState.Added)
					{
						num = data.ExecuteNonQuery(dr,myStruct); 
						// Zero affected rows stops the loop with an exception, and rows already
						// inserted before this one are not undone here.
						if (num == 0) 
						{ 
							throw new LogonException("记录没有新增成功！"); 
						} 
						 
					}
				} 
			} 
			catch (Exception ex) 
			{
				// The LogonException thrown inside the try is caught here too and wrapped again,
				// so callers get its message with that first exception as the inner one.
				throw new LogonException( ex.Message, ex);	
			} 
		}

		#endregion
		#region  修改一组记录 
		/// <summary> 
		/// 修改一组记录 
		/// </summary> 
		/// <param name="entityData"></param> 
		public void updateEntity(DataSet entityData) { 
			try 
			{
                // GetChanges returns null when no row is added, modified or deleted, so this early
                // return keeps the loop below from dereferencing null.
                if (entityData.GetChanges() == null) return;
				SqlStruct myStruct = new SqlStruct(); 
				int num;
				// The loop runs over a change copy holding only Added, Deleted and Modified rows,
				// so one of the three cases always applies, and RejectChanges below alters only
				// the copy, not the caller's DataSet.
				foreach(DataRow dr in entityData.GetChanges().Tables["S_INSURERKIND"].Rows) { 
					switch (dr.RowState) 
					{ 
						case DataRowState.Added: 
							myStruct.SqlString = "INSERT INTO S_INSURERKIND ("+
                                                 "INSURERKINDID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSURERKIND) VALUES "+
                                                 "(:INSURERKINDID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSURERKIND)";  
							myStruct.ParamFields = new ParamField[]{ 
                                new ParamField(":INSURERKINDID","INSURERKINDID"),
                                new ParamField(":CODENO","CODENO"),
                                new ParamField(":SPELLNO","SPELLNO"), 
                                new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"), 
                                new ParamField(":INSURERKIND","INSURERKIND")}; 
							num = data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有新增成功！"); 
							} 
							break; 
						case DataRowState.Deleted: 
							myStruct.SqlString = "DELETE FROM S_INSURERKIND WHERE INSURERKINDID=:INSURERKINDID"; 
							myStruct.ParamFields = new ParamField[]{ 
		                    	new ParamField(":INSURERKINDID","INSURERKINDID")}; 
							// Fields of a Deleted row cannot be read, so RejectChanges restores
							// the original values and makes INSURERKINDID readable for the WHERE
							// parameter; it has to come before ExecuteNonQuery.
							dr.RejectChanges(); 
							num = data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有删除成功！"); 
							} 
							break; 
						case DataRowState.Modified: 
							myStruct.SqlString = "UPDATE S_INSURERKIND SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,INSURERKIND=:INSURERKIND"+
                                                 " WHERE INSURERKINDID=:INSURERKINDID"; 
							// Parameters follow the order of the placeholders in the SQL, with the
							// key last for the WHERE clause.
							myStruct.ParamFields = new ParamField[]{ 
		                    	new ParamField(":CODENO","CODENO"), 
		                    	new ParamField(":SPELLNO","SPELLNO"), 
		                    	new ParamField(":CUSTOMNO","CUSTOMNO"),
                                new ParamField(":STROKENO","STROKENO"),
                                new ParamField(":INSURERKIND","INSURERKIND"),
		                    	new ParamField(":INSURERKINDID","INSURERKINDID")}; 
							num = data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有更新成功！"); 
							} 
							break; 
					} 
				} 
			} 
			catch (Exception ex) 
			{
				throw new LogonException( ex.Message, ex);	
			}
		}
		#endregion
		#region  删除一条记录 
		/// <summary> 
		/// 删除一条记录 
		/// </summary> 
		/// <param name="entityData"></param> 
		public void deleteEntity(DataSet entityData) { 
			try 
			{ 
				SqlStruct myStruct = new SqlStruct(); 
				myStruct.SqlString = "DELETE FROM S_INSURERKIND WHERE INSURERKINDID=:INSURERKINDID"; 
				myStruct.ParamFields = new ParamField[]{ 
		        	new ParamField(":INSURERKINDID","INSURERKINDID")}; 
				int num;
				// Every row of the table is deleted by its INSURERKINDID whatever its RowState, so
				// a row whose key matches nothing in the database raises the zero-rows exception.
				foreach(DataRow dr in entityData.Tables["S_INSURERKIND"].Rows)
				{ 
					num = data.ExecuteNonQuery(dr,myStruct); 
					if (num == 0) 
					{ 
						throw new LogonException("记录没有删除成功！"); 
					} 
				} 
			} 
			catch (Exception ex) 
			{
				throw new LogonException( ex.Message, ex);	
			} 
		}
		#endregion
		#region  根据主键查询表中的一条记录 
		/// <summary> 
		/// 根据主键查询表中的一条记录 
		/// </summary> 
		/// <param name="strKeyValue">主键值</param> 
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{ 
			try 
			{ 
				SqlStruct sqlStruct = new SqlStruct(); 
				string strSql = ""; 
				QueryParameterCollection myPara; 
				InsurerKindData entityData = new InsurerKindData();
				strSql = "SELECT S_INSURERKIND.INSURERKINDID,S_INSURERKIND.CODENO,S_INSURERKIND.SPELLNO,S_INSURERKIND.CUSTOMNO,"+
                         "S_INSURERKIND.STROKENO,S_INSURERKIND.INSURERKIND"+
                         " FROM S_INSURERKIND WHERE INSURERKINDID=:INSURERKINDID"; 
				myPara = new QueryParameterCollection(1); 
				myPara.Add(":INSURERKINDID",strKeyValue); 
				data.ExecuteDataset(strSql,myPara,entityData,"S_INSURERKIND"); 
				return entityData; 
			} 
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}
		} 
		#endregion 
		#region  根据一主键查询表中的一条记录 
		/// <summary> 
		/// 根据一主键查询表中的一条记录 
		/// </summary> 
		/// <param name="KeyValue">主键值1</param> 
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{ 
			try 
			{ 
				SqlStruct sqlStruct = new SqlStruct(); 
				string strSql = ""; 
				QueryParameterCollection myPara; 
				InsurerKindData entityData = new InsurerKindData(); 
                strSql = "SELECT S_INSURERKIND.INSURERKINDID,S_INSURERKIND.CODENO,S_INSURERKIND.SPELLNO,S_INSURERKIND.CUSTOMNO,"+
                         "S_INSURERKIND.STROKENO,S_INSURERKIND.INSURERKIND"+
                         " FROM S_INSURERKIND WHERE INSURERKINDID=:INSURERKINDID"; 
                myPara = new QueryParameterCollection(1);
				// Only the first element is used: an empty list throws
				// ArgumentOutOfRangeException, which the catch turns into a LogonException, and
				// for a list [5, 7] the 7 is ignored.
				myPara.Add(":INSURERKINDID",KeyValue[0]); 
				data.ExecuteDataset(strSql,myPara,entityData,"S_INSURERKIND"); 
				return entityData;
			} 
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}
		} 
		#endregion 
		#region 查询所有的数据
		/// <summary> 
		/// 查询所有的记录 
		/// </summary> 
		public DataSet FindAll() 
		{ 
			try 
			{ 
				// SELECT * returns whatever columns the table has, unlike the explicit six-column
				// list in the key lookups.
				string strSql ="SELECT * FROM S_INSURERKIND"; 
				InsurerKindData entityData = new InsurerKindData(); 
				data.ExecuteDataset(strSql,entityData,"S_INSURERKIND"); 
				return entityData; 
			} 
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}
		} 
		#endregion 
	} 
}
