/*
 * Reads and writes T_ROLE rows through the IDataAccess passed to the constructor. Each write
 * method walks the T_ROLE table of the caller's DataSet and hands every chosen row to
 * ExecuteNonQuery, together with a SqlStruct whose parameter list pairs each :NAME placeholder
 * with the column of the same name. Each read method fills a new RoleData under the table name
 * T_ROLE and returns it. Every method catches any failure, including its own zero-rows-affected
 * checks, and throws a new LogonException with the same message, so callers only ever see that
 * exception type.
 */
using System;
using System.Data;
using Sylatro.Data;			//引入数据层
using Sylatro.ExceptionManagement;	//异常处理类
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// RoleDAO 的摘要说明。
	/// </summary>
	public class RoleDAO:IEntityDAO 
	{
		/// <summary>
		/// Data layer used by every query; only the one-argument constructor assigns it.
		/// </summary>
		private IDataAccess data;
		
		/// <summary>
		/// Leaves data unassigned, so the read and write methods rely on the other constructor
		/// having been used.
		/// </summary>
		public RoleDAO()
		{
		}

		public RoleDAO(IDataAccess data)
		{
			this.data = data;//数据库访问数据层
		}
		
		/// <summary>
		/// 向数据表插入一条记录（插入操作）
		/// </summary>
		/// <param name="entityData">使用实体类的数据的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SS=new SqlStruct();
				// The DataSet must hold a table named T_ROLE that has all seven columns named in
				// the parameter list below.
				SS.SqlString = "INSERT INTO T_ROLE (ROLEID,CODENO,ROLE,SPELLNO,COMMENTARY,CUSTOMNO,STROKENO) values (:ROLEID,:CODENO,:ROLE,:SPELLNO,:COMMENTARY,:CUSTOMNO,:STROKENO)";
				SS.ParamFields=new ParamField[]{new ParamField(":ROLEID","ROLEID"),new ParamField(":CODENO","CODENO"),new ParamField(":ROLE","ROLE"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":COMMENTARY","COMMENTARY"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO")};
			
				foreach (DataRow row in entityData.Tables["T_ROLE"].Rows)
				{
					// Only Added rows are written; Unchanged, Modified and Deleted rows are
					// skipped, so a DataSet with no new rows sends nothing.
					if (row.RowState==DataRowState.Added)
					{
						int rowsAffected=data.ExecuteNonQuery(row,SS);
						// A zero count stops the loop with an exception; rows earlier in the table
						// have already been sent by then.
						if(rowsAffected==0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch(Exception ee)
			{
				// The new exception keeps the inner message, so the "not added" text thrown above
				// reaches the caller unchanged.
				throw new LogonException(ee.Message,ee);
			}
		}

		/// <summary>
		/// 更新数据表中的记录（插入，更新，删除操作）
		/// </summary>
		/// <param name="entityData">使用实体类的数据的DataSet</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SS=new SqlStruct();
				// Walks every row of the caller's table; rows whose state is not Added, Deleted or
				// Modified match no case and are passed over.
				foreach (DataRow row in entityData.Tables["T_ROLE"].Rows)
				{
					switch (row.RowState)
					{
							//增加一条新记录
						case DataRowState.Added:
							SS.SqlString = "INSERT INTO T_ROLE (ROLEID,CODENO,ROLE,SPELLNO,COMMENTARY,CUSTOMNO,STROKENO) values (:ROLEID,:CODENO,:ROLE,:SPELLNO,:COMMENTARY,:CUSTOMNO,:STROKENO)";
							SS.ParamFields=new ParamField[]{new ParamField(":ROLEID","ROLEID"),new ParamField(":CODENO","CODENO"),new ParamField(":ROLE","ROLE"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":COMMENTARY","COMMENTARY"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO")};
							int rowsAffected1=data.ExecuteNonQuery(row,SS);
							if(rowsAffected1==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
							
							//删除一条记录
						case DataRowState.Deleted:
							SS.SqlString = "DELETE FROM T_ROLE WHERE ROLEID=:ROLEID";
							SS.ParamFields=new ParamField[]{new ParamField(":ROLEID","ROLEID")};
							// The current values of a Deleted row cannot be read; RejectChanges
							// restores its original values so ROLEID can be taken from it. It also
							// leaves that row in the caller's DataSet as Unchanged rather than
							// Deleted.
							row.RejectChanges();  
							int rowsAffected2=data.ExecuteNonQuery(row,SS);
							if(rowsAffected2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}							
							break;
							
							//修改一条记录
						case DataRowState.Modified :
							SS.SqlString = "UPDATE T_ROLE SET CODENO=:CODENO,ROLE=:ROLE,SPELLNO=:SPELLNO,COMMENTARY=:COMMENTARY,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO WHERE ROLEID=:ROLEID";
							// ROLEID is listed last, in the same place it has in the WHERE clause,
							// and is matched on but never set.
							SS.ParamFields=new ParamField[]{new ParamField(":CODENO","CODENO"),new ParamField(":ROLE","ROLE"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":COMMENTARY","COMMENTARY"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":ROLEID","ROLEID")};
							int rowsAffected3=data.ExecuteNonQuery(row,SS);
							if(rowsAffected3==0)
							{
								throw new LogonException("记录没有更新成功！");
							}							
							break;
					}
				}
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}

		/// <summary>
		/// 从数据表删除一条记录（删除操作）
		/// </summary>
		/// <param name="entityData">使用实体类的数据的DataSet</param>
		public  void deleteEntity(DataSet entityData)
		{
			try
			{

				SqlStruct SS=new SqlStruct();

				SS.SqlString = "DELETE FROM T_ROLE WHERE ROLEID=:ROLEID";
				SS.ParamFields=new ParamField[]{new ParamField(":ROLEID","ROLEID")};
				
				// Each row is deleted by its ROLEID whatever its RowState. For example, a table
				// with three rows sends three DELETEs and throws on the first one that matches
				// nothing.
				foreach (DataRow row in entityData.Tables["T_ROLE"].Rows)
				{
					int rowsAffected=data.ExecuteNonQuery(row,SS);
					if(rowsAffected==0)
					{
						throw new LogonException("记录没有删除成功！");
					}					
				}
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}

		/// <summary>
		/// 按ROLEID关键字查找指定记录
		/// </summary>
		/// <param name="strKeyValue">关键字</param> 
		/// <returns>符合关键字条件的DataSet记录集</returns>
		/// <remarks>
		/// eg：我定义的关键字为“角色ID”则SQL条件语句为"WHERE ROLEID= ##"
		/// </remarks>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				QueryParameterCollection QPC;
				
				EntityData.His.Common.RoleData  ds = new EntityData.His.Common.RoleData();	//实体类
				
				strSqlString = "SELECT T_ROLE.ROLEID,T_ROLE.CODENO,T_ROLE.ROLE,T_ROLE.SPELLNO,T_ROLE.COMMENTARY,T_ROLE.CUSTOMNO,T_ROLE.STROKENO"+
					" from T_ROLE"+
					" WHERE ROLEID=:ROLEID";
				
				//创建关键字集合对象
				QPC=new QueryParameterCollection(1);
				// The key is passed in as given; a key with no match adds no rows to the result.
				QPC.Add(":ROLEID",strKeyValue);	
				data.ExecuteDataset(strSqlString,QPC,ds,"T_ROLE");
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
		
		/// <summary>
		/// 按ROLEID关键字查找指定记录
		/// </summary>
		/// <param name="KeyValue">关键字</param> 
		/// <returns>符合关键字条件的DataSet记录集</returns>
		/// <remarks>
		/// eg：我定义的关键字为“角色ID”则SQL条件语句为"WHERE ROLEID= ##"。KeyValue 的顺序必须与您定义的关键字相一致
		/// </remarks>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				QueryParameterCollection QPC;
				
				EntityData.His.Common.RoleData  ds = new EntityData.His.Common.RoleData();	//实体类
				
				strSqlString = "SELECT T_ROLE.ROLEID,T_ROLE.CODENO,T_ROLE.ROLE,T_ROLE.SPELLNO,T_ROLE.COMMENTARY,T_ROLE.CUSTOMNO,T_ROLE.STROKENO"+
								" from T_ROLE"+
								" WHERE ROLEID=:ROLEID";
				
				//创建关键字集合对象
				QPC=new QueryParameterCollection(1);
				// Only the first element is used and any others are ignored; an empty list throws
				// ArgumentOutOfRangeException, which is rewrapped below.
				QPC.Add(":ROLEID",KeyValue[0]);	
				data.ExecuteDataset(strSqlString,QPC,ds,"T_ROLE");
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
		
		/// <summary>
		/// 查找全部记录
		/// </summary>
		/// <remarks>
		/// eg：该表共有7个字段，分别为ROLEID,CODENO,ROLE,SPELLNO,COMMENTARY,CUSTOMNO,STROKENO，按ROLEID排序
		/// </remarks>
		/// <returns>返回DataSet</returns> 
		public DataSet FindAll()
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				
				EntityData.His.Common.RoleData  ds = new EntityData.His.Common.RoleData();	//实体类
				
				
				strSqlString = "SELECT T_ROLE.ROLEID,T_ROLE.CODENO,T_ROLE.ROLE,T_ROLE.SPELLNO,T_ROLE.COMMENTARY,T_ROLE.CUSTOMNO,T_ROLE.STROKENO from T_ROLE ORDER BY  ROLEID";
						
				// The query has no placeholders, so the overload without a
				// QueryParameterCollection is used; rows come back sorted by ROLEID.
				data.ExecuteDataset(strSqlString,ds,"T_ROLE");
				
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
	}
}
