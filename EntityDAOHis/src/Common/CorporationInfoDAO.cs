/*
 * Maps the work-unit rows of table T_CORPORATION_INFO, keyed by CORPID, to and from the typed
 * CorporationInfoData dataset. Insert, update and delete each bind one parameterised statement to
 * the row columns and run it per row through the injected IDataAccess. A zero affected-row count
 * aborts the loop. Lookups fill a new CorporationInfoData by exact key, by CORPID prefix or with
 * the whole table. Every failure surfaces as a LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class CorporationInfoDAO:IEntityDAO
	{
		private IDataAccess data;//数据访问接口

		/// <summary>
		/// Leaves the data-access field null, so any later call fails and is reported as a
		/// LogonException.
		/// </summary>
		public CorporationInfoDAO()
		{

		}
		public CorporationInfoDAO(IDataAccess data)
		{
			this.data=data;
		}

		#region 新增实体
		/// <summary>
		/// 插入实体
		/// </summary>
		/// <param name="entityData">对应于实体的数据集</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			SqlStruct sql=new SqlStruct();
			try
			{
				sql.SqlString="INSERT INTO T_CORPORATION_INFO (CORPID,SPELLNO,CORPNAME,CUSTOMNO) "+ 
					"VALUES (:CORPID,:SPELLNO,:CORPNAME,:CUSTOMNO)";

				/*传入参数定义*/
				ParamField[] pField=new ParamField[4];
				pField[0]=new ParamField(":CORPID","CORPID");
				pField[1]=new ParamField(":SPELLNO","SPELLNO");
				pField[2]=new ParamField(":CORPNAME","CORPNAME");
				pField[3]=new ParamField(":CUSTOMNO","CUSTOMNO");
		
				sql.ParamFields=pField;
				// Only rows in the Added state are inserted. Unchanged, modified and deleted rows
				// are skipped without error.
				foreach(DataRow dr in entityData.Tables["T_CORPORATION_INFO"].Rows)
				{
					if(dr.RowState == DataRowState.Added)
					{
						int num=data.ExecuteNonQuery(dr,sql);
						if(num==0)
							throw new LogonException("工作单位没有新增成功！");
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
   
		#region 更新实体
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="entityData">对应于实体的数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			SqlStruct sql=new SqlStruct();
			try
			{ 
				// GetChanges is used only to exit early when nothing changed. The loop below then
				// walks the caller's own table, not the change copy.
				if (entityData.GetChanges()==null)
					return;
				sql.SqlString = "UPDATE T_CORPORATION_INFO SET SPELLNO=:SPELLNO,CORPNAME=:CORPNAME,"+
					"CUSTOMNO=:CUSTOMNO WHERE CORPID=:CORPID";

				/*传入参数定义*/
				ParamField[] pField=new ParamField[4];
				pField[0]=new ParamField(":SPELLNO","SPELLNO");
				pField[1]=new ParamField(":CORPNAME","CORPNAME");
				pField[2]=new ParamField(":CUSTOMNO","CUSTOMNO");
				pField[3]=new ParamField(":CORPID","CORPID");
		
				sql.ParamFields=pField;
				// Only rows in the Modified state are sent; each must match an existing CORPID or
				// the update stops with an exception.
				foreach(DataRow dr in entityData.Tables["T_CORPORATION_INFO"].Rows)
				{
					if(dr.RowState != DataRowState.Modified)
						continue;
					int num=data.ExecuteNonQuery(dr,sql);
					if(num==0)
						throw new LogonException("工作单位没有更新成功！");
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
			SqlStruct sql=new SqlStruct();
			try
			{
				sql.SqlString = "DELETE FROM T_CORPORATION_INFO WHERE CORPID=:CORPID";

				/*传入参数定义*/
				ParamField[] pField=new ParamField[1];
				pField[0]=new ParamField(":CORPID","CORPID");
				
				sql.ParamFields=pField;
				// Every row is sent whatever its RowState, and one CORPID that matches nothing
				// stops the loop with an exception.
				foreach(DataRow dr in entityData.Tables["T_CORPORATION_INFO"].Rows)
				{
					int num=data.ExecuteNonQuery(dr,sql);
					if(num==0)
						throw new LogonException("工作单位没有删除成功！");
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
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			SqlStruct sql=new SqlStruct();
			try
			{
				string strSql="";
				QueryParameterCollection parms;
				CorporationInfoData voFind=new CorporationInfoData();

				strSql = "SELECT T_CORPORATION_INFO.CORPID,T_CORPORATION_INFO.SPELLNO,"+
						 "T_CORPORATION_INFO.CORPNAME,T_CORPORATION_INFO.CUSTOMNO " +
						 "FROM T_CORPORATION_INFO WHERE CORPID=:CORPID";
				parms = new QueryParameterCollection(1);
				// The match on CORPID is exact, unlike the prefix search in FindByCustom.
				parms.Add(":CORPID",strKeyValue);
				data.ExecuteDataset(strSql,parms,voFind,"T_CORPORATION_INFO");

				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion


		/// <summary>
		/// 根据自定义码查询工作单位
		/// </summary>
		/// <param name="strValue">自定义码关联的值</param>
		/// <returns>返回对应于实体的数据集</returns>
		public System.Data.DataSet FindByCustom(object strValue)
		{
			try
			{				
				CorporationInfoData voFind=new CorporationInfoData();
				// The match is a prefix search on CORPID, not on CUSTOMNO. For example, "01"
				// becomes "01%" and matches "010" and "0123". A null value becomes "%", which
				// matches every row.
				string strSql="SELECT * FROM T_CORPORATION_INFO WHERE CORPID LIKE :CORPID";
				QueryParameterCollection parms=new QueryParameterCollection(1);
				parms.Add(":CORPID",strValue+"%");
				data.ExecuteDataset(strSql,parms,voFind,"T_CORPORATION_INFO");
				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	

		#region 输出所有实体
		/// <summary>
		/// 输出所有实体
		/// </summary>
		/// <returns>返回对应于实体的数据集</returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				// No ORDER BY is given, so the row order is whatever the database returns.
				string strSql="SELECT * FROM T_CORPORATION_INFO";
				CorporationInfoData voFind=new CorporationInfoData();

				data.ExecuteDataset(strSql,voFind,"T_CORPORATION_INFO");
				return voFind;
			}
			catch (System.Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
