/*
 * Reads and writes R_MEDTECHNIQUEMAINTENANCE rows through an injected IDataAccess, using
 * colon-prefixed placeholders in the write and key-lookup SQL. Writes take rows from the DataSet
 * table of that name, and updateEntity picks INSERT, DELETE or UPDATE from each changed row's
 * state. Reads filter by ITEMNO, load all rows ordered by ITEMID, or match rows whose
 * REGISTERDATETIME falls in a given year and month, with the SQL chosen by data.DatabaseType. The
 * write methods and key lookups rethrow failures as LogonException, while FindAllItemsDAO and the
 * two date queries have no try block and let exceptions pass unchanged.
 */
using System;
using System.Data;
using EntityData.His.PatientCase.Report_BaseData;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// 建立业务访问操作类 DAO(Data Access Object)，负责与数据源交互(本类的主要功能是完成对数据的插入、修改，删除操作)。
	/// </summary>
	public class MedTechniqueMaintenanceDAO : IEntityDAO 
	{
		/// <summary>
		/// This is set only by the one-argument constructor; with the parameterless one it stays
		/// null and every method fails.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public MedTechniqueMaintenanceDAO()	{}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data"></param>
		public MedTechniqueMaintenanceDAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 插入到数据库中
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				//写SQL语句，注意参数前面要加冒号':'
				_sqlStruct.SqlString = "INSERT INTO R_MEDTECHNIQUEMAINTENANCE (ITEMNO,COMPUTETYPE,ITEMNAME,COMPUTEFORMULA,ITEMNAMEALIAS,OFFICEID) values (:ITEMNO,:COMPUTETYPE,:ITEMNAME,:COMPUTEFORMULA,:ITEMNAMEALIAS,:OFFICEID)";
				//第一个参数是&lt;参数名&gt;(参数名前面没有冒号)，第二个参数是&lt;列名&gt;，一定要对应相同                  
				_sqlStruct.ParamFields = new ParamField[]{new ParamField("ITEMNO","ITEMNO"),new ParamField("COMPUTETYPE","COMPUTETYPE"),new ParamField("ITEMNAME","ITEMNAME"),new ParamField("COMPUTEFORMULA","COMPUTEFORMULA"),new ParamField("ITEMNAMEALIAS","ITEMNAMEALIAS"),new ParamField("OFFICEID","OFFICEID")};
				// Each row is inserted regardless of its RowState. The INSERT leaves ITEMID and
				// REGISTERDATETIME unset.
				foreach(DataRow dr in entityData.Tables["R_MEDTECHNIQUEMAINTENANCE"].Rows) 
				{
					//执行
					data.ExecuteNonQuery(dr,_sqlStruct);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 修改，插入，删除数据库中数据
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// The same SqlStruct is reused for every row, so each case resets both its SQL and
				// its parameters.
				SqlStruct _sqlStruct = new SqlStruct();
				// GetChanges returns null when nothing changed, so an unmodified DataSet writes
				// nothing.
				if (entityData.GetChanges() == null) return;
				foreach(DataRow dr in entityData.GetChanges().Tables["R_MEDTECHNIQUEMAINTENANCE"].Rows) 
				{
					switch(dr.RowState)
					{
						//如果数据行处于添加状态
						case DataRowState.Added:
							_sqlStruct.SqlString = "INSERT INTO R_MEDTECHNIQUEMAINTENANCE (ITEMNO,COMPUTETYPE,ITEMNAME,COMPUTEFORMULA,ITEMNAMEALIAS,OFFICEID) values (:ITEMNO,:COMPUTETYPE,:ITEMNAME,:COMPUTEFORMULA,:ITEMNAMEALIAS,:OFFICEID)";
							_sqlStruct.ParamFields = new ParamField[]{new ParamField("ITEMNO","ITEMNO"),new ParamField("COMPUTETYPE","COMPUTETYPE"),new ParamField("ITEMNAME","ITEMNAME"),new ParamField("COMPUTEFORMULA","COMPUTEFORMULA"),new ParamField("ITEMNAMEALIAS","ITEMNAMEALIAS"),new ParamField("OFFICEID","OFFICEID")};
							//执行数据插入操作
							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
						//如果数据行处于删除状态
						case DataRowState.Deleted:
							_sqlStruct.SqlString = "DELETE R_MEDTECHNIQUEMAINTENANCE WHERE ITEMNO=:ITEMNO";
							_sqlStruct.ParamFields = new ParamField[]{new ParamField("ITEMNO","ITEMNO")};
							// RejectChanges brings back the Deleted row's original values so
							// ITEMNO can be read for the WHERE clause. Only the row in the
							// GetChanges copy is touched.
							dr.RejectChanges();
							//执行数据删除操作
							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
						//如果数据行处于修改状态
						case DataRowState.Modified:
							// The UPDATE matches on ITEMNO and also writes ITEMID, so the changed
							// rows must carry an ITEMID column.
							_sqlStruct.SqlString = "UPDATE R_MEDTECHNIQUEMAINTENANCE SET COMPUTETYPE=:COMPUTETYPE,ITEMNAME=:ITEMNAME,COMPUTEFORMULA=:COMPUTEFORMULA,ITEMNAMEALIAS=:ITEMNAMEALIAS,OFFICEID=:OFFICEID,ITEMID=:ITEMID WHERE ITEMNO=:ITEMNO";
							_sqlStruct.ParamFields = new ParamField[]{new ParamField(":COMPUTETYPE","COMPUTETYPE"),new ParamField(":ITEMNAME","ITEMNAME"),new ParamField(":COMPUTEFORMULA","COMPUTEFORMULA"),new ParamField(":ITEMNAMEALIAS","ITEMNAMEALIAS"),new ParamField(":OFFICEID","OFFICEID"),new ParamField(":ITEMID","ITEMID"),new ParamField(":ITEMNO","ITEMNO")};
							data.ExecuteNonQuery(dr,_sqlStruct);
							break;
					}//end of switch
				}//end of foreach
			}//end of try
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除数据库中的该数据行
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				//第一个参数是&lt;参数名&gt;，要匹配sql字符串中的参数，第二个参数是&lt;列名&gt;，一定要对应相同
				_sqlStruct.SqlString = "DELETE R_MEDTECHNIQUEMAINTENANCE WHERE ITEMNO=:ITEMNO";
				// Every row in the table is deleted by ITEMNO, whatever its state.
				_sqlStruct.ParamFields = new ParamField[]{new ParamField("ITEMNO","ITEMNO")};
				foreach (DataRow dr in entityData.Tables["R_MEDTECHNIQUEMAINTENANCE"].Rows) 
				{
					data.ExecuteNonQuery(dr, _sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据参数查询数据库中的数据
		/// </summary>
		/// <param name="strKeyValue">参数值</param>
		/// <returns>返回数据集</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				//用于记录SQL查询语句
				string sqlQuery = "";
				QueryParameterCollection _cmdParms;
				MedTechniqueMaintenanceData tbData = new MedTechniqueMaintenanceData();
				// Six columns are selected by qualified name; ITEMID and REGISTERDATETIME are not
				// loaded.
				sqlQuery = "SELECT R_MEDTECHNIQUEMAINTENANCE.ITEMNO,R_MEDTECHNIQUEMAINTENANCE.COMPUTETYPE,R_MEDTECHNIQUEMAINTENANCE.ITEMNAME,R_MEDTECHNIQUEMAINTENANCE.COMPUTEFORMULA,R_MEDTECHNIQUEMAINTENANCE.ITEMNAMEALIAS,R_MEDTECHNIQUEMAINTENANCE.OFFICEID from R_MEDTECHNIQUEMAINTENANCE WHERE ITEMNO=:ITEMNO";
				_cmdParms = new QueryParameterCollection(1);
				_cmdParms.Add("ITEMNO",strKeyValue);
				data.ExecuteDataset(sqlQuery,_cmdParms,tbData,"R_MEDTECHNIQUEMAINTENANCE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct _sqlStruct = new SqlStruct();
				//用于记录SQL查询语句
				string sqlQuery = "";
				MedTechniqueMaintenanceData tbData = new MedTechniqueMaintenanceData();
				QueryParameterCollection _cmdParms;
				sqlQuery = "SELECT R_MEDTECHNIQUEMAINTENANCE.ITEMNO,R_MEDTECHNIQUEMAINTENANCE.COMPUTETYPE,R_MEDTECHNIQUEMAINTENANCE.ITEMNAME,R_MEDTECHNIQUEMAINTENANCE.COMPUTEFORMULA,R_MEDTECHNIQUEMAINTENANCE.ITEMNAMEALIAS,R_MEDTECHNIQUEMAINTENANCE.OFFICEID from R_MEDTECHNIQUEMAINTENANCE WHERE ITEMNO=:ITEMNO";
				_cmdParms = new QueryParameterCollection(1);
				// Only the first list element is used as the key. An empty list throws, and the
				// exception is rethrown as LogonException.
				_cmdParms.Add("ITEMNO",KeyValue[0]);
				data.ExecuteDataset(sqlQuery,_cmdParms,tbData,"R_MEDTECHNIQUEMAINTENANCE");
				return tbData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public DataSet FindAllItemsDAO()
		{
			string strSQL = string.Empty;
			MedTechniqueMaintenanceData outData = new MedTechniqueMaintenanceData();
			// The CAST sorts ITEMID by numeric value, so 10 comes after 9 rather than before 2 as
			// in a text sort. A value that can't be cast makes the database call throw.
			strSQL = "SELECT * FROM R_MEDTECHNIQUEMAINTENANCE ORDER BY CAST(ITEMID AS INT) ASC";
			data.ExecuteDataset(strSQL, outData, "R_MEDTECHNIQUEMAINTENANCE");
			return outData;
		}

		public DataSet FindRecordExistByDateTimeDAO(DateTime Date) 
		{
			string strSQL = string.Empty; 
			
			// Oracle takes year and month out with TO_CHAR. Every other DatabaseType falls to the
			// YEAR()/MONTH() form.
			switch (data.DatabaseType)
			{
				case DatabaseType.Oracle:
					strSQL = "SELECT * FROM R_MEDTECHNIQUEMAINTENANCE WHERE TO_CHAR(REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(REGISTERDATETIME,'mm') = @MONTH";
					break;
				//如果是MS Sql Server数据库
				default:      
					strSQL = "SELECT * FROM R_MEDTECHNIQUEMAINTENANCE WHERE YEAR(REGISTERDATETIME) =@YEAR AND MONTH(REGISTERDATETIME) = @MONTH";
					break;
			}
			QueryParameterCollection _cmdParms = new QueryParameterCollection(2);
			// Only the year and month of Date are passed, as strings; its day and time play no
			// part.
			_cmdParms.Add("@YEAR",Date.Year.ToString());
			_cmdParms.Add("@MONTH",Date.Month.ToString());
			MedTechniqueMaintenanceData outData = new MedTechniqueMaintenanceData(); //传出(返回)参数
			data.ExecuteDataset(strSQL,_cmdParms, outData, "R_MEDTECHNIQUEMAINTENANCE");
			return outData;
		}

		
		/// <summary>
		/// This runs the same month query as FindRecordExistByDateTimeDAO and reduces the result to
		/// a flag.
		/// </summary>
		public bool FindRecordIsExistByDateTimeDAO(DateTime Date) 
		{
			bool ret = false;
			string strSQL = string.Empty; 
			switch (data.DatabaseType)
			{
				case DatabaseType.Oracle:
					strSQL = "SELECT * FROM R_MEDTECHNIQUEMAINTENANCE WHERE TO_CHAR(REGISTERDATETIME,'yyyy') =@YEAR AND TO_CHAR(REGISTERDATETIME,'mm') = @MONTH";
					break;
				//如果是MS Sql Server数据库
				default:      
					strSQL = "SELECT * FROM R_MEDTECHNIQUEMAINTENANCE WHERE YEAR(REGISTERDATETIME) =@YEAR AND MONTH(REGISTERDATETIME) = @MONTH";
					break;
			}
			QueryParameterCollection _cmdParms = new QueryParameterCollection(2);
			_cmdParms.Add("@YEAR",Date.Year.ToString());
			_cmdParms.Add("@MONTH",Date.Month.ToString());
			MedTechniqueMaintenanceData outData = new MedTechniqueMaintenanceData(); //传出(返回)参数
			data.ExecuteDataset(strSQL,_cmdParms, outData, "R_MEDTECHNIQUEMAINTENANCE");
			// The result is true when the first table of outData received at least one row.
			if (outData.Tables[0].Rows.Count > 0) ret = true; else ret = false;
			return ret;
		}


	}
}
