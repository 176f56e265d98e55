/*
 * Moves rows of the T_LIS_ITEM table between a DataSet and the database through the IDataAccess
 * instance given to the constructor. Each write method builds one SqlStruct, which holds the SQL
 * text and a ParamField list tying each placeholder to a DataRow column, and executes it once per
 * row. updateEntity chooses INSERT, DELETE or UPDATE from each changed row's RowState. Each read
 * method fills a new LisItemData under the table name T_LIS_ITEM. Any exception in any method
 * leaves as a LogonException that keeps the original message and holds the original as its inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.Common;

namespace EntityDAO.His.Common 
{
    /// <summary>
	/// Data Access Object (DAO) for LisItem.
	/// </summary>
	public class LisItemDAO : IEntityDAO
	{	
		///<summary>
		/// IDataAccess
		/// </summary>
		IDataAccess data = null;
		
		///<summary>
		/// LisItemDAO
		/// </summary>
		public LisItemDAO() : base()
		{
				
		}	
		///<summary>
		/// LisItemDAO
		/// </summary>
		public LisItemDAO(IDataAccess data) : base()
		{
			// Every command and query in the class goes through this instance. The parameterless
			// constructor leaves it null, so calls on such an object fail inside their try blocks
			// and reach the caller as LogonException.
			this.data = data;
		}
				
		
		/// <summary>
		/// Insert Entity.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
		
			// Inserts every row of the T_LIS_ITEM table whatever its RowState, and does not look
			// at the affected-row count. If the DataSet has no table of that name, the foreach
			// throws and the caller gets a LogonException.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			    
//数据库参数
	// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO T_LIS_ITEM (ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LISNAME) values (@ITEMID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO,@LISNAME)";
		// Each ParamField pairs a placeholder in SqlString with the column of the current DataRow
		// its value is read from. The six entries cover the six placeholders of the INSERT.
		ParamField[] paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@ITEMID", "ITEMID");
		paramFields[1] = new ParamField("@CODENO", "CODENO");
		paramFields[2] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[3] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[4] = new ParamField("@STROKENO", "STROKENO");
		paramFields[5] = new ParamField("@LISNAME", "LISNAME");
				sqlStruct.ParamFields = paramFields;
		// Persistence
		foreach (DataRow dr in entityData.Tables["T_LIS_ITEM"].Rows)
		{
			
				// Runs one command per row. No transaction is opened here, so if a later row
				// fails, rows already executed are not undone by this method.
				data.ExecuteNonQuery(dr, sqlStruct);
		}
				
			}
			catch (Exception e)
			{	
				// Wrapping every failure, including ones raised inside IDataAccess, means callers
				// only need to catch LogonException and can find the real cause in InnerException.
				throw new LogonException(e.Message, e);
			}
		}
		
		/// <summary>
		/// Update Entity.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{													
			// Writes only pending changes. The RowStates in entityData are not reset here, so
			// accepting the changes is left to the caller.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();
				ParamField[] paramFields;

			    
					// Define persistence behaviour
		// Added Rows
		DataSet changes = entityData.GetChanges();
		// GetChanges returns a copy that holds only added, deleted and modified rows, or null when
		// nothing changed. The early return makes an unchanged DataSet a no-op.
		if (changes == null)
			return;
		foreach (DataRow dr in changes.Tables["T_LIS_ITEM"].Rows)
		{
			// sqlStruct is shared across iterations, so each case sets both SqlString and
			// ParamFields again before executing. Row states not listed in the switch are skipped.
			switch (dr.RowState)
			{
				//insert
				case DataRowState.Added:
				    //新增数据
				    
					// Define persistence behaviour
		sqlStruct.SqlString = "INSERT INTO T_LIS_ITEM (ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LISNAME) values (@ITEMID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO,@LISNAME)";
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@ITEMID", "ITEMID");
		paramFields[1] = new ParamField("@CODENO", "CODENO");
		paramFields[2] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[3] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[4] = new ParamField("@STROKENO", "STROKENO");
		paramFields[5] = new ParamField("@LISNAME", "LISNAME");
		sqlStruct.ParamFields = paramFields;
		
				    
						data.ExecuteNonQuery(dr, sqlStruct);
					break;
				//delete
				case DataRowState.Deleted:
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE from T_LIS_ITEM WHERE ITEMID=@ITEMID";
		paramFields = new ParamField[1];
		paramFields[0] = new ParamField("@ITEMID", "ITEMID");
				sqlStruct.ParamFields = paramFields;
		
		
					//使数据生效
					dr.RejectChanges();
						// The RejectChanges just above turns the Deleted row in the GetChanges
						// copy back into an unchanged row with its original values. Without it,
						// reading ITEMID from a deleted row throws
						// DeletedRowInaccessibleException. Only the copy is altered; entityData
						// keeps its deleted row.
						data.ExecuteNonQuery(dr, sqlStruct);
					break;
				//modify
				case DataRowState.Modified:
					// Define persistence behaviour
		sqlStruct.SqlString = "UPDATE T_LIS_ITEM SET CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,LISNAME=@LISNAME WHERE ITEMID=@ITEMID";
		// Entries follow the order in which the placeholders appear in the UPDATE, with the ITEMID
		// key of the WHERE clause last. Unlike the other branches, this one binds no new key value
		// into the SET list.
		paramFields = new ParamField[6];
		paramFields[0] = new ParamField("@CODENO", "CODENO");
		paramFields[1] = new ParamField("@SPELLNO", "SPELLNO");
		paramFields[2] = new ParamField("@CUSTOMNO", "CUSTOMNO");
		paramFields[3] = new ParamField("@STROKENO", "STROKENO");
		paramFields[4] = new ParamField("@LISNAME", "LISNAME");
		paramFields[5] = new ParamField("@ITEMID", "ITEMID");
				sqlStruct.ParamFields = paramFields;
		
					
						data.ExecuteNonQuery(dr, sqlStruct);
					break;
		
			}
		}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
					
		}

		/// <summary>
		/// Delete Entity.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{	
			// Sends a DELETE by ITEMID for every row of the table and ignores the affected-row
			// count, so an ITEMID that is not in the database passes without error.
			try
			{
//数据库变量
				SqlStruct sqlStruct = new SqlStruct();

			   
					// Define persistence behaviour
		sqlStruct.SqlString = "DELETE from T_LIS_ITEM WHERE ITEMID=@ITEMID";
		ParamField[] paramFields = new ParamField[1];
		paramFields[0] = new ParamField("@ITEMID", "ITEMID");
				sqlStruct.ParamFields = paramFields;
		
		
				foreach (DataRow dr in entityData.Tables["T_LIS_ITEM"].Rows)
				{
		
						data.ExecuteNonQuery(dr, sqlStruct);
				}
					
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}											
		}		
		
		/// <summary>
		/// Find by primary key
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{	
//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			QueryParameterCollection QueryParameters;
			
			
			//调用的实体
				LisItemData entityData = new LisItemData();
				sqlSelect = "SELECT T_LIS_ITEM.ITEMID,T_LIS_ITEM.CODENO,T_LIS_ITEM.SPELLNO,T_LIS_ITEM.CUSTOMNO,T_LIS_ITEM.STROKENO,T_LIS_ITEM.LISNAME from T_LIS_ITEM WHERE ITEMID=@ITEMID";
				// The key is sent as a parameter, not joined into the SQL text. When no row
				// matches, this method raises no error; it returns the LisItemData as
				// ExecuteDataset filled it.
				QueryParameters = new QueryParameterCollection(1);
				QueryParameters.Add("@ITEMID", strKeyValue);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "T_LIS_ITEM");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Find by primary keys
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{	
//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			QueryParameterCollection QueryParameters;
			
			
			//调用的实体
				LisItemData entityData = new LisItemData();
				sqlSelect = "SELECT T_LIS_ITEM.ITEMID,T_LIS_ITEM.CODENO,T_LIS_ITEM.SPELLNO,T_LIS_ITEM.CUSTOMNO,T_LIS_ITEM.STROKENO,T_LIS_ITEM.LISNAME from T_LIS_ITEM WHERE ITEMID=@ITEMID";
				QueryParameters = new QueryParameterCollection(1);
				// Only the first element is used as the key, and any others are ignored. An empty
				// list makes the ArrayList indexer throw ArgumentOutOfRangeException, which comes
				// out as a LogonException.
				QueryParameters.Add("@ITEMID", KeyValue[0]);
				data.ExecuteDataset(sqlSelect, QueryParameters, (DataSet)entityData, "T_LIS_ITEM");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Find All
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
			//数据库变量
			SqlStruct sqlStruct = new SqlStruct();
			string sqlSelect = "";
			
			//调用的实体
				LisItemData entityData = new LisItemData();
				// SELECT * returns whatever columns the table has, unlike the explicit column list
				// in FindByPrimaryKey. There is no ORDER BY, so row order is left to the database.
				sqlSelect = "SELECT * from T_LIS_ITEM";
				data.ExecuteDataset(sqlSelect, (DataSet)entityData, "T_LIS_ITEM");

				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

	}

}
