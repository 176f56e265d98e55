/*
 * Reads and writes rows of the T_ACCOUNTSUBJECT table through the IDataAccess passed to the
 * constructor. Write methods walk the rows of the "T_ACCOUNTSUBJECT" table in a caller's DataSet
 * and run one parameterised statement per row. Each ParamField pairs a placeholder with the
 * same-named column of that row, and a statement that affects zero rows raises an error. Query
 * methods fill a fresh AccountSubjectData or a plain DataSet and return it. Most failures come
 * back as a LogonException wrapping the original; FindSubject and FindSubjectId rethrow a plain
 * Exception carrying only the message.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 会计科目数据访问层
	/// </summary>
	public class AccountSubjectDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method and set only by the IDataAccess constructor; the parameterless
		/// constructor leaves it null.
		/// </summary>
		IDataAccess data;
		public AccountSubjectDAO()
		{
		}

		public AccountSubjectDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		#region IEntityDAO Members

		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One statement and one parameter map are built once and reused for every Added
				// row in the loop.
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_ACCOUNTSUBJECT (ID,PARENTID,SUBJECT,CODENO,SPELLNO,STROKENO,CUSTOMNO,HASCHILD) values (:ID,:PARENTID,:SUBJECT,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:HASCHILD)";
				sqlStruct.ParamFields=new ParamField[8];
				sqlStruct.ParamFields[0]=new ParamField(":ID","ID");
				sqlStruct.ParamFields[1]=new ParamField(":PARENTID","PARENTID");
				sqlStruct.ParamFields[2]=new ParamField(":SUBJECT","SUBJECT");
				sqlStruct.ParamFields[3]=new ParamField(":CODENO","CODENO");
				sqlStruct.ParamFields[4]=new ParamField(":SPELLNO","SPELLNO");
				sqlStruct.ParamFields[5]=new ParamField(":STROKENO","STROKENO");
				sqlStruct.ParamFields[6]=new ParamField(":CUSTOMNO","CUSTOMNO");
				sqlStruct.ParamFields[7]=new ParamField(":HASCHILD","HASCHILD");
				
				int iResult;
				//如果DataSet参数中某行的状态为Added，执行一次insert
				foreach(DataRow dr in entityData.Tables["T_ACCOUNTSUBJECT"].Rows)
				{
					// Only Added rows are inserted; Modified, Deleted and Unchanged rows are
					// skipped here. A zero count throws inside the try, so the catch wraps it
					// again and the caller sees a LogonException whose inner exception is this
					// one.
					if(dr.RowState==DataRowState.Added)
					{	
						iResult=data.ExecuteNonQuery(dr,sqlStruct);
						if(iResult==0)
						{
							throw(new LogonException("会计科目没有新增成功！"));
						}
					}
				}
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no table in the DataSet has a pending change, so
				// the method returns without touching the database.
				if(entityData.GetChanges()==null)
				{
					return;
				}
				SqlStruct sqlStruct=new SqlStruct();
				int iResult;
				//根据行的状态执行相应的SQL语句
				foreach(DataRow dr in entityData.Tables["T_ACCOUNTSUBJECT"].Rows)
				{
					// Unchanged rows match no case and are passed over. Each case replaces both
					// SqlString and ParamFields because sqlStruct is shared across all rows of the
					// loop.
					switch(dr.RowState)
					{
						case DataRowState.Added:
							//新增
							sqlStruct.SqlString="INSERT INTO T_ACCOUNTSUBJECT (ID,PARENTID,SUBJECT,CODENO,SPELLNO,STROKENO,CUSTOMNO,HASCHILD) values (:ID,:PARENTID,:SUBJECT,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:HASCHILD)";
							sqlStruct.ParamFields=new ParamField[8];
							sqlStruct.ParamFields[0]=new ParamField(":ID","ID");
							sqlStruct.ParamFields[1]=new ParamField(":PARENTID","PARENTID");
							sqlStruct.ParamFields[2]=new ParamField(":SUBJECT","SUBJECT");
							sqlStruct.ParamFields[3]=new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[4]=new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[5]=new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[6]=new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[7]=new ParamField(":HASCHILD","HASCHILD");

							iResult=data.ExecuteNonQuery(dr,sqlStruct);
							if(iResult==0)
							{
								throw(new LogonException("会计科目没有新增成功！"));
							}
							break;
						case DataRowState.Deleted:
							//删除
							sqlStruct.SqlString="DELETE FROM T_ACCOUNTSUBJECT WHERE ID=:ID";
							sqlStruct.ParamFields=new ParamField[1];
							sqlStruct.ParamFields[0]=new ParamField(":ID","ID");
							// A Deleted row's current values cannot be read, so RejectChanges
							// restores its original values and lets ExecuteNonQuery read ID. The
							// row is left Unchanged in the DataSet afterwards, so it no longer
							// shows as a pending delete.
							dr.RejectChanges();
							iResult=data.ExecuteNonQuery(dr,sqlStruct);
							if(iResult==0)
							{
								throw(new LogonException("会计科目没有删除成功！"));
							}
							break;
						case DataRowState.Modified:
							//修改
							sqlStruct.SqlString="UPDATE T_ACCOUNTSUBJECT SET PARENTID=:PARENTID,SUBJECT=:SUBJECT,CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,HASCHILD=:HASCHILD WHERE ID=:ID";
							// ID is bound by the WHERE clause, not by SET, so ID is the last entry
							// in this list.
							sqlStruct.ParamFields=new ParamField[8];
							sqlStruct.ParamFields[0]=new ParamField(":PARENTID","PARENTID");
							sqlStruct.ParamFields[1]=new ParamField(":SUBJECT","SUBJECT");
							sqlStruct.ParamFields[2]=new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[3]=new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[4]=new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[5]=new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[6]=new ParamField(":HASCHILD","HASCHILD");
							sqlStruct.ParamFields[7]=new ParamField(":ID","ID");

							iResult=data.ExecuteNonQuery(dr,sqlStruct);
							if(iResult==0)
							{
								throw(new LogonException("会计科目没有更新成功！"));
							}
							break;
					}
				}
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}


		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_ACCOUNTSUBJECT WHERE ID=:ID";
				sqlStruct.ParamFields=new ParamField[1];
				sqlStruct.ParamFields[0]=new ParamField(":ID","ID");

				int iResult;
				// Unlike insertEntity, the rows are not filtered by RowState; every row in the
				// table is sent as a delete by its ID. The first row that deletes nothing stops
				// the loop, and rows before it stay deleted.
				foreach(DataRow dr in entityData.Tables["T_ACCOUNTSUBJECT"].Rows)
				{
					//执行删除操作
					iResult=data.ExecuteNonQuery(dr,sqlStruct);
					if(iResult==0)
					{
						throw(new LogonException("会计科目没有删除成功！"));
					}
				}
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}

		/// <summary>
		/// Returns a set that holds the row with this ID, or an empty table when no row has that
		/// ID.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				AccountSubjectData accountsubjectData = new AccountSubjectData();

				strSql="SELECT "
					+"T_ACCOUNTSUBJECT.ID,"
					+"T_ACCOUNTSUBJECT.PARENTID,"
					+"T_ACCOUNTSUBJECT.SUBJECT,"
					+"T_ACCOUNTSUBJECT.CODENO,"
					+"T_ACCOUNTSUBJECT.SPELLNO,"
					+"T_ACCOUNTSUBJECT.STROKENO,"
					+"T_ACCOUNTSUBJECT.CUSTOMNO,"
					+"T_ACCOUNTSUBJECT.HASCHILD "
					+"FROM T_ACCOUNTSUBJECT "
					+"WHERE ID=:ID";

				queryParams=new QueryParameterCollection(1);
				queryParams.Add(":ID",strKeyValue);

				// The result is loaded into a table named "T_ACCOUNTSUBJECT" inside the new
				// AccountSubjectData.
				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}

		/// <summary>
		/// Looks up subjects whose code equals CodeNO exactly. More than one row can come back if
		/// codes repeat.
		/// </summary>
		public DataSet FindByCodeNO(string CodeNO)
		{
			try
			{
				string strSql="";
				QueryParameterCollection queryParams;
				AccountSubjectData accountsubjectData = new AccountSubjectData();

				strSql="SELECT "
					+"T_ACCOUNTSUBJECT.ID,"
					+"T_ACCOUNTSUBJECT.PARENTID,"
					+"T_ACCOUNTSUBJECT.SUBJECT,"
					+"T_ACCOUNTSUBJECT.CODENO,"
					+"T_ACCOUNTSUBJECT.SPELLNO,"
					+"T_ACCOUNTSUBJECT.STROKENO,"
					+"T_ACCOUNTSUBJECT.CUSTOMNO,"
					+"T_ACCOUNTSUBJECT.HASCHILD "
					+"FROM T_ACCOUNTSUBJECT "
					+"WHERE CodeNO=@CodeNO";

				queryParams=new QueryParameterCollection(1);
				queryParams.Add("@CodeNO",CodeNO);

				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}

		}


		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection queryParams;
				AccountSubjectData accountsubjectData = new AccountSubjectData();

				strSql="SELECT "
					+"T_ACCOUNTSUBJECT.ID,"
					+"T_ACCOUNTSUBJECT.PARENTID,"
					+"T_ACCOUNTSUBJECT.SUBJECT,"
					+"T_ACCOUNTSUBJECT.CODENO,"
					+"T_ACCOUNTSUBJECT.SPELLNO,"
					+"T_ACCOUNTSUBJECT.STROKENO,"
					+"T_ACCOUNTSUBJECT.CUSTOMNO,"
					+"T_ACCOUNTSUBJECT.HASCHILD "
					+"FROM T_ACCOUNTSUBJECT "
					+"WHERE ID=:ID";

				queryParams=new QueryParameterCollection(1);
				// Only the first element of KeyValue is used. An empty list throws
				// ArgumentOutOfRangeException, which the catch wraps in a LogonException.
				queryParams.Add(":ID",KeyValue[0]);

				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}
		

	

		#endregion

		public DataSet FindByCustom(object strValue)
		{
			string strSql;
			QueryParameterCollection queryParams;
			AccountSubjectData accountsubjectData = new AccountSubjectData();

			try
			{
				// The one parameter is a prefix pattern used in all five LIKE clauses. For
				// example, strValue "10" becomes "10%", which matches CODENO "1001" but not
				// "2100". A match in any of the five columns includes the row.
				strSql="SELECT * FROM T_ACCOUNTSUBJECT WHERE CODENO LIKE :STRVALUE OR SPELLNO LIKE :STRVALUE";
				strSql += " OR CUSTOMNO LIKE :STRVALUE OR STROKENO LIKE :STRVALUE OR SUBJECT LIKE :STRVALUE";

				queryParams=new QueryParameterCollection(1);
				queryParams.Add(":strValue",strValue +"%");
				
				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}

		#region 用
		
		public DataSet FindAll()
		{
			try
			{
				// Returns every subject, sorted by ID.
				string strSql="SELECT * FROM T_ACCOUNTSUBJECT ORDER BY ID";
				AccountSubjectData accountsubjectData = new AccountSubjectData();
				data.ExecuteDataset(strSql,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}
		

		/// <summary>
		/// 根据父科目ID查询科目
		/// </summary>
		/// <param name="ParentID">父科目ID</param>
		public DataSet QuerySubjectByParentID(string ParentID)
		{
			try
			{
				// Only ID and PARENTID are selected, and only the direct children of ParentID are
				// returned, not deeper descendants.
				string strSql="SELECT ID,PARENTID FROM T_ACCOUNTSUBJECT WHERE PARENTID=:PARENTID   ORDER BY ID";
				QueryParameterCollection queryParams;
				queryParams=new QueryParameterCollection(1);
				queryParams.Add(":PARENTID",ParentID);
				AccountSubjectData accountsubjectData = new AccountSubjectData();
				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}

		}
		/// <summary>
		/// 根据科目名称来查找id值
		/// </summary>
		public DataSet FindIDBySubejct(string strValue)
		{
			string strSql;
			QueryParameterCollection queryParams=null;
			AccountSubjectData accountsubjectData = new AccountSubjectData();
			
			try
			{
				// Exact match on the subject name; every row sharing that name is returned.
				strSql="SELECT * FROM T_ACCOUNTSUBJECT WHERE  SUBJECT = :STRVALUE";
			
				queryParams=new QueryParameterCollection(1);
				queryParams.Add(":STRVALUE",strValue);

				data.ExecuteDataset(strSql,queryParams,accountsubjectData,"T_ACCOUNTSUBJECT");
				return accountsubjectData;
			}
			catch(Exception exp)
			{
				throw(new LogonException(exp.Message,exp));
			}
		}
		/// <summary>
		/// 查找叶子科目
		/// </summary>
		public DataSet FindSubject()
		{
			try
			{
				string strSql="";

				DataSet ds =new DataSet();
				
				// HASCHILD = 0 selects subjects without children. The result goes into a plain
				// DataSet, so the table name is whatever ExecuteDataset assigns.
				strSql="select T_ACCOUNTSUBJECT.ID,T_ACCOUNTSUBJECT.SUBJECT FROM T_ACCOUNTSUBJECT WHERE HASCHILD = 0";
                                     
				data.ExecuteDataset(strSql,ds);
                
				return ds; 
			}
			catch(Exception exp)
			{
				// The original exception is not kept as an inner exception, and callers that catch
				// only LogonException will not catch this one.
				throw new Exception(exp.Message);
			}
		}
		public DataSet FindSubjectId(string subjectid)
		{
			string strSql="";
			DataSet ds=new DataSet();
			QueryParameterCollection queryParams=null;
			try
			{
				// Returns only ID and SUBJECT for the given id, in a plain DataSet; the table is
				// empty when no row has that id.
				strSql="select T_ACCOUNTSUBJECT.ID,T_ACCOUNTSUBJECT.SUBJECT FROM T_ACCOUNTSUBJECT WHERE id =:ID ";
				queryParams=new QueryParameterCollection(1);
				queryParams.Add(":ID",subjectid);
				data.ExecuteDataset(strSql,queryParams,ds);
				return ds; 
			}
			catch(Exception e)
			{
				// As in FindSubject, only the message of the original exception is passed on.
				throw new Exception(e.Message);
			}
		}
		#endregion 

	}
}
