/*
 * Saves and loads T_CODEXNODES rows held in a DataSet through an injected IDataAccess. Write
 * methods bind each DataRow's columns to colon-prefixed parameters by using SqlStruct and
 * ParamField pairs of parameter name and column name. insertEntity and deleteEntity apply one
 * fixed statement to every row of the table. updateEntity instead reads only the changed rows and
 * picks INSERT, DELETE or UPDATE from each row's RowState. The key lookups fill a CodexNodesData,
 * while FindAll fills a plain DataSet, and any failure, including a write that affects zero rows,
 * surfaces as a LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using System.Data.SqlClient;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{
	public class CodexNodesDAO:IEntityDAO
	{
		/// <summary>
		/// Assigned only by the IDataAccess constructor. After the parameterless constructor it
		/// stays null, so every method fails with a LogonException that wraps the
		/// NullReferenceException.
		/// </summary>
		private IDataAccess data;
		public CodexNodesDAO()
		{
		}
		#region CodexNodesDAO(IDataAccess Data)
		public CodexNodesDAO(IDataAccess data)
		{
			this.data=data;
		}
		#endregion

		#region public void insertEntity(DataSet entityData)
		/// <summary>
		/// @功能：把实体对象持久化到数据库中
		/// @参数：包含实体对象的数据集
		/// @返回：无
		/// @异常：当插入数据失败时引发异常
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql =new SqlStruct();
				struSql.SqlString ="INSERT INTO T_CODEXNODES (NODEID,NODENAME,PARENTNODEID,NODETYPE) values (:NODEID,:NODENAME,:PARENTNODEID,:NODETYPE)";
				struSql.ParamFields=new ParamField[]
				{
					new ParamField(":NODEID","NODEID"),
					new ParamField(":NODENAME","NODENAME"),
					new ParamField(":PARENTNODEID","PARENTNODEID"),
					new ParamField(":NODETYPE","NODETYPE")
				}
				;
				int res;
				// Runs one statement per row. A row that affects zero rows stops the loop, and the
				// statements already run for earlier rows stay executed.
				foreach(DataRow row in entityData.Tables["T_CODEXNODES"].Rows)
				{
					res=data.ExecuteNonQuery(row,struSql);
					// This exception is caught just below and wrapped again, so the caller gets a
					// LogonException whose inner exception is also a LogonException.
					if(res==0)
					{
						throw new LogonException("药典节点没有新增成功！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region public void updateEntity(DataSet entityData)
		/// <summary>
		/// @功能：把实体对象更新到数据库中
		/// @参数：包含实体对象的数据集
		/// @返回：无
		/// @异常：当插入数据失败时引发异常
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql=new SqlStruct();
				// GetChanges returns null when nothing changed, and then no statement runs.
				// Otherwise only the Added, Deleted and Modified rows are copied, so unchanged
				// rows are never sent.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
				{
					return;
				}
				foreach(DataRow row in changes.Tables["T_CODEXNODES"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							struSql.SqlString ="INSERT INTO T_CODEXNODES (NODEID,NODENAME,PARENTNODEID,NODETYPE) values (:NODEID,:NODENAME,:PARENTNODEID,:NODETYPE)";
							struSql.ParamFields=new ParamField[]
							{
								new ParamField(":NODEID","NODEID"),
								new ParamField(":NODENAME","NODENAME"),
								new ParamField(":PARENTNODEID","PARENTNODEID"),
								new ParamField(":NODETYPE","NODETYPE")
							}
							;
							int res;
							res=data.ExecuteNonQuery(row,struSql);
							if(res==0)
							{
								throw new LogonException("药典节点没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							struSql.SqlString ="DELETE from T_CODEXNODES WHERE NODEID=:NODEID";
							struSql.ParamFields=new ParamField[]
							{
								new ParamField(":NODEID","NODEID")
							}
							;
							// The current values of a deleted row cannot be read, so RejectChanges
							// restores its original values and NODEID can be bound. This acts on
							// the copy made by GetChanges, so the caller's entityData keeps its
							// deleted row.
							row.RejectChanges();
							int res1;
							res1=data.ExecuteNonQuery(row,struSql);
							if(res1==0)
							{
								throw new LogonException("药典节点没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// NODEID is used only to find the row and is never changed by this
							// statement.
							struSql.SqlString="UPDATE T_CODEXNODES SET NODENAME=:NODENAME,PARENTNODEID=:PARENTNODEID,NODETYPE=:NODETYPE WHERE NODEID=:NODEID";
							struSql.ParamFields=new ParamField[]
							{
								new ParamField(":NODENAME","NODENAME"),
								new ParamField(":PARENTNODEID","PARENTNODEID"),
								new ParamField(":NODETYPE","NODETYPE"),
								new ParamField(":NODEID","NODEID")
							}
							;
							int res2;
							res2=data.ExecuteNonQuery(row,struSql);
							if(res2==0)
							{
								throw new LogonException("药典节点没有更新成功！");
							}
							break;
						// Unchanged and Detached rows need no statement.
						default:
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region public void deleteEntity(DataSet entityData)
		/// <summary>
		/// @功能：把实体对象从数据库中删除
		/// @参数：包含实体对象的数据集
		/// @返回：无
		/// @异常：当插入数据失败时引发异常
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql =new SqlStruct();
				struSql.SqlString ="DELETE from T_CODEXNODES WHERE NODEID=:NODEID";
				struSql.ParamFields=new ParamField[]
				{
					new ParamField(":NODEID","NODEID")
				}
				;
				int res;
				// Every row in the table is deleted by its NODEID, whatever its RowState.
				foreach(DataRow row in entityData.Tables["T_CODEXNODES"].Rows)
				{
					res=data.ExecuteNonQuery(row,struSql);
					if(res==0)
					{
						throw new LogonException("药典节点没有删除成功！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region public DataSet FindByPrimaryKey(object strKeyValue)
		/// <summary>
		/// @功能：按主键取得实体对象
		/// @参数：主键的值
		/// @返回：数据集
		/// @异常：
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struSql =new SqlStruct();
				string selectText="";
				selectText="SELECT T_CODEXNODES.NODEID,T_CODEXNODES.NODENAME,T_CODEXNODES.PARENTNODEID,T_CODEXNODES.NODETYPE from T_CODEXNODES WHERE NODEID=:NODEID";
				QueryParameterCollection queryParam=new QueryParameterCollection(1);
				// The key is passed as is, and the filled CodexNodesData is returned even when no
				// row matches.
				queryParam.Add(":NODEID",strKeyValue);
				CodexNodesData api=new CodexNodesData();
				data.ExecuteDataset(selectText,queryParam,(DataSet)api,"T_CODEXNODES");
				return api;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion	
		#region public DataSet FindByPrimaryKey(ArrayList KeyValue)
		/// <summary>
		/// @功能：按主键取得实体
		/// @参数：主键的值：如果是多个请用ArrayList封装。
		/// @返回：数据集
		/// @异常：
		/// </summary>	
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct struSql =new SqlStruct();
				string selectText="";
				selectText="SELECT T_CODEXNODES.NODEID,T_CODEXNODES.NODENAME,T_CODEXNODES.PARENTNODEID,T_CODEXNODES.NODETYPE from T_CODEXNODES WHERE NODEID=:NODEID";
				QueryParameterCollection queryParam=new QueryParameterCollection(1);
				// Only the first element is used as NODEID. An empty list throws
				// ArgumentOutOfRangeException, which is then wrapped.
				queryParam.Add(":NODEID",KeyValue[0]);
				CodexNodesData api=new CodexNodesData();
				data.ExecuteDataset(selectText,queryParam,(DataSet)api,"T_CODEXNODES");
				return api;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region public DataSet FindByPrimaryKey(string KeyValue)
		/// <summary>
		/// @功能：按主键取得实体对象
		/// @参数：主键的值
		/// @返回：数据集
		/// @异常：
		/// </summary>
		public DataSet FindByPrimaryKey(string KeyValue)
		{
			try
			{
				string selectText="";
				selectText="SELECT T_CODEXNODES.NODEID,T_CODEXNODES.NODENAME,T_CODEXNODES.PARENTNODEID,T_CODEXNODES.NODETYPE from T_CODEXNODES WHERE NODEID=:NODEID";
				QueryParameterCollection queryParam=new QueryParameterCollection(1);
				queryParam.Add(":NODEID",KeyValue);
				CodexNodesData api=new CodexNodesData();
				data.ExecuteDataset(selectText,queryParam,(DataSet)api,"T_CODEXNODES");
				return api;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region public DataSet FindAll()
		/// <summary>
		/// @功能：取得所有记录
		/// @参数：无
		/// @返回：数据集
		/// @异常：
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string selectText="";
				DataSet dst=new DataSet();
				// SELECT * returns every column the table has. The result goes into an untyped
				// DataSet rather than a CodexNodesData, unlike the key lookups.
				selectText ="SELECT * FROM T_CODEXNODES ";
				data.ExecuteDataset(selectText,dst,"T_CODEXNODES");
				return dst;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
	}
}
