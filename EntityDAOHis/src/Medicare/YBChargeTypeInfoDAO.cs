/*
 * Reads and writes the YB_CHARGETYPE_INFO table, keyed on AKA063, through the IDataAccess passed
 * to the constructor and DataSets holding a table of the same name. Write methods pair each @
 * parameter with the same-named row column and run one statement per row; updateEntity picks
 * INSERT, DELETE or UPDATE from each changed row's RowState. The lookups fill a
 * YBChargeTypeInfoData by AKA063, one method clears the whole table, and every failure is rethrown
 * as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// YB_CHARGETYPE_INFO EntityDAO
	/// </summary>
	public class YBChargeTypeInfoDAO :  IEntityDAO
	{
		private IDataAccess data;

		/// <summary>
		/// Leaves data unassigned, while every data method below calls through it, so instances
		/// that run queries come from the IDataAccess constructor.
		/// </summary>
		public YBChargeTypeInfoDAO()
		{

		}

		public YBChargeTypeInfoDAO(IDataAccess data) //构造函数
		{
			this.data = data;
		}

		#region IEntityDAO Members

		/// <summary>
		/// Inserts every row of the table whatever its RowState; if the dataset has no table of
		/// that name the indexer yields null and the resulting exception is wrapped like any other.
		/// </summary>
		public void insertEntity(DataSet entityData) //数据插入（通过数据集方式更新数据）
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "INSERT INTO YB_CHARGETYPE_INFO (AKA063,AKA110,AKA111,AKA112) values (@AKA063,@AKA110,@AKA111,@AKA112)";//插入语句
				ss.ParamFields = new ParamField[]
					{
						new ParamField("@AKA063","AKA063"),
						new ParamField("@AKA110","AKA110"),
						new ParamField("@AKA111","AKA111"),
						new ParamField("@AKA112","AKA112")
					};

				foreach (DataRow dr in entityData.Tables[ "YB_CHARGETYPE_INFO" ].Rows)
				{
					data.ExecuteNonQuery( dr, ss );
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(DataSet entityData)//更新（通过数据集方式更新数据）
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// GetChanges copies only Added, Deleted and Modified rows and returns null when
				// there are none, which ends the call with nothing sent; one added and one
				// modified row, for example, yield an INSERT then an UPDATE, in table order.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
					return;
				foreach (DataRow dr in changes.Tables[ "YB_CHARGETYPE_INFO" ].Rows)
				{
					switch(dr.RowState)
					{
						// 添加操作
						case DataRowState.Added:
							ss.SqlString = "INSERT INTO YB_CHARGETYPE_INFO (AKA063,AKA110,AKA111,AKA112) values (@AKA063,@AKA110,@AKA111,@AKA112)";//插入语句
							ss.ParamFields = new ParamField[]
								{
									new ParamField("@AKA063","AKA063"),
									new ParamField("@AKA110","AKA110"),
									new ParamField("@AKA111","AKA111"),
									new ParamField("@AKA112","AKA112")
								};
							data.ExecuteNonQuery( dr, ss );
							break;
							// 删除操作
						case DataRowState.Deleted:
							// A deleted row's current values cannot be read, so RejectChanges
							// below restores its original values to supply AKA063; this acts on
							// the copy from GetChanges, not on entityData.
							ss.SqlString = "DELETE FROM YB_CHARGETYPE_INFO WHERE AKA063=@AKA063";//删除语句
							ss.ParamFields = new ParamField[]
								{
									new ParamField("@AKA063","AKA063")
								};

							//把被删除的数据行改成原始状态，然后更新
							dr.RejectChanges();
							data.ExecuteNonQuery( dr, ss );
							break;
							// 修改操作
						case DataRowState.Modified:
							// AKA063 serves only as the WHERE key, so this statement never changes
							// a row's key.
							ss.SqlString = "UPDATE YB_CHARGETYPE_INFO SET AKA110=@AKA110,AKA111=@AKA111,AKA112=@AKA112 WHERE AKA063=@AKA063";//更新语句
							ss.ParamFields = new ParamField[]
								{
									new ParamField("@AKA110","AKA110"),
									new ParamField("@AKA111","AKA111"),
									new ParamField("@AKA112","AKA112"),
									new ParamField("@AKA063","AKA063")
								};
							data.ExecuteNonQuery( dr, ss );
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Issues one DELETE per row, keyed on that row's AKA063 value, without checking RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)//删除（通过数据集方式更新数据）
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM YB_CHARGETYPE_INFO WHERE AKA063=@AKA063";//删除语句
				ss.ParamFields = new ParamField[]
					{
						new ParamField("@AKA063","AKA063")
					};

				foreach (DataRow dr in entityData.Tables[ "YB_CHARGETYPE_INFO" ].Rows)
				{
					data.ExecuteNonQuery( dr, ss );
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)//按主键查询（通过数据集方式返回查询的数据）
		{

			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
				 QueryParameterCollection queryParam ;
				YBChargeTypeInfoData dstemp = new YBChargeTypeInfoData();
				//查询语句								
								strSql="SELECT YB_CHARGETYPE_INFO.AKA063,YB_CHARGETYPE_INFO.AKA110,YB_CHARGETYPE_INFO.AKA111,YB_CHARGETYPE_INFO.AKA112 from YB_CHARGETYPE_INFO WHERE AKA063=@AKA063";
								
								queryParam= new QueryParameterCollection(1);
								queryParam.Add("@AKA063",strKeyValue);				
								data.ExecuteDataset( strSql, queryParam, dstemp, "YB_CHARGETYPE_INFO" );
				return dstemp;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}


		/// <summary>
		/// Only the first element of KeyValue is used as the key; an empty list throws
		/// ArgumentOutOfRangeException, which is wrapped in LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//按主键值数组查询（通过数据集方式返回查询的数据）
		{

			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
				 QueryParameterCollection queryParam ;
				YBChargeTypeInfoData dstemp = new YBChargeTypeInfoData();
				//查询语句								
								strSql="SELECT YB_CHARGETYPE_INFO.AKA063,YB_CHARGETYPE_INFO.AKA110,YB_CHARGETYPE_INFO.AKA111,YB_CHARGETYPE_INFO.AKA112 from YB_CHARGETYPE_INFO WHERE AKA063=@AKA063";
								
								queryParam= new QueryParameterCollection(1);
								queryParam.Add("@AKA063",KeyValue[0]);
								data.ExecuteDataset( strSql, queryParam, dstemp, "YB_CHARGETYPE_INFO" );
				return dstemp;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		/// <summary>
		/// Removes every row of YB_CHARGETYPE_INFO, since the statement has no WHERE clause.
		/// </summary>
		public  void deleteEntity()//删除整个表
		{

			try
			{
				//删除语句								
				string strSql="DELETE  FROM YB_CHARGETYPE_INFO ";
				data.ExecuteNonQuery( strSql);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
