/*
 * Reads and writes rows of O_OPERATION_MODRECORD, each holding an item's old and new value,
 * modification time and operator for an operation, keyed by LID. Each method creates a fresh data
 * access object from DataAccessFactory into the data field, opens it, runs its SQL and closes it
 * in finally. Because of this, the object passed to the constructor is replaced on the first call.
 * The write methods take a DataSet and run one statement per row of its O_OPERATION_MODRECORD
 * table. The finders return a DataSet whose table has that same name, so it can be edited and
 * passed back.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Doctor
{
	public class OperationModRecordDAO
	{
		/// <summary>
		/// Every method reassigns this before use, so it holds the connection of the most recent
		/// call.
		/// </summary>
		private IDataAccess data;

		public OperationModRecordDAO()
		{ }

		public OperationModRecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 添加新实体
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();

				SqlStruct sql = new SqlStruct();
				sql.SqlString = "INSERT INTO O_OPERATION_MODRECORD(OPERATIONNO, INHOSID, ITEM, OLDVALUE, NEWVALUE, MODTIME, OPERATOR, LID ) values ( @OPERATIONNO, @INHOSID, @ITEM, @OLDVALUE, @NEWVALUE, @MODTIME, @OPERATOR, @LID)";

				// Each ParamField pairs a SQL parameter with the row column that supplies its
				// value, so the DataSet table must contain all eight columns.
				sql.ParamFields = new ParamField[]{
				   new ParamField("@OPERATIONNO","OPERATIONNO"),
				   new ParamField("@INHOSID","INHOSID"),
				   new ParamField("@ITEM","ITEM"),
				   new ParamField("@OLDVALUE","OLDVALUE"),
				   new ParamField("@NEWVALUE","NEWVALUE"),
				   new ParamField("@MODTIME","MODTIME"),
				   new ParamField("@OPERATOR","OPERATOR"),
				   new ParamField("@LID","LID")
				};

				// Rows run one at a time, and an exception stops the loop after earlier rows have
				// already been executed. An empty table writes nothing, while a missing table
				// makes the indexer return null and the loop throw NullReferenceException.
				foreach (DataRow row in entityData.Tables["O_OPERATION_MODRECORD"].Rows)
				{
				     data.ExecuteNonQuery(row, sql);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 修改现有实体
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();

				SqlStruct sql = new SqlStruct();
				// Every column, LID included, is set from the row, and the WHERE clause matches on
				// LID. Only stored rows with that LID change, and a LID with no match updates
				// nothing.
				sql.SqlString = "UPDATE O_OPERATION_MODRECORD SET OPERATIONNO=@OPERATIONNO,INHOSID=@INHOSID,ITEM=@ITEM,OLDVALUE=@OLDVALUE,NEWVALUE=@NEWVALUE,MODTIME=@MODTIME,OPERATOR=@OPERATOR,LID=@LID where  LID=@LID ";

				sql.ParamFields = new ParamField[]{
				   new ParamField("@OPERATIONNO","OPERATIONNO"),
				   new ParamField("@INHOSID","INHOSID"),
				   new ParamField("@ITEM","ITEM"),
				   new ParamField("@OLDVALUE","OLDVALUE"),
				   new ParamField("@NEWVALUE","NEWVALUE"),
				   new ParamField("@MODTIME","MODTIME"),
				   new ParamField("@OPERATOR","OPERATOR"),
				   new ParamField("@LID","LID")
				};

				foreach (DataRow row in entityData.Tables["O_OPERATION_MODRECORD"].Rows)
				{
					 data.ExecuteNonQuery(row, sql);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除实体
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();

				SqlStruct sql = new SqlStruct();
				sql.SqlString = "DELETE FROM O_OPERATION_MODRECORD  where LID=@LID  ";

				// Only LID is bound, so the other columns of each row are ignored.
				sql.ParamFields = new ParamField[]{
				   new ParamField("@LID","LID")
				};

				foreach (DataRow row in entityData.Tables["O_OPERATION_MODRECORD"].Rows)
				{
					 data.ExecuteNonQuery(row, sql);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// This overload matches on ITEM and OPERATIONNO, not LID. KeyValue[0] must be the
		/// operation number and KeyValue[1] the item, and the result can hold several rows.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();

				string strSql = "";
				strSql = "SELECT OPERATIONNO,INHOSID,ITEM,OLDVALUE,NEWVALUE,MODTIME,OPERATOR,LID" +
		 " from O_OPERATION_MODRECORD" +
		 "  WHERE" +
		 " ITEM=@ITEM AND OPERATIONNO=@OPERATIONNO";

				QueryParameterCollection collec = new QueryParameterCollection(2);
				collec.Add("@OPERATIONNO", KeyValue[0]);
				collec.Add("@ITEM", KeyValue[1]);

				DataSet dataSet = new DataSet();
				data.ExecuteDataset(strSql, collec, dataSet, "O_OPERATION_MODRECORD");
				return dataSet;

			}
			catch (Exception ex)
			{

				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// This overload looks up by LID and returns the matching rows in the named table.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();

				string strSql = "SELECT OPERATIONNO,INHOSID,ITEM,OLDVALUE,NEWVALUE,MODTIME,OPERATOR,LID" +
						 " FROM O_OPERATION_MODRECORD " +
						 " WHERE " +
						 " LID=@LID";

				QueryParameterCollection collec = new QueryParameterCollection(1);
				collec.Add("@LID", strKeyValue);

				DataSet dataSet = new DataSet();
				data.ExecuteDataset(strSql, collec, dataSet, "O_OPERATION_MODRECORD");
				return dataSet;

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindAll()
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();
				string strSql = "";
				DataSet dataSet = new DataSet();
				strSql = "SELECT OPERATIONNO,INHOSID,ITEM,OLDVALUE,NEWVALUE,MODTIME,OPERATOR,LID " +
						" from O_OPERATION_MODRECORD ";

				data.ExecuteDataset(strSql, dataSet, "O_OPERATION_MODRECORD");
				return dataSet;

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Deletes rows by LID directly, without the DataSet that deleteEntity needs.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				data = DataAccessFactory.instance.CreateDataAccess();
				data.Open();
				string strSql = "Delete FROM O_OPERATION_MODRECORD " +
						 " WHERE " +
						 " LID=@LID";
				QueryParameterCollection collec = new QueryParameterCollection(1);
				collec.Add("@LID", strKeyValue);

				data.ExecuteNonQuery(strSql, collec);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				data.Close();
			}
		}
	}
}
