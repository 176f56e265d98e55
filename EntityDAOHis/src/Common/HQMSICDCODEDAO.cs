/*
 * Writes new rows from a DataSet's HQMS_ICDCODE table to the database and reads rows back with a
 * caller-supplied filter, through the IDataAccess passed to the constructor. Only the insert and
 * the where-query reach the database: update and delete do nothing, and the three other lookups
 * return null.
 */
using System;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// HQMSICDCODEDAO 的摘要说明。
	/// </summary>
	public class HQMSICDCODEDAO : IEntityDAO
	{
		/// <summary>
		/// Only the constructor that takes an IDataAccess sets this field, and every database call
		/// in the class goes through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public HQMSICDCODEDAO()
		{
		}
		
		public HQMSICDCODEDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 实现接口中的方法
		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				//创建SqlStruct对象，以及SQL语句
				SqlStruct sqlStruct = new SqlStruct();			
				sqlStruct.SqlString = "INSERT INTO HQMS_ICDCODE (ID, icdbh, icdName, icdType) values (:ID, :icdbh,:icdName, :icdType)";
				//ParamField[]里的元素是 Sql 语句中的参数:Sql参数和Data数据集字段之间的对应关系
				ParamField[] paramFields = new ParamField[4];							
				paramFields[0] = new ParamField(":ID","ID");
				paramFields[1] = new ParamField(":icdbh","icdbh");
				paramFields[2] = new ParamField(":icdName","icdName");
				paramFields[3] = new ParamField(":icdType","icdType");
				// 给SqlStruct属性赋值
				sqlStruct.ParamFields = paramFields;

				//执行插入操作
				int result = 0;
				// Rows in any other state are skipped, so only rows added since the last
				// AcceptChanges are inserted. A row whose insert affects zero records stops the
				// loop with an exception, and the remaining rows are not processed.
				foreach (DataRow dr in (entityData.Tables["HQMS_ICDCODE"]).Rows)
				{
					if (dr.RowState == DataRowState.Added)
					{
						result = data.ExecuteNonQuery(dr,sqlStruct);						
						if (result == 0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch (Exception exp)
			{
				// Every failure, including the zero-rows LogonException thrown above, is rethrown
				// as a new LogonException carrying the original message.
				throw new LogonException(exp.Message,exp);
			}
		}

		public void updateEntity(DataSet entityData)
		{}

		public void deleteEntity(DataSet entityData)
		{}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			return null;
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			return null;
		}

		public DataSet FindByWhere(string where)
		{
			//Sql构造
			SqlStruct sqlStruct = new SqlStruct();
			string sql = "";
			HQMSICDCODEData entityData = new HQMSICDCODEData();

			// The always-true "1=1" makes an empty where string valid and lets callers append
			// conditions that begin with "and"; the text is concatenated into the SQL exactly as
			// given.
			sql = "select * from HQMS_ICDCODE where 1=1 " + where;

			//执行查询
			data.ExecuteDataset(sql,null,(DataSet)entityData,"HQMS_ICDCODE");
			return entityData;
		}

		public DataSet FindInterfaceNameByDistinct()
		{
			return null;
		}
		#endregion
	}
}
