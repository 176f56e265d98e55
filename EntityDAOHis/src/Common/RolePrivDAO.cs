/*
 * Reads and writes T_ROLE_PRIVILEGE rows, which tie a ROLEID to a menu NODEID with toolbar
 * settings, through the IDataAccess passed to the constructor. Write methods walk the
 * T_ROLE_PRIVILEGE table of the caller's DataSet and send each chosen row to ExecuteNonQuery,
 * using a SqlStruct that pairs :NAME placeholders with columns of the same name. A row is
 * identified by PRIVID and ROLEID together. Read methods join T_WHOLEMENU on NODEID to add the
 * node's name, plug-in, image, comment and type, and fill a new RolePrivData under the table name
 * T_ROLE_PRIVILEGE. Failures reach the caller as LogonException carrying the original message.
 */
using System;
using System.Data;
using Sylatro.Data;			//引入数据层
using Sylatro.ExceptionManagement;	//异常处理类
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// RolePrivDAO 的摘要说明。
	/// </summary>
	public class RolePrivDAO:IEntityDAO
	{
		/// <summary>
		/// Data layer used by every query; only the one-argument constructor assigns it.
		/// </summary>
		private IDataAccess data;
		
		public RolePrivDAO()
		{
		}

		public RolePrivDAO(IDataAccess data)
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
				SS.SqlString = "INSERT INTO T_ROLE_PRIVILEGE (PRIVID,NODEID,PARENTNODE,ISENDNODE,ROLEID,ISTOOLBAR,BARCAPTION,BARORDER) values (:PRIVID,:NODEID,:PARENTNODE,:ISENDNODE,:ROLEID,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
				// The caller's table must have all eight columns named in this parameter list.
				SS.ParamFields=new ParamField[]{new ParamField(":PRIVID","PRIVID"),new ParamField(":NODEID","NODEID"),new ParamField(":PARENTNODE","PARENTNODE"),new ParamField(":ISENDNODE","ISENDNODE"),new ParamField(":ROLEID","ROLEID"),new ParamField(":ISTOOLBAR","ISTOOLBAR"),new ParamField(":BARCAPTION","BARCAPTION"),new ParamField(":BARORDER","BARORDER")};
			
				foreach (DataRow row in entityData.Tables["T_ROLE_PRIVILEGE"].Rows)
				{
					// Only Added rows are inserted; rows in every other state are skipped.
					if (row.RowState==DataRowState.Added)
					{
						int rowsAffected=data.ExecuteNonQuery(row,SS);
						if(rowsAffected==0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch(Exception ee)
			{
				// Rewraps any failure, including the "not added" exception above, while keeping
				// its message.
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
				// GetChanges copies only the Added, Deleted and Modified rows. So, unlike the loop
				// in RoleDAO, this loop never sees Unchanged rows, and the RejectChanges below
				// acts on the copy rather than on the caller's rows.
				foreach (DataRow row in entityData.GetChanges().Tables["T_ROLE_PRIVILEGE"].Rows)
				{
					switch (row.RowState)
					{
							//增加一条新记录
						case DataRowState.Added:
							SS.SqlString = "INSERT INTO T_ROLE_PRIVILEGE (PRIVID,NODEID,PARENTNODE,ISENDNODE,ROLEID,ISTOOLBAR,BARCAPTION,BARORDER) values (:PRIVID,:NODEID,:PARENTNODE,:ISENDNODE,:ROLEID,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
							SS.ParamFields=new ParamField[]{new ParamField(":PRIVID","PRIVID"),new ParamField(":NODEID","NODEID"),new ParamField(":PARENTNODE","PARENTNODE"),new ParamField(":ISENDNODE","ISENDNODE"),new ParamField(":ROLEID","ROLEID"),new ParamField(":ISTOOLBAR","ISTOOLBAR"),new ParamField(":BARCAPTION","BARCAPTION"),new ParamField(":BARORDER","BARORDER")};
							int rowsAffected1=data.ExecuteNonQuery(row,SS);
							if(rowsAffected1==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
							
							//删除一条记录
						case DataRowState.Deleted:
							// Both key columns are needed, because one PRIVID alone is not matched
							// without its ROLEID.
							SS.SqlString = "DELETE FROM T_ROLE_PRIVILEGE WHERE PRIVID=:PRIVID AND ROLEID = :ROLEID";
							SS.ParamFields=new ParamField[]{new ParamField(":PRIVID","PRIVID"),new ParamField(":ROLEID","ROLEID")};
							// Restores the Deleted row's original values so that PRIVID and ROLEID
							// can be read for the parameters.
							row.RejectChanges();  
							int rowsAffected2=data.ExecuteNonQuery(row,SS);
							if(rowsAffected2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}							
							break;
							
							//修改一条记录
						case DataRowState.Modified :
							// PRIVID and ROLEID are only matched on and never set, so this path
							// cannot move a privilege to another role.
							SS.SqlString = "UPDATE T_ROLE_PRIVILEGE SET NODEID=:NODEID,PARENTNODE=:PARENTNODE,ISENDNODE=:ISENDNODE,ISTOOLBAR=:ISTOOLBAR,BARCAPTION=:BARCAPTION,BARORDER=:BARORDER WHERE PRIVID=:PRIVID AND ROLEID = :ROLEID";
							// The key parameters come last, in the same order as in the WHERE
							// clause.
							SS.ParamFields=new ParamField[]{new ParamField(":NODEID","NODEID"),new ParamField(":PARENTNODE","PARENTNODE"),new ParamField(":ISENDNODE","ISENDNODE"),new ParamField(":ISTOOLBAR","ISTOOLBAR"),new ParamField(":BARCAPTION","BARCAPTION"),new ParamField(":BARORDER","BARORDER"),new ParamField(":PRIVID","PRIVID"),new ParamField(":ROLEID","ROLEID")};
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

				SS.SqlString = "DELETE FROM T_ROLE_PRIVILEGE WHERE PRIVID=:PRIVID AND ROLEID=:ROLEID";
				SS.ParamFields=new ParamField[]{new ParamField(":PRIVID","PRIVID"),new ParamField(":ROLEID","ROLEID")};
				
				// Deletes each row by PRIVID and ROLEID, whatever its RowState; the first row that
				// matches nothing throws and stops the loop.
				foreach (DataRow row in entityData.Tables["T_ROLE_PRIVILEGE"].Rows)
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
		/// 按单个关键字查找指定记录
		/// </summary>
		/// <param name="key">关键字</param> 
		/// <returns>始终返回null</returns>
		/// 该功能已作废
		public DataSet FindByPrimaryKey(object key)
		{
			// Always returns null; lookups by key go through the ArrayList overload, since the key
			// spans two columns.
			return null;
		}
		
		/// <summary>
		/// 按PRIVID关键字查找指定记录
		/// </summary>
		/// <param name="KeyValue">关键字</param> 
		/// <returns>符合关键字条件的DataSet记录集</returns>
		/// <remarks>
		/// eg：我定义的关键字为“权限ID,角色ID”则SQL条件语句为"WHERE PRIVID= ## and ROLEID= ##"。KeyValue 的顺序必须与您定义的关键字相一致
		/// </remarks>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				QueryParameterCollection QPC;
				
				EntityData.His.Common.RolePrivData  ds = new EntityData.His.Common.RolePrivData();	//实体类
				
				
				// Inner join: a privilege whose NODEID has no row in T_WHOLEMENU is left out of
				// the result.
				strSqlString = "SELECT T_ROLE_PRIVILEGE.PRIVID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.PLUGINID,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_ROLE_PRIVILEGE.NODEID,T_ROLE_PRIVILEGE.PARENTNODE,T_ROLE_PRIVILEGE.ISENDNODE,T_ROLE_PRIVILEGE.ROLEID,T_ROLE_PRIVILEGE.ISTOOLBAR,T_ROLE_PRIVILEGE.BARCAPTION,T_ROLE_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE"+
								" from T_ROLE_PRIVILEGE,T_WHOLEMENU"+
								" WHERE PRIVID=:PRIVID AND T_ROLE_PRIVILEGE.ROLEID=:ROLEID AND T_ROLE_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID";
						
				
				//创建关键字集合对象
				QPC=new QueryParameterCollection(2);
				// KeyValue must hold PRIVID at index 0 and ROLEID at index 1. A list with fewer
				// than two elements throws, which is rewrapped below; any extra elements are
				// ignored.
				QPC.Add(":PRIVID",KeyValue[0]);	
				QPC.Add(":ROLEID",KeyValue[1]);	
				data.ExecuteDataset(strSqlString,QPC,ds,"T_ROLE_PRIVILEGE");
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
		
		/// <summary>
		/// 按RoleID关键字查找指定记录
		/// </summary>
		/// <param name="roleID">角色ID</param> 
		/// <returns>符合条件的DataSet记录集</returns>
		public DataSet GetARoleMenu(string roleID)
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				QueryParameterCollection QPC;
				
				EntityData.His.Common.RolePrivData  ds = new EntityData.His.Common.RolePrivData();	//实体类
				
				
				// Returns every menu node granted to one role, sorted by PRIVID; each row carries
				// NODEID and PARENTNODE next to the menu details from T_WHOLEMENU.
				strSqlString = "SELECT T_ROLE_PRIVILEGE.PRIVID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.PLUGINID,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_ROLE_PRIVILEGE.NODEID,T_ROLE_PRIVILEGE.PARENTNODE,T_ROLE_PRIVILEGE.ISENDNODE,T_ROLE_PRIVILEGE.ROLEID,T_ROLE_PRIVILEGE.ISTOOLBAR,T_ROLE_PRIVILEGE.BARCAPTION,T_ROLE_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE"+
								" from T_ROLE_PRIVILEGE,T_WHOLEMENU"+
								" WHERE ROLEID=:ROLEID AND T_ROLE_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID ORDER BY T_ROLE_PRIVILEGE.PRIVID";
						
				
				//创建关键字集合对象
				QPC=new QueryParameterCollection(1);
				// roleID is passed in as given; an unknown role adds no rows.
				QPC.Add(":ROLEID",roleID);	
				data.ExecuteDataset(strSqlString,QPC,ds,"T_ROLE_PRIVILEGE");
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}

        /// <summary>
        /// Returns only the role's privileges flagged ISTOOLBAR = 1, with their menu details, in
        /// ascending BARORDER.
        /// </summary>
        public DataSet GetARoleToolBar(string roleID)
		{
			try
			{		

				SqlStruct SS=new SqlStruct();
				string strSqlString="";
				QueryParameterCollection QPC;
				
				EntityData.His.Common.RolePrivData  ds = new EntityData.His.Common.RolePrivData();	//实体类
				
				
				// Selects the same columns and join as GetARoleMenu; only the ISTOOLBAR filter and
				// the sort column differ.
				strSqlString = "SELECT T_ROLE_PRIVILEGE.PRIVID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.PLUGINID,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_ROLE_PRIVILEGE.NODEID,T_ROLE_PRIVILEGE.PARENTNODE,T_ROLE_PRIVILEGE.ISENDNODE,T_ROLE_PRIVILEGE.ROLEID,T_ROLE_PRIVILEGE.ISTOOLBAR,T_ROLE_PRIVILEGE.BARCAPTION,T_ROLE_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE"+
					" from T_ROLE_PRIVILEGE,T_WHOLEMENU"+
					" WHERE ROLEID=:ROLEID AND T_ROLE_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID AND T_ROLE_PRIVILEGE.ISTOOLBAR = 1 "+
					"ORDER BY T_ROLE_PRIVILEGE.BARORDER";

								
				
				//创建关键字集合对象
				QPC=new QueryParameterCollection(1);
				QPC.Add(":ROLEID",roleID);	
				// Fills the new RolePrivData under T_ROLE_PRIVILEGE, the same table name that the
				// write methods read from.
				data.ExecuteDataset(strSqlString,QPC,ds,"T_ROLE_PRIVILEGE");
				return ds;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message,ee);
			}
		}
	}
}
