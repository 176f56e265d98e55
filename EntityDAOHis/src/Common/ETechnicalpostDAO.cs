/*
 * Reads and writes rows of the E_TECHNICALPOST table through an IDataAccess given to the
 * constructor, binding each SQL parameter to the row column of the same name through ParamField
 * pairs. The write methods walk the E_TECHNICALPOST table of the caller's DataSet and run one
 * statement per row, treating zero affected rows as failure; updateEntity chooses INSERT, DELETE
 * or UPDATE from each row's RowState. The query methods fill a new ETechnicalpostData under the
 * table name E_TECHNICALPOST. Every method wraps any exception in a LogonException carrying the
 * original message.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// ETechnicalpostDao.cs
	/// </summary>
	public class ETechnicalpostDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor; with the parameterless constructor it stays
		/// null, so every data call throws NullReferenceException, which the methods rewrap as
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		public ETechnicalpostDAO()
		{
		}

		public ETechnicalpostDAO(IDataAccess data)
		{	
			this.data = data;
		}
	
		/// <summary>
		///向数据库里增加一条新记录
		///</summary>
		///<param name ="entityData">要插入的数据集</param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct s = new SqlStruct();
				// Each ParamField below pairs a parameter in this statement with the row column of
				// the same name, so a column missing from the row's table cannot be bound.
				s.SqlString = "INSERT INTO E_TECHNICALPOST (COMMENTARY,TECHNICALPOSTORDER,TECHNICALPOSTID,TECHNICALPOST,MARKID,POSTTYPE,POSTRANK " + 
				              " ,REGISTERTYPEID,CANQUEUE) values " +
				              "(@COMMENTARY,@TECHNICALPOSTORDER,@TECHNICALPOSTID,@TECHNICALPOST,@MARKID,@POSTTYPE,@POSTRANK" +
				              " ,@REGISTERTYPEID,@CANQUEUE)";
				s.ParamFields = new ParamField[]{
				new ParamField("@COMMENTARY","COMMENTARY"),
				new ParamField("@TECHNICALPOSTORDER","TECHNICALPOSTORDER"),
				new ParamField("@TECHNICALPOSTID","TECHNICALPOSTID"),
				new ParamField("@TECHNICALPOST","TECHNICALPOST"),
				new ParamField("@MARKID","MARKID"),
      				new ParamField("@POSTTYPE","POSTTYPE"),
      				new ParamField("@POSTRANK","POSTRANK"),
				
      				new ParamField("@REGISTERTYPEID","REGISTERTYPEID"),
      				new ParamField("@CANQUEUE","CANQUEUE")};
				
				int result;
				// Every row is executed whatever its RowState; the first row that affects nothing
				// stops the loop, and this method does not undo the rows already inserted.
				foreach(DataRow r in entityData.Tables["E_TECHNICALPOST"].Rows)
				{
					result = (int)data.ExecuteNonQuery(r,s);
					if(result == 0)
					{
						// This throw lands in the catch below, so the caller gets a LogonException
						// wrapping this one with the same message.
						throw new LogonException("记录没有新增成功！");
					}
				}	
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
				
		/// <summary>
		///更新数据库里的一条记录
		///</summary>
		///<param name ="entityData">数据集</param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct s = new SqlStruct();

				int result;
				// GetChanges copies only Added, Deleted and Modified rows and returns null when
				// there are none, so an unedited DataSet does no database work.
				DataSet changes = entityData.GetChanges();
				if(changes == null)
				{
					return;
				}
				foreach(DataRow r in changes.Tables["E_TECHNICALPOST"].Rows)
				{
					// Unchanged rows are not in the copy, and the switch has no default, so any
					// other state is skipped silently.
					switch(r.RowState)
					{	
						case DataRowState.Added:
							s.SqlString = "INSERT INTO E_TECHNICALPOST (COMMENTARY,TECHNICALPOSTORDER,TECHNICALPOSTID,TECHNICALPOST,MARKID,POSTTYPE,POSTRANK " + 
							              " ,REGISTERTYPEID,CANQUEUE) values " +
							              "(@COMMENTARY,@TECHNICALPOSTORDER,@TECHNICALPOSTID,@TECHNICALPOST,@MARKID,@POSTTYPE,@POSTRANK" +
							              " ,@REGISTERTYPEID,@CANQUEUE)";
							s.ParamFields = new ParamField[]{
							new ParamField("@COMMENTARY","COMMENTARY"),
							new ParamField("@TECHNICALPOSTORDER","TECHNICALPOSTORDER"),
							new ParamField("@TECHNICALPOSTID","TECHNICALPOSTID"),
							new ParamField("@TECHNICALPOST","TECHNICALPOST"),
							new ParamField("@MARKID","MARKID"),
							new ParamField("@POSTTYPE","POSTTYPE"),
							new ParamField("@POSTRANK","POSTRANK"),
	
							new ParamField("@REGISTERTYPEID","REGISTERTYPEID"),
							new ParamField("@CANQUEUE","CANQUEUE")};
							
							result = (int)data.ExecuteNonQuery(r,s);
							if(result == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							s.SqlString = "DELETE FROM E_TECHNICALPOST WHERE TECHNICALPOSTID=@TECHNICALPOSTID";
							s.ParamFields = new ParamField[]{new ParamField("@TECHNICALPOSTID","TECHNICALPOSTID")};
							// A Deleted row's current values cannot be read; RejectChanges
							// restores the original values so TECHNICALPOSTID can be bound. It
							// acts on the GetChanges copy, so the caller's row stays Deleted.
							r.RejectChanges();
							result = (int)data.ExecuteNonQuery(r,s);
							if(result == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// TECHNICALPOSTID appears only in the WHERE clause, so this statement
							// never changes a post's key; its parameter is listed last to match.
							s.SqlString = "UPDATE E_TECHNICALPOST SET COMMENTARY=@COMMENTARY,TECHNICALPOSTORDER=@TECHNICALPOSTORDER,TECHNICALPOST=@TECHNICALPOST " + 
							              " ,MARKID=@MARKID,POSTTYPE=@POSTTYPE,POSTRANK=@POSTRANK " +
							              " ,REGISTERTYPEID=@REGISTERTYPEID,CANQUEUE=@CANQUEUE WHERE TECHNICALPOSTID=@TECHNICALPOSTID";
							s.ParamFields = new ParamField[]{new ParamField("@COMMENTARY","COMMENTARY"),								                 
							new ParamField("@TECHNICALPOSTORDER","TECHNICALPOSTORDER"),
							new ParamField("@TECHNICALPOST","TECHNICALPOST"),
							new ParamField("@MARKID","MARKID"),
							new ParamField("@POSTTYPE","POSTTYPE"),
							new ParamField("@POSTRANK","POSTRANK"),
							new ParamField("@REGISTERTYPEID","REGISTERTYPEID"),
							new ParamField("@CANQUEUE","CANQUEUE"),
							new ParamField("@TECHNICALPOSTID","TECHNICALPOSTID")
							};

							result = (int)data.ExecuteNonQuery(r,s);
							if(result == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					 }
				}

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
							
			

		/// <summary>
		/// 删除给定条件删除数据库中的记录
		/// </summary>
		/// <param name="entityData">要删除的行的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct s = new SqlStruct();
				// Unlike updateEntity, every row in the table is deleted by key whatever its
				// RowState, and a key that matches nothing raises an error.
				s.SqlString = "DELETE FROM E_TECHNICALPOST WHERE TECHNICALPOSTID=@TECHNICALPOSTID";
				s.ParamFields = new ParamField[]{new ParamField("@TECHNICALPOSTID","TECHNICALPOSTID")};
				int result;
				foreach(DataRow r in entityData.Tables["E_TECHNICALPOST"].Rows)
				{
					result = (int)data.ExecuteNonQuery(r,s);
					if(result == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#region 通过主键查询
		/// <summary>
		/// 取数据集，主键查询
		/// </summary>
		/// <returns>DataSet类型结果集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct s = new SqlStruct();
				string nsqlstr = "";
				QueryParameterCollection para;
				EntityData.His.Common.ETechnicalpostData entityData = new EntityData.His.Common.ETechnicalpostData();
				// Plain SELECT * without the join used by FindAll, so the result has no
				// REGISTERCLASS column; an unknown key gives an empty table.
				nsqlstr = "SELECT * from E_TECHNICALPOST WHERE TECHNICALPOSTID=@TECHNICALPOSTID";
				para = new QueryParameterCollection(1);
				para.Add("@TECHNICALPOSTID",strKeyValue);
				data.ExecuteDataset(nsqlstr,para,entityData,"E_TECHNICALPOST");
				return entityData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion		 

		/// <summary>
		/// 取数据集，按职称查找数据
		/// </summary>
		/// <returns>DataSet类型结果集</returns>
		public DataSet FindByTechnicalpost(string Technicalpost)
		{
			try
			{
				SqlStruct s = new SqlStruct();
				string nsqlstr = "";
				QueryParameterCollection para;
				EntityData.His.Common.ETechnicalpostData entityData = new EntityData.His.Common.ETechnicalpostData();
				// Exact match on the post name, so several rows can come back if names repeat.
				nsqlstr = "SELECT * from E_TECHNICALPOST WHERE Technicalpost=@Technicalpost";
				para = new QueryParameterCollection(1);
				para.Add("@Technicalpost",Technicalpost);
				data.ExecuteDataset(nsqlstr,para,entityData,"E_TECHNICALPOST");
				return entityData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

         #region 通过主键集合查询
         /// <summary>
         /// 取数据集，主键查询
         /// </summary>
         /// <returns>DataSet类型结果集</returns>
         public DataSet FindByPrimaryKey(ArrayList KeyValue)
         {
             try
             {
                 SqlStruct s = new SqlStruct();
                 string nsqlstr = "";
                 QueryParameterCollection para;
                 EntityData.His.Common.ETechnicalpostData entityData = new EntityData.His.Common.ETechnicalpostData();
                 nsqlstr = "SELECT * from E_TECHNICALPOST WHERE TECHNICALPOSTID=@TECHNICALPOSTID";
                 para = new QueryParameterCollection(1);
                 // Only the first element is used: for a list holding 5 and 7 only post 5 is
                 // returned, and an empty list throws ArgumentOutOfRangeException, rewrapped as
                 // LogonException.
                 para.Add("@TECHNICALPOSTID", KeyValue[0]);
                 data.ExecuteDataset(nsqlstr, para, entityData, "E_TECHNICALPOST");
                 return entityData;

             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
         #endregion 

		/// <summary>
		/// 取数据集，全部查询
		/// </summary>
		/// <returns>DataSet类型结果集</returns>
		public DataSet FindAll()
		{
			try
			{
				string nsqlstr = "";
				EntityData.His.Common.ETechnicalpostData entityData = new EntityData.His.Common.ETechnicalpostData();
				// The LEFT JOIN keeps posts whose REGISTERTYPEID has no match in T_REGISTER_TYPE,
				// leaving REGISTERCLASS null for them.
				nsqlstr = " SELECT A.*,B.REGISTERCLASS FROM E_TECHNICALPOST A " + 
				          " LEFT JOIN T_REGISTER_TYPE B ON A.REGISTERTYPEID=B.REGISTERTYPEID ";
				// This overload takes no parameter collection, since the query has no parameters.
				data.ExecuteDataset(nsqlstr,entityData,"E_TECHNICALPOST");
				return entityData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}

	}
}
