/*
 * Stores rows of a DataSet's HQMS_Interface table in the matching database table and queries them;
 * records are keyed by ID and carry InterfaceValue, OurContent, InterfaceContent and InterfaceName
 * columns. All statements run through the IDataAccess given to the constructor. insertEntity
 * writes only added rows, updateEntity turns each row's RowState into an INSERT, UPDATE or DELETE,
 * and deleteEntity deletes every row it receives by ID. The lookups fill a typed
 * HQMSInterfaceData, or a plain DataSet for the distinct names, and IsHasInfo returns a yes or no
 * from a count. Each write stops with a LogonException at the first statement that affects no
 * record.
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
	/// HQMSInterfaceDAO 的摘要说明。
	/// </summary>
	public class HQMSInterfaceDAO : IEntityDAO
	{
		private IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public HQMSInterfaceDAO()
		{
		}
		
		public HQMSInterfaceDAO(IDataAccess data)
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
				sqlStruct.SqlString = "INSERT INTO HQMS_Interface (ID, InterfaceValue, OurContent, InterfaceContent, InterfaceName) values (:ID, :InterfaceValue,:OurContent, :InterfaceContent, :InterfaceName)";
				//ParamField[]里的元素是 Sql 语句中的参数:Sql参数和Data数据集字段之间的对应关系
				ParamField[] paramFields = new ParamField[5];							
				paramFields[0] = new ParamField(":ID","ID");
				paramFields[1] = new ParamField(":InterfaceValue","InterfaceValue");
				paramFields[2] = new ParamField(":OurContent","OurContent");
				paramFields[3] = new ParamField(":InterfaceContent","InterfaceContent");
				paramFields[4] = new ParamField(":InterfaceName","InterfaceName");
				// 给SqlStruct属性赋值
				sqlStruct.ParamFields = paramFields;

				//执行插入操作
				int result = 0;
				// Only Added rows are sent. Unchanged, Modified and Deleted rows are ignored here,
				// so pending edits and deletions need updateEntity instead.
				foreach (DataRow dr in (entityData.Tables["HQMS_Interface"]).Rows)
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
				// Every failure, including the zero-rows LogonException thrown above, is wrapped
				// in a new LogonException with the same message.
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 修改、增加、删除数据集
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				//创建SqlStruct对象，以及SQL语句
				SqlStruct sqlStruct = new SqlStruct();	
				// Only the Deleted branch builds its parameters by hand. The other branches bind
				// their values from the row through ParamFields.
				QueryParameterCollection parameters;
				
				// One SqlStruct is shared by all rows, so each branch sets both SqlString and
				// ParamFields before it executes. Unchanged and Detached rows match no case and
				// are left untouched.
				foreach(DataRow dr in (entityData.Tables["HQMS_Interface"]).Rows)
				{
					//判断记录的RowState属性,已决定Sql语句的INSERT、UPDATE或者DELETE
					switch(dr.RowState)
					{
						case DataRowState.Added:
							//创建SqlStruct对象，以及SQL语句
							sqlStruct.SqlString = "INSERT INTO HQMS_Interface (ID, InterfaceValue, OurContent, InterfaceContent, InterfaceName) values (:ID, :InterfaceValue,:OurContent, :InterfaceContent, :InterfaceName)";
							//ParamField[]里的元素是 Sql 语句中的参数:Sql参数和Data数据集字段之间的对应关系
							ParamField[] paramFields = new ParamField[5];							
							paramFields[0] = new ParamField(":ID","ID");
							paramFields[1] = new ParamField(":InterfaceValue","InterfaceValue");
							paramFields[2] = new ParamField(":OurContent","OurContent");
							paramFields[3] = new ParamField(":InterfaceContent","InterfaceContent");
							paramFields[4] = new ParamField(":InterfaceName","InterfaceName");
							// 给SqlStruct属性赋值
							sqlStruct.ParamFields = paramFields;
							//执行插入操作
                            int instResult = data.ExecuteNonQuery(dr, sqlStruct);						
							if (instResult == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:													
							// A Deleted row's current values cannot be read. RejectChanges first
							// restores the row to Unchanged with its original values, which makes
							// dr["ID"] readable. As a result, the row stays in the DataSet as
							// Unchanged after the database delete.
							dr.RejectChanges();
							
							string strKeyValue = dr["ID"].ToString();	
							
							sqlStruct.SqlString ="DELETE FROM HQMS_Interface WHERE ID=:ID";
							
							parameters = new QueryParameterCollection(1);
							parameters.Add(":ID",strKeyValue);
							//执行删除操作
							int delResult = data.ExecuteNonQuery(sqlStruct.SqlString,parameters);						
							if (delResult == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}

							break;
						case DataRowState.Modified:
							//创建SqlStruct对象，以及SQL语句
							sqlStruct.SqlString = "update HQMS_Interface set InterfaceValue=:InterfaceValue, OurContent=:OurContent, InterfaceContent=:InterfaceContent, InterfaceName=:InterfaceName where ID=:ID";
							//ParamField[]里的元素是 Sql 语句中的参数:Sql参数和Data数据集字段之间的对应关系
							paramFields = new ParamField[5];							
							paramFields[0] = new ParamField(":InterfaceValue","InterfaceValue");
							paramFields[1] = new ParamField(":OurContent","OurContent");
							paramFields[2] = new ParamField(":InterfaceContent","InterfaceContent");
							paramFields[3] = new ParamField(":InterfaceName","InterfaceName");
							paramFields[4] = new ParamField(":ID","ID");
							// 给SqlStruct属性赋值
							sqlStruct.ParamFields = paramFields;
							//执行修改操作
							int upResult = data.ExecuteNonQuery(dr, sqlStruct);						
							if (upResult == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 删除操作
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{	try
			{
				//创建SqlStruct对象，以及SQL语句
				SqlStruct sqlStruct = new SqlStruct();	
				sqlStruct.SqlString = "DELETE FROM HQMS_Interface WHERE ID=:ID ";
				ParamField[] paramFields = new ParamField[1];							
				paramFields[0] = new ParamField(":ID","ID");
				// 给SqlStruct属性赋值
				sqlStruct.ParamFields = paramFields;
						
				int result = 0;
				// This runs for every row regardless of RowState, binding each row's ID. The first
				// row whose delete affects nothing raises an exception, and the remaining rows are
				// not processed.
				foreach (DataRow dr in (entityData.Tables["HQMS_Interface"]).Rows)
				{
					result = data.ExecuteNonQuery(dr,sqlStruct);
					//如果result的值为0，则说明执行失败，这里抛出异常
					if (result == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据主键查询某条记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				//Sql构造
				SqlStruct sqlStruct= new SqlStruct();
				string sql = "";						
				QueryParameterCollection _parameters = null;

				HQMSInterfaceData entityData = new HQMSInterfaceData();
				
				sql = "select ID, InterfaceValue, OurContent, InterfaceContent, InterfaceName from HQMS_Interface where ID=:ID";
				_parameters = new QueryParameterCollection(1);
				// The record is matched on ID alone.
				_parameters.Add(":ID",strKeyValue);

				data.ExecuteDataset(sql,_parameters,(DataSet)entityData,"HQMS_Interface");

				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 根据主键查询某条记录
		/// </summary>
		/// <param name="KeyValue">主键值列表，顺序要按照主键的顺序</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				//Sql构造
				SqlStruct sqlStruct= new SqlStruct();
				string sql = "";						
				QueryParameterCollection _parameters = null;

				HQMSInterfaceData entityData = new HQMSInterfaceData();
				
				sql = "select ID, InterfaceValue, OurContent, InterfaceContent, InterfaceName from HQMS_Interface where ID=:ID";
				_parameters = new QueryParameterCollection(2);
				// Only the first element of the list is used as the ID; any further keys are
				// ignored.
				_parameters.Add(":ID",KeyValue[0]);

				data.ExecuteDataset(sql,_parameters,(DataSet)entityData,"HQMS_Interface");

				return entityData;
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		public DataSet FindByWhere(string where)
		{
			//Sql构造
			SqlStruct sqlStruct = new SqlStruct();
			string sql = "";
			HQMSInterfaceData entityData = new HQMSInterfaceData();

			// "1=1" makes an empty where string valid and lets callers append conditions that
			// begin with "and". The text is concatenated into the SQL as given.
			sql = "select ID, InterfaceValue, OurContent, InterfaceContent, InterfaceName from HQMS_Interface where 1=1 " + where;

			//执行查询
			data.ExecuteDataset(sql,null,(DataSet)entityData,"HQMS_Interface");
			return entityData;
		}

		/// <summary>
		/// 查询不重复的接口名称
		/// </summary>
		/// <returns></returns>
		public DataSet FindInterfaceNameByDistinct()
		{
			//Sql构造
			SqlStruct sqlStruct = new SqlStruct();
			string sql = "";
			// An untyped DataSet is used because the result has only the InterfaceName column. The
			// filled table is still named HQMS_Interface.
			DataSet entityData = new DataSet();

			sql = "select Distinct InterfaceName from HQMS_Interface";

			//执行查询
			data.ExecuteDataset(sql,null,(DataSet)entityData,"HQMS_Interface");
			return entityData;
		}

		public bool IsHasInfo(string where)
		{
			//Sql构造
            SqlStruct sqlStruct = new SqlStruct();
			string sql = "";
            HQMSInterfaceData entityData = new HQMSInterfaceData();

			// This follows the same "1=1" convention as FindByWhere. The method returns true when
			// the filtered count is greater than zero.
			sql = "select count(*) from HQMS_Interface where 1=1 " + where;

			//执行查询
			int count = (int)data.ExecuteScalar(sql);
			if (count > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
	}
}
