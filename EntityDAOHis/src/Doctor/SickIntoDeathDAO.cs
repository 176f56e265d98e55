/*
 * Saves and loads R_SICKINTODEATH rows through the IDataAccess that the second constructor stores
 * in the data field, which every method uses. Insert and update send every row of the DataSet's
 * R_SICKINTODEATH table with a fixed statement that has colon placeholders. Delete sends only the
 * rows that GetChanges reports as deleted. The find methods fill a new SickIntoDeathData with the
 * rows that match on RECORDID or on INHOSID. Any failure, including a missing table or an unset
 * data field, is rethrown as a LogonException that keeps the original exception as its inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement; 
using EntityData.His.Doctor;
namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// This class is used to access the "R_SICKINTODEATH" table.
	/// </summary>
	public class SickIntoDeathDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. On an instance built with the parameterless
		/// constructor it stays null, so every method then fails with a LogonException wrapping the
		/// null reference.
		/// </summary>
		private IDataAccess data;

        #region SickIntoDeathDAO()

        /// <summary>
		/// Constructor of this class.
		/// </summary>
        public SickIntoDeathDAO()
        { 
		}

		/// <summary>
		/// Constructor of this class.
		/// </summary>
		public SickIntoDeathDAO(IDataAccess data)
		{
			this.data = data;
		}

		#endregion


        #region Create Insert,Update,Delete Function 
	 
		/// <summary>
		/// Insert method
		/// </summary>
		/// <param name="entityData">DataSet Object</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct InsertSql =new SqlStruct();
				// The fifteen ParamField entries below name the same fifteen placeholders as this
				// statement, each paired with the column of the same spelling.
				InsertSql.SqlString = "INSERT INTO R_SICKINTODEATH (ANIMALHEAT,BLOODPRESSURE,BREATH,DRUGNAME,ILLNESSOBEVER,INHOSID,INMEASURE,NURSEEFFECT,NURSENAME,OUTMEASURE,OUTNAME,PULSE,RECORDDATE,RECORDID,SPO) values (:ANIMALHEAT,:BLOODPRESSURE,:BREATH,:DRUGNAME,:ILLNESSOBEVER,:INHOSID,:INMEASURE,:NURSEEFFECT,:NURSENAME,:OUTMEASURE,:OUTNAME,:PULSE,:RECORDDATE,:RECORDID,:SPO)";
				ParamField[] mapArray = new ParamField[15];
				mapArray[0] = new ParamField(":ANIMALHEAT","ANIMALHEAT");
				mapArray[1] = new ParamField(":BLOODPRESSURE","BLOODPRESSURE");
				mapArray[2] = new ParamField(":BREATH","BREATH");
				mapArray[3] = new ParamField(":DRUGNAME","DRUGNAME");
				mapArray[4] = new ParamField(":ILLNESSOBEVER","ILLNESSOBEVER");
				mapArray[5] = new ParamField(":INHOSID","INHOSID");
				mapArray[6] = new ParamField(":INMEASURE","INMEASURE");
				mapArray[7] = new ParamField(":NURSEEFFECT","NURSEEFFECT");
				mapArray[8] = new ParamField(":NURSENAME","NURSENAME");
				mapArray[9] = new ParamField(":OUTMEASURE","OUTMEASURE");
				mapArray[10] = new ParamField(":OUTNAME","OUTNAME");
				mapArray[11] = new ParamField(":PULSE","PULSE");
				mapArray[12] = new ParamField(":RECORDDATE","RECORDDATE");
				mapArray[13] = new ParamField(":RECORDID","RECORDID");
				mapArray[14] = new ParamField(":SPO","SPO");
				InsertSql.ParamFields = mapArray;

				// Rows are sent one at a time whatever their RowState, so the DataSet should hold
				// only the rows to add. If no table has this name, Tables returns null and the
				// loop throws.
				foreach (DataRow curRow in entityData.Tables["R_SICKINTODEATH"].Rows)
				{
					data.ExecuteNonQuery(curRow, InsertSql);
				}

	  		}
			catch(Exception sysEx)
			{
				// Callers see only LogonException, and the original exception stays reachable as
				// InnerException.
				throw new LogonException(sysEx.Message,sysEx);
			}
		}

 
		/// <summary>
		/// Update method
		/// </summary>
		/// <param name="entityData">DataSet Object</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct UpdateSql = new SqlStruct();
				// RECORDID appears only in the WHERE clause, so it picks the row and is never
				// changed. The other fourteen columns are all overwritten from the DataRow,
				// including any the caller did not edit.
				UpdateSql.SqlString = "UPDATE R_SICKINTODEATH SET ANIMALHEAT=:ANIMALHEAT,BLOODPRESSURE=:BLOODPRESSURE,BREATH=:BREATH,DRUGNAME=:DRUGNAME,ILLNESSOBEVER=:ILLNESSOBEVER,INHOSID=:INHOSID,INMEASURE=:INMEASURE,NURSEEFFECT=:NURSEEFFECT,NURSENAME=:NURSENAME,OUTMEASURE=:OUTMEASURE,OUTNAME=:OUTNAME,PULSE=:PULSE,RECORDDATE=:RECORDDATE,SPO=:SPO WHERE RECORDID=:RECORDID";
				ParamField[] mapArray = new ParamField[15];
				mapArray[0] = new ParamField(":ANIMALHEAT","ANIMALHEAT");
				mapArray[1] = new ParamField(":BLOODPRESSURE","BLOODPRESSURE");
				mapArray[2] = new ParamField(":BREATH","BREATH");
				mapArray[3] = new ParamField(":DRUGNAME","DRUGNAME");
				mapArray[4] = new ParamField(":ILLNESSOBEVER","ILLNESSOBEVER");
				mapArray[5] = new ParamField(":INHOSID","INHOSID");
				mapArray[6] = new ParamField(":INMEASURE","INMEASURE");
				mapArray[7] = new ParamField(":NURSEEFFECT","NURSEEFFECT");
				mapArray[8] = new ParamField(":NURSENAME","NURSENAME");
				mapArray[9] = new ParamField(":OUTMEASURE","OUTMEASURE");
				mapArray[10] = new ParamField(":OUTNAME","OUTNAME");
				mapArray[11] = new ParamField(":PULSE","PULSE");
				mapArray[12] = new ParamField(":RECORDDATE","RECORDDATE");
				mapArray[13] = new ParamField(":SPO","SPO");
				mapArray[14] = new ParamField(":RECORDID","RECORDID");
				UpdateSql.ParamFields = mapArray;

				// As with insert, every row of the table is sent, whether it has changed or not.
				foreach (DataRow curRow in entityData.Tables["R_SICKINTODEATH"].Rows)
				{
					data.ExecuteNonQuery(curRow, UpdateSql);
				}

			}
			catch(Exception sysEx)
			{
				throw new LogonException(sysEx.Message,sysEx);
			}
		}


		/// <summary>
		/// Delete method
		/// </summary>
		/// <param name="entityData">DataSet Object</param>
		public void deleteEntity(DataSet entityData)
		{ 
			try
			{
				 
				SqlStruct DeleteSql = null;

				// GetChanges returns a copy that holds only added, modified and deleted rows, or
				// null when there are none, in which case nothing is sent.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				foreach (DataRow curRow in changes.Tables["R_SICKINTODEATH"].Rows)
				{
					// Added and modified rows in the copy are skipped, so only deletions reach the
					// database.
					if (curRow.RowState == DataRowState.Deleted)
					{ 
						DeleteSql = new SqlStruct();
						DeleteSql.SqlString = "DELETE FROM R_SICKINTODEATH WHERE RECORDID=:RECORDID";
						ParamField[] mapArray =  new ParamField[1];
						mapArray[0] = new ParamField(":RECORDID","RECORDID");
						DeleteSql.ParamFields = mapArray;

						// A deleted DataRow refuses reads of its current values. RejectChanges
						// restores this row to its original values so RECORDID can be read.
						// Because the row belongs to the GetChanges copy, the caller's DataSet
						// still shows it as deleted.
						curRow.RejectChanges();
						data.ExecuteNonQuery(curRow, DeleteSql);
					}
				}
			}
			catch (Exception sysEx)
			{
				throw new LogonException(sysEx.Message,sysEx);
			}
		}

		#endregion
		 
		#region Find Function 

		/// <summary>
		/// Get a data set by Primary Key.
		/// </summary>
		/// <param name="strKeyValue">Primary key</param>
		/// <returns>The data set</returns>
		public DataSet FindByPrimaryKey( object strKeyValue)
		{
			try
			{ 
				SqlStruct sql = new SqlStruct();
				string sqlString ="";
				
				sqlString = "SELECT R_SICKINTODEATH.ANIMALHEAT,R_SICKINTODEATH.BLOODPRESSURE,R_SICKINTODEATH.BREATH,R_SICKINTODEATH.DRUGNAME,R_SICKINTODEATH.ILLNESSOBEVER,R_SICKINTODEATH.INHOSID,R_SICKINTODEATH.INMEASURE,R_SICKINTODEATH.NURSEEFFECT,R_SICKINTODEATH.NURSENAME,R_SICKINTODEATH.OUTMEASURE,R_SICKINTODEATH.OUTNAME,R_SICKINTODEATH.PULSE,R_SICKINTODEATH.RECORDDATE,R_SICKINTODEATH.RECORDID,R_SICKINTODEATH.SPO from R_SICKINTODEATH WHERE RECORDID=:RECORDID";

				SickIntoDeathData theDataSet = new SickIntoDeathData();
				QueryParameterCollection theParams = new QueryParameterCollection(1);
				// The key is bound as a parameter and is not spliced into the statement text.
				theParams.Add(":RECORDID", strKeyValue);
				data.ExecuteDataset(sqlString, theParams, theDataSet, "R_SICKINTODEATH");
				
				return theDataSet;
			}
			catch (Exception sysEx)
			{
				throw new LogonException(sysEx.Message,sysEx);
			}
		}

		/// <summary>
		/// Get a data set by Primary Key.
		/// </summary>
		/// <param name="KeyValue">Primary key</param>
		/// <returns>The data set</returns>
		public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue)
		{
			try
			{ 
				SqlStruct sql = new SqlStruct();
				string sqlString ="";
				
				sqlString = "SELECT R_SICKINTODEATH.ANIMALHEAT,R_SICKINTODEATH.BLOODPRESSURE,R_SICKINTODEATH.BREATH,R_SICKINTODEATH.DRUGNAME,R_SICKINTODEATH.ILLNESSOBEVER,R_SICKINTODEATH.INHOSID,R_SICKINTODEATH.INMEASURE,R_SICKINTODEATH.NURSEEFFECT,R_SICKINTODEATH.NURSENAME,R_SICKINTODEATH.OUTMEASURE,R_SICKINTODEATH.OUTNAME,R_SICKINTODEATH.PULSE,R_SICKINTODEATH.RECORDDATE,R_SICKINTODEATH.RECORDID,R_SICKINTODEATH.SPO from R_SICKINTODEATH WHERE RECORDID=:RECORDID";

				SickIntoDeathData theDataSet = new SickIntoDeathData();
				QueryParameterCollection theParams = new QueryParameterCollection(1);
				// Only the first element is used. An empty list makes the ArrayList indexer throw
				// ArgumentOutOfRangeException, which surfaces as a LogonException.
				theParams.Add(":RECORDID", KeyValue[0]);
				data.ExecuteDataset(sqlString, theParams, theDataSet, "R_SICKINTODEATH");
				
				return theDataSet;
			}
			catch (Exception sysEx)
			{
				throw new LogonException(sysEx.Message,sysEx);
			}
		}

		/// <summary>
		/// Get a data set by in-hospital id
		/// </summary>
		/// <param name="InhosID">the in-hospital id</param>
		/// <returns>The data set</returns>
		public DataSet FindSickInfo(string InhosID)
		{
			try
			{ 
				SqlStruct sql = new SqlStruct();
				string sqlString ="";
				 
				// INHOSID is not the key, so this can fill several rows. SELECT * returns whatever
				// columns the table has, rather than the fixed list that the key lookups use.
				sqlString = "SELECT * from R_SICKINTODEATH WHERE INHOSID=@INHOSID";

				SickIntoDeathData theDataSet = new SickIntoDeathData();
				QueryParameterCollection theParams = new QueryParameterCollection(1);
				theParams.Add("@INHOSID", InhosID);
				data.ExecuteDataset(sqlString, theParams, theDataSet, "R_SICKINTODEATH");

				return theDataSet;
			}
			catch (Exception sysEx)
			{
				throw new LogonException(sysEx.Message,sysEx);
			}
		}
		
		#endregion
	}
}
