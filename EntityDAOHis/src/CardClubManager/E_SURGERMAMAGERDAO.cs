/*
 * Writes and reads rows of the E_SURGERMAMAGER table and of the E_SURGERMAMAGERDOCANDOPS link
 * table through an IDataAccess object given at construction. The DataSet-based methods take the
 * table named E_SURGERMAMAGER from the given set and run one parameterized statement per row, with
 * each ParamField pairing a parameter name with a column name. updateEntity picks INSERT, UPDATE
 * or DELETE from each changed row's RowState. The lookup methods fill a fresh DataSet and return
 * it. Every method catches any exception and rethrows it as a LogonException carrying the same
 * message, with the caught exception kept as the inner one.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.CardClubManager;


namespace EntityDAO.His.CardClubManager
{	
	
	/// <summary>
	/// Data-access class for surgery records, used through the Sylatro.Framework.IEntityDAO
	/// contract.
	/// </summary>
	public class E_SURGERMAMAGERDAO: Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Connection helper shared by every method. It is only assigned by the one-argument
		/// constructor and is never checked for null.
		/// </summary>
		private IDataAccess data = null;
	
		/// <summary>
		/// Leaves data null, so any later call fails inside its try block and surfaces as a
		/// LogonException. Use the other constructor for real work.
		/// </summary>
		public E_SURGERMAMAGERDAO()
		{			
		}

		public E_SURGERMAMAGERDAO(IDataAccess data)
		{
			this.data = data ;
		}

		#region  Update DataSet Members

		/// <summary>
		/// Inserts every row of the E_SURGERMAMAGER table, whatever its RowState, reusing one
		/// statement for all rows. An empty table runs nothing.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{	
			try
			{	
				SqlStruct SQLStruct1 = new SqlStruct();

				// Lists 28 columns. The composite key INHOSID plus INHOSTIMES is inserted like any
				// other column, so the caller must supply both.
				SQLStruct1.SqlString = "INSERT INTO E_SURGERMAMAGER (INHOSID,INHOSTIMES,CASEID,PATIENTNAME,AGE,SEX,LEAVEOFFICE,LEAVEOFFICEID,LEAVEHOSDIAGNOSE_0,ICD_10CODE_0,STARCODE_0,OPSHANDLENO_0,OPSHANDLENAME_0,OPSDOCTOR_0,ROUNDINGYNURSE,SCRUBNURSE,FIRSTASSISTANT_0,SECONDASSISTANT_0,THIRDASSISTANT_0,NARCOSISWAY_0,NARCOSISDOCTOR_1,IS_EXAMINE_ILL,OPSDATE_BEGIN,OPSDATE_END,OPSDOCTOR_ROOM,OPSCOMMENT,OPERATION_DATE,OPERATOR)values (@INHOSID,@INHOSTIMES,@CASEID,@PATIENTNAME,@AGE,@SEX,@LEAVEOFFICE,@LEAVEOFFICEID,@LEAVEHOSDIAGNOSE_0,@ICD_10CODE_0,@STARCODE_0,@OPSHANDLENO_0,@OPSHANDLENAME_0,@OPSDOCTOR_0,@ROUNDINGYNURSE,@SCRUBNURSE,@FIRSTASSISTANT_0,@SECONDASSISTANT_0,@THIRDASSISTANT_0,@NARCOSISWAY_0,@NARCOSISDOCTOR_1,@IS_EXAMINE_ILL,@OPSDATE_BEGIN,@OPSDATE_END,@OPSDOCTOR_ROOM,@OPSCOMMENT,@OPERATION_DATE,@OPERATOR)";

				SQLStruct1.ParamFields = new ParamField[] {new ParamField("@INHOSID","INHOSID"),
new ParamField("@INHOSTIMES","INHOSTIMES"),
new ParamField("@CASEID","CASEID"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@AGE","AGE"),
new ParamField("@SEX","SEX"),
new ParamField("@LEAVEOFFICE","LEAVEOFFICE"),
new ParamField("@LEAVEOFFICEID","LEAVEOFFICEID"),
new ParamField("@LEAVEHOSDIAGNOSE_0","LEAVEHOSDIAGNOSE_0"),
new ParamField("@ICD_10CODE_0","ICD_10CODE_0"),
new ParamField("@STARCODE_0","STARCODE_0"),
new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
new ParamField("@OPSDOCTOR_0","OPSDOCTOR_0"),
new ParamField("@ROUNDINGYNURSE","ROUNDINGYNURSE"),
new ParamField("@SCRUBNURSE","SCRUBNURSE"),
new ParamField("@FIRSTASSISTANT_0","FIRSTASSISTANT_0"),
new ParamField("@SECONDASSISTANT_0","SECONDASSISTANT_0"),
new ParamField("@THIRDASSISTANT_0","THIRDASSISTANT_0"),
new ParamField("@NARCOSISWAY_0","NARCOSISWAY_0"),
new ParamField("@NARCOSISDOCTOR_0","NARCOSISDOCTOR_0"),
new ParamField("@NARCOSISDOCTOR_1","NARCOSISDOCTOR_1"),
new ParamField("@OPSDOCTOR_ROOM","OPSDOCTOR_ROOM"),
new ParamField("@IS_EXAMINE_ILL","IS_EXAMINE_ILL"),
new ParamField("@OPSDATE_BEGIN","OPSDATE_BEGIN"),
new ParamField("@OPSDATE_END","OPSDATE_END"),
new ParamField("@OPSCOMMENT","OPSCOMMENT"),
new ParamField("@OPERATION_DATE","OPERATION_DATE"),
new ParamField("@OPERATOR","OPERATOR")
 };

				// Executes once per row, so a failure part-way leaves the rows before it already
				// inserted.
				foreach(DataRow dr in entityData.Tables["E_SURGERMAMAGER"].Rows)
				{
					data.ExecuteNonQuery(dr,SQLStruct1);
				}
				
			}
			catch (Exception e)
			{
				// Wrapping keeps the original message and inner exception, so callers catch a
				// single exception type for data errors and connection errors alike.
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Replays pending edits. Added rows are inserted, Modified rows are updated by key, and
		/// Deleted rows are deleted by key.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{	
			try
			{
				// One SqlStruct is reused across rows. Each case overwrites both SqlString and
				// ParamFields before executing, so nothing carries over from the previous row.
				SqlStruct SQLStruct1=new SqlStruct();
				// GetChanges works on a copy that holds only changed rows. The caller's set is not
				// marked as accepted here and keeps its RowStates.
				foreach(DataRow dr in entityData.GetChanges().Tables["E_SURGERMAMAGER"].Rows)
				{
						// Unchanged and Detached rows match no case and are skipped.
						switch (dr.RowState)
						{
							case DataRowState.Added:
						SQLStruct1.SqlString = "INSERT INTO E_SURGERMAMAGER (INHOSID,INHOSTIMES,CASEID,PATIENTNAME,AGE,SEX,LEAVEOFFICE,LEAVEOFFICEID,LEAVEHOSDIAGNOSE_0,ICD_10CODE_0,STARCODE_0,OPSHANDLENO_0,OPSHANDLENAME_0,OPSDOCTOR_0,ROUNDINGYNURSE,SCRUBNURSE,FIRSTASSISTANT_0,SECONDASSISTANT_0,THIRDASSISTANT_0,NARCOSISWAY_0,NARCOSISDOCTOR_1,IS_EXAMINE_ILL,OPSDATE_BEGIN,OPSDATE_END,OPSDOCTOR_ROOM,OPSCOMMENT,OPERATION_DATE,OPERATOR)values (@INHOSID,@INHOSTIMES,@CASEID,@PATIENTNAME,@AGE,@SEX,@LEAVEOFFICE,@LEAVEOFFICEID,@LEAVEHOSDIAGNOSE_0,@ICD_10CODE_0,@STARCODE_0,@OPSHANDLENO_0,@OPSHANDLENAME_0,@OPSDOCTOR_0,@ROUNDINGYNURSE,@SCRUBNURSE,@FIRSTASSISTANT_0,@SECONDASSISTANT_0,@THIRDASSISTANT_0,@NARCOSISWAY_0,@NARCOSISDOCTOR_1,@IS_EXAMINE_ILL,@OPSDATE_BEGIN,@OPSDATE_END,@OPSDOCTOR_ROOM,@OPSCOMMENT,@OPERATION_DATE,@OPERATOR)";

						SQLStruct1.ParamFields = new ParamField[] {new ParamField("@INHOSID","INHOSID"),
new ParamField("@INHOSTIMES","INHOSTIMES"),
new ParamField("@CASEID","CASEID"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@AGE","AGE"),
new ParamField("@SEX","SEX"),
new ParamField("@LEAVEOFFICE","LEAVEOFFICE"),
new ParamField("@LEAVEOFFICEID","LEAVEOFFICEID"),
new ParamField("@LEAVEHOSDIAGNOSE_0","LEAVEHOSDIAGNOSE_0"),
new ParamField("@ICD_10CODE_0","ICD_10CODE_0"),
new ParamField("@STARCODE_0","STARCODE_0"),
new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
new ParamField("@OPSDOCTOR_0","OPSDOCTOR_0"),
new ParamField("@ROUNDINGYNURSE","ROUNDINGYNURSE"),
new ParamField("@SCRUBNURSE","SCRUBNURSE"),
new ParamField("@FIRSTASSISTANT_0","FIRSTASSISTANT_0"),
new ParamField("@SECONDASSISTANT_0","SECONDASSISTANT_0"),
new ParamField("@THIRDASSISTANT_0","THIRDASSISTANT_0"),
new ParamField("@NARCOSISWAY_0","NARCOSISWAY_0"),
new ParamField("@NARCOSISDOCTOR_0","NARCOSISDOCTOR_0"),
new ParamField("@NARCOSISDOCTOR_1","NARCOSISDOCTOR_1"),
new ParamField("@OPSDOCTOR_ROOM","OPSDOCTOR_ROOM"),
new ParamField("@IS_EXAMINE_ILL","IS_EXAMINE_ILL"),
new ParamField("@OPSDATE_BEGIN","OPSDATE_BEGIN"),
new ParamField("@OPSDATE_END","OPSDATE_END"),
new ParamField("@OPSCOMMENT","OPSCOMMENT"),
new ParamField("@OPERATION_DATE","OPERATION_DATE"),
new ParamField("@OPERATOR","OPERATOR")
 };
						data.ExecuteNonQuery(dr,SQLStruct1);
								break;
							case DataRowState.Deleted:
						// Same key-based delete as deleteEntity, limited to one row.
						SQLStruct1.SqlString = "DELETE E_SURGERMAMAGER WHERE INHOSID=@INHOSID  AND INHOSTIMES=@INHOSTIMES";

						SQLStruct1.ParamFields = new ParamField[] {new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSTIMES","INHOSTIMES") };
						// A Deleted row's values cannot be read. RejectChanges turns this copied
						// row back to Unchanged with its original values, so INHOSID and
						// INHOSTIMES can be bound. Without it, binding would throw.
						dr.RejectChanges();

						data.ExecuteNonQuery(dr,SQLStruct1);
								break;
							case DataRowState.Modified:
						// INHOSID and INHOSTIMES appear only in the WHERE clause. An update
						// therefore never changes the key, and a row whose key pair is not found
						// updates nothing.
						SQLStruct1.SqlString = "UPDATE E_SURGERMAMAGER SET CASEID=@CASEID,PATIENTNAME=@PATIENTNAME,AGE=@AGE,SEX=@SEX,LEAVEOFFICE=@LEAVEOFFICE,LEAVEOFFICEID=@LEAVEOFFICEID,LEAVEHOSDIAGNOSE_0=@LEAVEHOSDIAGNOSE_0,ICD_10CODE_0=@ICD_10CODE_0,STARCODE_0=@STARCODE_0,OPSHANDLENO_0=@OPSHANDLENO_0,OPSHANDLENAME_0=@OPSHANDLENAME_0,OPSDOCTOR_0=@OPSDOCTOR_0,ROUNDINGYNURSE=@ROUNDINGYNURSE,SCRUBNURSE=@SCRUBNURSE,FIRSTASSISTANT_0=@FIRSTASSISTANT_0,SECONDASSISTANT_0=@SECONDASSISTANT_0,THIRDASSISTANT_0=@THIRDASSISTANT_0,NARCOSISWAY_0=@NARCOSISWAY_0,NARCOSISDOCTOR_1=@NARCOSISDOCTOR_1,IS_EXAMINE_ILL=@IS_EXAMINE_ILL,OPSDATE_BEGIN=@OPSDATE_BEGIN,OPSDATE_END=@OPSDATE_END,OPSDOCTOR_ROOM=@OPSDOCTOR_ROOM,OPSCOMMENT=@OPSCOMMENT,OPERATION_DATE=@OPERATION_DATE,OPERATOR=@OPERATOR  WHERE INHOSID=@INHOSID AND  INHOSTIMES=@INHOSTIMES";

						SQLStruct1.ParamFields = new ParamField[] {new ParamField("@INHOSID","INHOSID"),
new ParamField("@INHOSTIMES","INHOSTIMES"),
new ParamField("@CASEID","CASEID"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@AGE","AGE"),
new ParamField("@SEX","SEX"),
new ParamField("@LEAVEOFFICE","LEAVEOFFICE"),
new ParamField("@LEAVEOFFICEID","LEAVEOFFICEID"),
new ParamField("@LEAVEHOSDIAGNOSE_0","LEAVEHOSDIAGNOSE_0"),
new ParamField("@ICD_10CODE_0","ICD_10CODE_0"),
new ParamField("@STARCODE_0","STARCODE_0"),
new ParamField("@OPSHANDLENO_0","OPSHANDLENO_0"),
new ParamField("@OPSHANDLENAME_0","OPSHANDLENAME_0"),
new ParamField("@OPSDOCTOR_0","OPSDOCTOR_0"),
new ParamField("@ROUNDINGYNURSE","ROUNDINGYNURSE"),
new ParamField("@SCRUBNURSE","SCRUBNURSE"),
new ParamField("@FIRSTASSISTANT_0","FIRSTASSISTANT_0"),
new ParamField("@SECONDASSISTANT_0","SECONDASSISTANT_0"),
new ParamField("@THIRDASSISTANT_0","THIRDASSISTANT_0"),
new ParamField("@NARCOSISWAY_0","NARCOSISWAY_0"),
new ParamField("@NARCOSISDOCTOR_0","NARCOSISDOCTOR_0"),
new ParamField("@NARCOSISDOCTOR_1","NARCOSISDOCTOR_1"),
new ParamField("@OPSDOCTOR_ROOM","OPSDOCTOR_ROOM"),
new ParamField("@IS_EXAMINE_ILL","IS_EXAMINE_ILL"),
new ParamField("@OPSDATE_BEGIN","OPSDATE_BEGIN"),
new ParamField("@OPSDATE_END","OPSDATE_END"),
new ParamField("@OPSCOMMENT","OPSCOMMENT"),
new ParamField("@OPERATION_DATE","OPERATION_DATE"),
new ParamField("@OPERATOR","OPERATOR")
 };
						data.ExecuteNonQuery(dr,SQLStruct1);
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
		/// Deletes by key for every row in the table, without looking at RowState, so each row must
		/// still have readable INHOSID and INHOSTIMES values.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{	
			try
			{
				SqlStruct SQLStruct1=new SqlStruct();
				SQLStruct1.SqlString = "DELETE E_SURGERMAMAGER WHERE INHOSID=@INHOSID  AND INHOSTIMES=@INHOSTIMES";

				SQLStruct1.ParamFields = new ParamField[] {new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSTIMES","INHOSTIMES") };

				foreach(DataRow dr in entityData.Tables["E_SURGERMAMAGER"].Rows)
				{
					data.ExecuteNonQuery(dr,SQLStruct1);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		#endregion
		
		#region  FindByPrimaryKey Members

		/// <summary>
		/// Matches on INHOSID alone. A patient with stays 1 and 2 under the same INHOSID gets both
		/// rows back, and an unknown ID returns an empty table.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{	
			try
			{
				SqlStruct SQLStruct1 = new SqlStruct();
				string strSql="";
				QueryParameterCollection oQpc;
				E_SURGERMAMAGERData SystemData = new E_SURGERMAMAGERData() ;

				strSql = "SELECT E_SURGERMAMAGER.*  from E_SURGERMAMAGER WHERE INHOSID=@INHOSID";
				oQpc = new QueryParameterCollection(1);
				oQpc.Add("@INHOSID",strKeyValue);
				// Fills the table named E_SURGERMAMAGER inside the E_SURGERMAMAGERData set created
				// above. That set is the value returned.
				data.ExecuteDataset(strSql,oQpc,SystemData,"E_SURGERMAMAGER");
				return SystemData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}	
			
		}


		/// <summary>
		/// Same query as the object overload, but the key is the first list element. Any further
		/// elements are ignored.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{	
			try
			{
				SqlStruct SQLStruct1 = new SqlStruct();
				string strSql="";
				QueryParameterCollection oQpc;
				E_SURGERMAMAGERData SystemData = new E_SURGERMAMAGERData() ;

				strSql = "SELECT E_SURGERMAMAGER.*  from E_SURGERMAMAGER WHERE INHOSID=@INHOSID";
				oQpc = new QueryParameterCollection(1);
				// An empty list makes this index throw, and the error comes back as a
				// LogonException.
				oQpc.Add("@INHOSID",KeyValue[0]);
				data.ExecuteDataset(strSql,oQpc,SystemData,"E_SURGERMAMAGER");
				return SystemData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}	
			
		}
		
		
		#endregion

		/// <summary>
		/// Narrows to one admission by matching both key columns. For example, INHOSID "A1" with
		/// INHOSTIMES 2 selects only the second stay, or nothing if there is no such stay.
		/// </summary>
		public DataSet GetOnePatientRecordByINHOSID_INHOSTIMES(string INHOSID, int INHOSTIMES)
		{
			try
			{
				SqlStruct findSqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection oQpc;
				E_SURGERMAMAGERData SystemData = new E_SURGERMAMAGERData();
				strSql = "SELECT E_SURGERMAMAGER.*  from E_SURGERMAMAGER WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
				oQpc = new QueryParameterCollection(2);
				oQpc.Add("@INHOSID", INHOSID);
				oQpc.Add("@INHOSTIMES", INHOSTIMES);
				data.ExecuteDataset(strSql, oQpc, SystemData, "E_SURGERMAMAGER");
				return SystemData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Adds one UCODENO/OCODENO pair to the link table and returns the count that
		/// ExecuteNonQuery reports.
		/// </summary>
		public int insertEntityDocAndOps( string iUCODENO,string iOCODENO)
		{
			try
			{
				string strSql="";
				QueryParameterCollection oQpc;
				int intReturn=0;

				strSql = "INSERT INTO E_SURGERMAMAGERDOCANDOPS (UCODENO,OCODENO) values (@UCODENO,@OCODENO)";
				oQpc = new QueryParameterCollection(2);
				oQpc.Add("@UCODENO",iUCODENO);
				oQpc.Add("@OCODENO",iOCODENO);
				intReturn=data.ExecuteNonQuery(strSql,oQpc);
				return intReturn;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
															
			}
			

		}

		/// <summary>
		/// Removes the rows that match both codes and returns the count from ExecuteNonQuery. A
		/// pair that is not present runs without error.
		/// </summary>
		public int deleteEntityDocAndOps(string iUCODENO,string iOCODENO)
		{	
			try
			{
				string strSql="";
				QueryParameterCollection oQpc;
				int intReturn=0;

				strSql = "delete from  E_SURGERMAMAGERDOCANDOPS where UCODENO=@UCODENO and OCODENO=@OCODENO" ;
				oQpc = new QueryParameterCollection(2);
				oQpc.Add("@UCODENO",iUCODENO);
				oQpc.Add("@OCODENO",iOCODENO);
				intReturn=data.ExecuteNonQuery(strSql,oQpc);
				return intReturn;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
															
			}
			
		}

		/// <summary>
		/// Returns the link rows matching both codes. Callers can check whether a pair exists
		/// before inserting it, since insertEntityDocAndOps does no check of its own.
		/// </summary>
		public DataSet FindByPrimaryKeyDocAndOps(string iUCODENO,string iOCODENO)
		{	
			try
			{
				string strSql="";
				QueryParameterCollection oQpc;
				DataSet odata=new DataSet();

				strSql = "SELECT *  from E_SURGERMAMAGERDOCANDOPS where UCODENO=@UCODENO and OCODENO=@OCODENO";
				oQpc = new QueryParameterCollection(2);
				oQpc.Add("@UCODENO",iUCODENO);
				oQpc.Add("@OCODENO",iOCODENO);
				data.ExecuteDataset(strSql,oQpc,odata,"E_SURGERMAMAGERDOCANDOPS");
				return odata;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
															
			}

			
		}
		/// <summary>
		/// Lists every OCODENO linked to one UCODENO, together with the matching operation name and
		/// user name.
		/// </summary>
		public DataSet FindDocAndOps(string iUCODENO)
		{	
			try
			{
				string strSql="";
				QueryParameterCollection oQpc;
				DataSet odata=new DataSet();

				// The comma joins are inner joins. A link row whose UCODENO has no T_USERS.CODENO
				// match, or whose OCODENO has no C_OPSCODE.CODENO match, is left out of the
				// result.
				strSql="SELECT E.UCODENO,E.OCODENO,C.OPERATIONS,T.USERNAME  from E_SURGERMAMAGERDOCANDOPS E,C_OPSCODE C,T_USERS T where UCODENO=@UCODENO and E.UCODENO=T.CODENO and E.OCODENO=C.CODENO";
				oQpc = new QueryParameterCollection(1);
				oQpc.Add("@UCODENO",iUCODENO);
				data.ExecuteDataset(strSql,oQpc,odata,"E_SURGERMAMAGERDOCANDOPS");
				return odata;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
															
			}

			
		}

	}
}
