/*
 * Maintains T_ROLEDATAPRIV rows, each keyed by the pair ROLEID and PRIVID and carrying a
 * PRIVVALUE, and reads them joined to T_DATA_PRIVILEGE for the PRIVILEGE and COMMENTARY text. The
 * write methods walk the DataSet's T_ROLEDATAPRIV table and run one colon-placeholder statement
 * per row through the IDataAccess field, binding each placeholder to the like-named row column.
 * Each write checks its result and raises a LogonException when zero records were affected.
 * Lookups fill a new RoleDataPrivData under the same table name, and any failure surfaces as a
 * LogonException wrapping the original.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	///	RoleDataPrivDAO 的摘要说明。
	/// </summary>
	public class RoleDataPrivDAO : IEntityDAO 
	{
		/// <summary>
		/// The parameterless constructor leaves this null, so only instances built with an
		/// IDataAccess can run queries.
		/// </summary>
		private IDataAccess data;

		public RoleDataPrivDAO()
		{}

		/// <summary>
		/// 实体序列化赋值
		/// </summary>
		/// <param name="data">数据访问接口</param>
		public RoleDataPrivDAO(IDataAccess data)
		{
			this.data = data;
		}
        #region 增加一行数据
		/// <summary>
		/// 增加一行数据
		/// </summary>
		/// <param name="entityData">包含要增加行的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
				struSql.SqlString = "INSERT INTO T_ROLEDATAPRIV (ROLEID,PRIVID,PRIVVALUE) "
					+ "values (:ROLEID,:PRIVID,:PRIVVALUE)";

				ParamField[] prmField = new ParamField[3];
				prmField[0] = new ParamField (":ROLEID",	"ROLEID"   );
				prmField[1] = new ParamField (":PRIVID",	"PRIVID");
				prmField[2] = new ParamField (":PRIVVALUE", "PRIVVALUE");
				struSql.ParamFields=prmField;

				foreach(DataRow drRow in entityData.Tables["T_ROLEDATAPRIV"].Rows) 
				{
					// Only Added rows are inserted; unchanged, modified and deleted rows are
					// skipped. The first insert affecting zero records ends the loop.
					if (drRow.RowState==DataRowState.Added)
					{
						int rowsAffected =data.ExecuteNonQuery(drRow,struSql);
						if(rowsAffected==0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch(Exception exc)
			{
				// The zero-row exceptions thrown inside the try are caught here too and wrapped in
				// a second LogonException with the same message.
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 更新数据
		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="entityData">包含更新数据的实体集对象</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql = new SqlStruct();

				// Iterates the caller's own table rather than a GetChanges copy. Unchanged rows
				// match no case, and no state is accepted afterwards, except that the
				// RejectChanges below alters the caller's DataSet.
				foreach(DataRow drRow in entityData.Tables["T_ROLEDATAPRIV"].Rows) 
				{
					switch(drRow.RowState) 
					{
						case DataRowState.Added :
							struSql.SqlString = "INSERT INTO T_ROLEDATAPRIV (ROLEID,PRIVID,PRIVVALUE) "
								+ "values (:ROLEID,:PRIVID,:PRIVVALUE)";

							ParamField[] prmFieldI = new ParamField[3];
							prmFieldI[0] = new ParamField (":ROLEID",       "ROLEID"   );
							prmFieldI[1] = new ParamField (":PRIVID",       "PRIVID");
							prmFieldI[2] = new ParamField (":PRIVVALUE",    "PRIVVALUE");
							struSql.ParamFields=prmFieldI;

							int rowsAffected =data.ExecuteNonQuery(drRow,struSql);
							if(rowsAffected==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted :
							struSql.SqlString = "DELETE FROM T_ROLEDATAPRIV WHERE ROLEID=:ROLEID "
											+ "AND PRIVID=:PRIVID";

							ParamField[] prmFieldD = new ParamField[2];
							prmFieldD[0] = new ParamField (":ROLEID",       "ROLEID"   );
							prmFieldD[1] = new ParamField (":PRIVID",       "PRIVID");
							struSql.ParamFields=prmFieldD;
							// A Deleted row cannot yield its values, so RejectChanges restores the
							// original ROLEID and PRIVID for binding. This leaves that row
							// Unchanged, and still present, in the caller's DataSet once the
							// DELETE runs.
							drRow.RejectChanges();

							int ID1 =data.ExecuteNonQuery(drRow,struSql);
							if( ID1 ==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified :
							struSql.SqlString = "UPDATE T_ROLEDATAPRIV SET " 
								            + "PRIVVALUE=:PRIVVALUE WHERE ROLEID=:ROLEID "
											+ "AND PRIVID=:PRIVID";

							// PRIVVALUE is the only column written; ROLEID and PRIVID only locate
							// the record, so the key pair itself is never changed by an update.
							ParamField[] prmFieldU = new ParamField[3];
							prmFieldU[0] = new ParamField (":PRIVVALUE",    "PRIVVALUE");
							prmFieldU[1] = new ParamField (":ROLEID",       "ROLEID"   );
							prmFieldU[2] = new ParamField (":PRIVID",       "PRIVID");
							struSql.ParamFields=prmFieldU;

							int ID2 =data.ExecuteNonQuery(drRow,struSql);
							if( ID2 ==0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}

			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 删除数据
		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData">包含删除数据的实体集对象</param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
                SqlStruct struSql = new SqlStruct();

                struSql.SqlString = "DELETE FROM T_ROLEDATAPRIV WHERE ROLEID=:ROLEID "
                                + "AND PRIVID=:PRIVID";

                ParamField[] prmFieldD = new ParamField[2];
                prmFieldD[0] = new ParamField(":ROLEID", "ROLEID");
                prmFieldD[1] = new ParamField(":PRIVID", "PRIVID");
                struSql.ParamFields = prmFieldD;

				// Every row is deleted by its key pair regardless of RowState, and the loop stops
				// at the first pair that matches no record.
				foreach(DataRow drRow in entityData.Tables["T_ROLEDATAPRIV"].Rows) 
				{
					int rowsAffected =data.ExecuteNonQuery(drRow,struSql);
					if(rowsAffected==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 按键值查记录
		/// <summary>
		/// 按键值查记录
	    /// </summary>
	    /// <param name="strKeyValue">键值</param>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{
				// Returns null for every key value; a lookup needs both parts of the key, which
				// the ArrayList overload takes.
				return null;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		
		}
		#endregion

        #region 按键值查记录
		/// <summary>
		/// 按键值查记录
	    /// </summary>
	    /// <param name="KeyValue">键值群</param>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
				string strFindTmp="";
				strFindTmp="SELECT T_ROLEDATAPRIV.ROLEID,T_DATA_PRIVILEGE.PRIVILEGE,"
					+"T_DATA_PRIVILEGE.COMMENTARY,T_ROLEDATAPRIV.PRIVID,T_ROLEDATAPRIV.PRIVVALUE"
					+" from T_ROLEDATAPRIV,T_DATA_PRIVILEGE WHERE ROLEID=:ROLEID "
					+"AND PRIVID=:PRIVID AND T_ROLEDATAPRIV.PRIVID=T_DATA_PRIVILEGE.PRIVILEGEID";
				QueryParameterCollection prmFind=new QueryParameterCollection(2);
				// KeyValue[0] is bound as the role and KeyValue[1] as the privilege; a list with
				// fewer than two items throws and is rethrown as LogonException.
				prmFind.Add(":ROLEID",KeyValue[0]);
                prmFind.Add(":PRIVID", KeyValue[1]);
				RoleDataPrivData myEntity =new RoleDataPrivData();
				data.ExecuteDataset(strFindTmp,prmFind,myEntity,"T_ROLEDATAPRIV");
                return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}		
		}
        #endregion

        #region 查询一个角色的数据权限
		/// <summary>
		/// 查询一个角色的数据权限
		/// </summary>
		/// <param name="roleID">角色标识</param>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindARoleDataPriv(object roleID)
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
                string strFindTmp = "";
                strFindTmp = "SELECT T_ROLEDATAPRIV.ROLEID,T_DATA_PRIVILEGE.PRIVILEGE,"
                    + "T_DATA_PRIVILEGE.COMMENTARY," 
                    + "T_ROLEDATAPRIV.PRIVID,T_ROLEDATAPRIV.PRIVVALUE"
                    + " from T_ROLEDATAPRIV,T_DATA_PRIVILEGE WHERE ROLEID=:ROLEID " 
                    + "AND T_ROLEDATAPRIV.PRIVID=T_DATA_PRIVILEGE.PRIVILEGEID";
                QueryParameterCollection prmFind = new QueryParameterCollection(1);
                // Filters by role only, returning one row for each of that role's privileges.
                // Privileges with no matching T_DATA_PRIVILEGE entry are dropped by the inner
                // join.
                prmFind.Add(":ROLEID", roleID);
                RoleDataPrivData myEntity = new RoleDataPrivData();
                data.ExecuteDataset(strFindTmp, prmFind, myEntity, "T_ROLEDATAPRIV");
                return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}		
		}
		#endregion
	}
}
