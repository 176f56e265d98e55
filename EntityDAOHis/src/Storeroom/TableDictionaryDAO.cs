/*
 * Loads one table-dictionary entry, together with its field entries, into a single
 * TableDictionaryData. FindByPrimaryKey has SqlGenerator build a primary-key SELECT for
 * T_Table_Dictionary and a foreign-key SELECT for T_Field_Dictionary. It runs both with the same
 * key value on one connection from DataAccessFactory and returns the filled entity. Failures
 * become a LogonException.
 */
using System;
using System.Data;

using EntityData.His.Storeroom;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	///	表字典数据操作层对象
	/// </summary>
	public class TableDictionaryDAO : IEntityDAO
	{
		#region 数据访问层对象
		private IDataAccess data;
		#endregion

		#region 构造函数
		/// <summary>
		/// 带参构造
		/// </summary>
		/// <param name="data"></param>
		public TableDictionaryDAO(IDataAccess data)
		{
			this.data = data;
		}

		public TableDictionaryDAO(){}

		#endregion

		#region 按主键查询方法
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			SqlStruct sqlSru = null;
    		try
    		{
                TableDictionaryData entity = new TableDictionaryData();

                SqlGenerator sge = SqlGenerator.Instance();
                sqlSru = sge.GenerateSql(entity, "T_Table_Dictionary", SqlOperationType.FindByPrimaryKey);
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(sqlSru.ParamFields[0].ParamName, strKeyValue);

                // Uses its own IDataAccess from the factory rather than the data field, so it also
                // works after the parameterless constructor.
                IDataAccess iData = DataAccessFactory.instance.CreateDataAccess();
                iData.Open();

                iData.ExecuteDataset(sqlSru.SqlString, parameters, entity, "T_Table_Dictionary");
                sqlSru = sge.GenerateSql(entity, "T_Field_Dictionary", SqlOperationType.FindByForeignKey);
                // The collection is cleared and refilled so the second query binds only its own
                // generated parameter, again set to strKeyValue.
                parameters.Clear();
                parameters.Add(sqlSru.ParamFields[0].ParamName, strKeyValue);
                iData.ExecuteDataset(sqlSru.SqlString, parameters, entity, "T_Field_Dictionary");
                iData.Close();

                return entity;
    		}
    		catch(Exception ex)
    		{
	    		throw new LogonException(ex.Message,ex);
    		}
		}
		#endregion

		#region 数据修改操作		
		public void insertEntity(DataSet entityData)
		{
	
		}

		public void updateEntity(DataSet entityData)
		{
	
		}

		public void deleteEntity(DataSet entityData)
		{
	
		}
		#endregion

	}
}
