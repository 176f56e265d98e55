/*
 * Reads and writes the node-level rows of table T_CODEXNODESLEVEL, keyed by NODELEVEL and carrying
 * NODETYPE and TYPELENGTH. Each write method builds a SqlStruct holding a parameterised statement
 * and ParamField bindings, then runs it once per DataRow through the injected IDataAccess. A zero
 * affected-row count throws. Every failure, including those raised inside the try blocks, is
 * rethrown as a LogonException that carries the original message. The read methods fill a new
 * CodexNodesLevelData and return it.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class CodexNodesLevelDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; every method uses it, so an instance built with the
		/// parameterless constructor fails on its first call.
		/// </summary>
		private IDataAccess data;
		public CodexNodesLevelDAO()
		{
		}
		public CodexNodesLevelDAO(IDataAccess data)
		{
			this.data=data;
		}

		#region 新增实体
		/// <summary>
		/// 插入实体
		/// </summary>
		/// <param name="entityData">对应于实体的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="INSERT INTO T_CODEXNODESLEVEL (NODELEVEL,NODETYPE,TYPELENGTH) "+
					"values (:NODELEVEL,:NODETYPE,:TYPELENGTH)";
				// Each ParamField names a statement placeholder and the row column of the same
				// name, so one SqlStruct serves every row in the loop.
				ParamField[] pField=new ParamField[3];
				pField[0]=new ParamField(":NODELEVEL","NODELEVEL");
				pField[1]=new ParamField(":NODETYPE","NODETYPE");
				pField[2]=new ParamField(":TYPELENGTH","TYPELENGTH");
				sql.ParamFields=pField;
				// Every row is sent whatever its RowState, so unchanged rows are inserted again.
				// Rows ahead of a failing one have already been executed when the exception is
				// thrown.
				foreach(DataRow dr in entityData.Tables["T_CODEXNODESLEVEL"].Rows)
				{
					int num=data.ExecuteNonQuery(dr,sql);
					if(num==0)
						throw new LogonException("药典节点级别没有新增成功！");
				}
			}
			catch (System.Exception ex)
			{
				// The LogonException thrown above for a zero count lands here too and is wrapped
				// again with the same message.
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="entityData">对应于实体的数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, or null
				// when nothing changed, so the caller's DataSet is left as it is.
				DataSet changes=entityData.GetChanges();
				if (changes==null)
					return;
				foreach(DataRow dr in changes.Tables["T_CODEXNODESLEVEL"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							// The one SqlStruct is shared by all rows, so each case sets both
							// SqlString and ParamFields before executing.
							sql.SqlString="INSERT INTO T_CODEXNODESLEVEL (NODELEVEL,NODETYPE,TYPELENGTH) "+
								"values (:NODELEVEL,:NODETYPE,:TYPELENGTH)";
							ParamField[] pField=new ParamField[3];
							pField[0]=new ParamField(":NODELEVEL","NODELEVEL");
							pField[1]=new ParamField(":NODETYPE","NODETYPE");
							pField[2]=new ParamField(":TYPELENGTH","TYPELENGTH");
							sql.ParamFields=pField;
							int numb=data.ExecuteNonQuery(dr,sql);
							if(numb==0)
								throw new LogonException("药典节点级别没有新增成功！");
							break;
						case DataRowState.Deleted:
							sql.SqlString="DELETE T_CODEXNODESLEVEL WHERE NODELEVEL=:NODELEVEL";
							ParamField[] pField1=new ParamField[1];
							pField1[0]=new ParamField(":NODELEVEL","NODELEVEL");
							sql.ParamFields=pField1;
							// The current values of a Deleted row cannot be read, so RejectChanges
							// restores its original values and NODELEVEL can be bound. This
							// changes only the copy from GetChanges.
							dr.RejectChanges();
							int num=data.ExecuteNonQuery(dr,sql);
					 		if(num==0)
								throw new LogonException("药典节点级别没有删除成功！");
							break;
						case DataRowState.Modified:
							sql.SqlString="UPDATE T_CODEXNODESLEVEL SET NODETYPE=:NODETYPE,TYPELENGTH=:TYPELENGTH WHERE NODELEVEL=:NODELEVEL";
							// Bindings are listed in the order the placeholders appear in the
							// UPDATE, with the key last.
							ParamField[] pField2=new ParamField[3];
							pField2[0]=new ParamField(":NODETYPE","NODETYPE");
							pField2[1]=new ParamField(":TYPELENGTH","TYPELENGTH");
							pField2[2]=new ParamField(":NODELEVEL","NODELEVEL");
							sql.ParamFields=pField2;
							int numUpdate=data.ExecuteNonQuery(dr,sql);
							if(numUpdate==0)
								throw new LogonException("药典节点级别没有更新成功！");
							break;
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 删除实体
		/// <summary>
		/// 删除一个实体
		/// </summary>
		/// <param name="entityData">对应于实体的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="DELETE T_CODEXNODESLEVEL WHERE NODELEVEL=:NODELEVEL";
				ParamField[] pField=new ParamField[1];
				pField[0]=new ParamField(":NODELEVEL","NODELEVEL");
				sql.ParamFields=pField;
				foreach(DataRow dr in entityData.Tables["T_CODEXNODESLEVEL"].Rows)
				{
					int num=data.ExecuteNonQuery(dr,sql);
					if(num==0)
						throw new LogonException("药典节点级别没有删除成功！");
				}
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据主键查询实体
		/// <summary>
		/// 根据主键查询实体
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>返回对应于实体的数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection parms;
				// Fills a new, empty typed dataset under the table name T_CODEXNODESLEVEL and
				// returns it.
				CodexNodesLevelData voFind=new CodexNodesLevelData();
				strSql="SELECT T_CODEXNODESLEVEL.NODELEVEL,T_CODEXNODESLEVEL.NODETYPE,T_CODEXNODESLEVEL.TYPELENGTH "+
					   "from T_CODEXNODESLEVEL WHERE NODELEVEL=:NODELEVEL";
				parms=new QueryParameterCollection(1);
				parms.Add(":NODELEVEL",strKeyValue);
				data.ExecuteDataset(strSql,parms,voFind,"T_CODEXNODESLEVEL");
				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//查询指定的节点级别
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string strSql="";
				QueryParameterCollection parms;
				CodexNodesLevelData voFind=new CodexNodesLevelData();
				strSql="SELECT T_CODEXNODESLEVEL.NODELEVEL,T_CODEXNODESLEVEL.NODETYPE,T_CODEXNODESLEVEL.TYPELENGTH "+
					"from T_CODEXNODESLEVEL WHERE NODELEVEL=:NODELEVEL";
				parms=new QueryParameterCollection(1);
				// Only the first element is used. An empty or null list throws, and the error
				// comes back as a LogonException.
				parms.Add(":NODELEVEL",KeyValue[0]);
				data.ExecuteDataset(strSql,parms,voFind,"T_CODEXNODESLEVEL");
				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion

		#region 输出所有实体
		/// <summary>
		/// 输出所有实体
		/// </summary>
		/// <returns>返回对应于实体的数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				string strSql="";
				CodexNodesLevelData voFind=new CodexNodesLevelData();
				// Rows come back sorted by NODELEVEL.
				strSql="SELECT * FROM T_CODEXNODESLEVEL ORDER BY NODELEVEL";
				data.ExecuteDataset(strSql,voFind,"T_CODEXNODESLEVEL");
				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 删除所有实体
		/// <summary>
		/// 删除整个表的数据
		/// </summary>
		public void DeleteAll()
		{
			try
			{
				string strSql="";
				strSql="DELETE FROM T_CODEXNODESLEVEL";
				// The affected-row count is not checked, so running this on an empty table
				// succeeds.
				data.ExecuteNonQuery(strSql);
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 返回类型长度
		/// <summary>
		/// 返回类型长度
		/// </summary>
		/// <returns>返回字符串值</returns>
		public string FindTypeLength(string nodeType)
		{
			try
			{
				string strSql="";
				string reVal=string.Empty;
				strSql="SELECT TYPELENGTH from T_CODEXNODESLEVEL WHERE NODETYPE=:NODETYPE";
				QueryParameterCollection parms=new QueryParameterCollection(1);
				parms.Add(":NODETYPE",nodeType);
				// A null result from ExecuteScalar becomes an empty string through
				// Convert.ToString rather than an exception.
				reVal=Convert.ToString(data.ExecuteScalar(strSql,parms));
				return reVal;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
