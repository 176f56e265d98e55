/*
 * Manages T_MEDICARE_CANCEL records, which are identified by the INHOSID, PATIENTNAME and
 * ENTERHOSDATE triple, and looks up patient details for an inpatient id. Each write applies one
 * fixed parameterized statement to every row of the DataSet's T_MEDICARE_CANCEL table through the
 * injected IDataAccess, without looking at RowState. Reads fill either a new MedicareCancelData or
 * a plain DataSet. Any failure is rethrown as a LogonException with the original exception as its
 * inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare 
{
	public class MedicareCancelDAO : IEntityDAO
	{
		/// <summary>
		/// Null after the parameterless constructor. Each method calls through it, so that
		/// constructor leaves the object unable to run any query.
		/// </summary>
		private IDataAccess data;
		
        public MedicareCancelDAO() :base()
		{
		}
		
		 /// <summary>
		 /// Supplies the IDataAccess that every method below uses.
		 /// </summary>
		 public MedicareCancelDAO(IDataAccess data) : base()
		{	
			this.data = data;
		}

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the table regardless of RowState, binding all eight columns from
		/// each row.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
		    	SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "INSERT INTO T_MEDICARE_CANCEL (CHECKDATE,CHECKOPERATORID,CREATEDATE,CREATEOPERATORID,ENTERHOSDATE,"
					+ "INHOSID,MARK,PATIENTNAME) values (@CHECKDATE,@CHECKOPERATORID,@CREATEDATE,@CREATEOPERATORID,@ENTERHOSDATE,"
					+ "@INHOSID,@MARK,@PATIENTNAME)";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@CHECKDATE","CHECKDATE"),
															new ParamField("@CHECKOPERATORID","CHECKOPERATORID"),
															new ParamField("@CREATEDATE","CREATEDATE"),
															new ParamField("@CREATEOPERATORID","CREATEOPERATORID"),
															new ParamField("@ENTERHOSDATE","ENTERHOSDATE"),
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@MARK","MARK"),
															new ParamField("@PATIENTNAME","PATIENTNAME")};

				foreach(DataRow row in entityData.Tables["T_MEDICARE_CANCEL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Runs the UPDATE for every row in the table, changed or not, and never calls GetChanges.
		/// A row with no matching record changes nothing in the database.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				// The key triple appears only in WHERE, so it cannot be changed this way.
				// CHECKDATE, CHECKOPERATORID, CREATEDATE, CREATEOPERATORID and MARK are the
				// columns rewritten.
				sqlStruct.SqlString = "UPDATE T_MEDICARE_CANCEL SET CHECKDATE=@CHECKDATE,CHECKOPERATORID=@CHECKOPERATORID,"
					+ "CREATEDATE=@CREATEDATE,CREATEOPERATORID=@CREATEOPERATORID,MARK=@MARK "
					+ "WHERE INHOSID=@INHOSID AND PATIENTNAME=@PATIENTNAME AND ENTERHOSDATE=@ENTERHOSDATE";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@CHECKDATE","CHECKDATE"),
															new ParamField("@CHECKOPERATORID","CHECKOPERATORID"),
															new ParamField("@CREATEDATE","CREATEDATE"),
															new ParamField("@CREATEOPERATORID","CREATEOPERATORID"),
															new ParamField("@MARK","MARK"),
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@PATIENTNAME","PATIENTNAME"),
															new ParamField("@ENTERHOSDATE","ENTERHOSDATE")};

				foreach(DataRow row in entityData.Tables["T_MEDICARE_CANCEL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Deletes by the full key triple for each row in the table, so PATIENTNAME and
		/// ENTERHOSDATE must match exactly as well as INHOSID.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "DELETE FROM T_MEDICARE_CANCEL WHERE INHOSID=@INHOSID AND PATIENTNAME=@PATIENTNAME AND ENTERHOSDATE=@ENTERHOSDATE";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@PATIENTNAME","PATIENTNAME"),
															new ParamField("@ENTERHOSDATE","ENTERHOSDATE")};

				foreach(DataRow row in entityData.Tables["T_MEDICARE_CANCEL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		
		/// <summary>
		/// Filters by INHOSID alone, so it can return several records for one inpatient id, unlike
		/// the three-key overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";


				strQuery = "SELECT T_MEDICARE_CANCEL.CHECKDATE,T_MEDICARE_CANCEL.CHECKOPERATORID,T_MEDICARE_CANCEL.CREATEDATE,"
					+ "T_MEDICARE_CANCEL.CREATEOPERATORID,T_MEDICARE_CANCEL.ENTERHOSDATE,T_MEDICARE_CANCEL.INHOSID,"
					+ "T_MEDICARE_CANCEL.MARK,T_MEDICARE_CANCEL.PATIENTNAME from T_MEDICARE_CANCEL WHERE INHOSID=@INHOSID";

                
				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@INHOSID",strKeyValue);

				EntityData.His.Medicare.MedicareCancelData ds = new EntityData.His.Medicare.MedicareCancelData();

				data.ExecuteDataset(strQuery,paras,ds,"T_MEDICARE_CANCEL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// KeyValue must hold INHOSID, PATIENTNAME and ENTERHOSDATE in that order. Type 0 returns
		/// the record whatever its MARK, while any other value, for example 1 or -1, adds MARK = 1,
		/// so only records with that mark come back.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue , int Type)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";

				if(Type == 0)
				{
					strQuery = "SELECT T_MEDICARE_CANCEL.CHECKDATE,T_MEDICARE_CANCEL.CHECKOPERATORID,T_MEDICARE_CANCEL.CREATEDATE,"
						+ "T_MEDICARE_CANCEL.CREATEOPERATORID,T_MEDICARE_CANCEL.ENTERHOSDATE,T_MEDICARE_CANCEL.INHOSID,"
						+ "T_MEDICARE_CANCEL.MARK,T_MEDICARE_CANCEL.PATIENTNAME from T_MEDICARE_CANCEL WHERE INHOSID=@INHOSID AND "
						+ "PATIENTNAME=@PATIENTNAME AND ENTERHOSDATE=@ENTERHOSDATE";
				}
				else
				{
					strQuery = "SELECT T_MEDICARE_CANCEL.CHECKDATE,T_MEDICARE_CANCEL.CHECKOPERATORID,T_MEDICARE_CANCEL.CREATEDATE,"
						+ "T_MEDICARE_CANCEL.CREATEOPERATORID,T_MEDICARE_CANCEL.ENTERHOSDATE,T_MEDICARE_CANCEL.INHOSID,"
						+ "T_MEDICARE_CANCEL.MARK,T_MEDICARE_CANCEL.PATIENTNAME from T_MEDICARE_CANCEL WHERE INHOSID=@INHOSID AND "
						+ "PATIENTNAME=@PATIENTNAME AND ENTERHOSDATE=@ENTERHOSDATE AND MARK = 1";
				}
                
				QueryParameterCollection paras = new QueryParameterCollection(3);

				paras.Add("@INHOSID",KeyValue[0]);
				paras.Add("@PATIENTNAME",KeyValue[1]);
				paras.Add("@ENTERHOSDATE",KeyValue[2]);

				EntityData.His.Medicare.MedicareCancelData ds = new EntityData.His.Medicare.MedicareCancelData();

				data.ExecuteDataset(strQuery,paras,ds,"T_MEDICARE_CANCEL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion

		/// <summary>
		/// Returns one joined row of patient, office and charge-kind details for the inpatient id,
		/// reaching the office and charge kind through the H_INHOS_RECORD row.
		/// </summary>
		public DataSet GetPatientInfoByInhosId(string inhosid)
		{
			try
			{
				string strQuery = "";

				// Only rows of T_MEDICARE_INOUTAUDITING with STATUSFLAG 0 qualify. The comma joins
				// are inner joins, so if the patient, H_INHOS_RECORD, office or charge-kind row is
				// missing, no row is returned.
				strQuery = " SELECT TMI.INHOSID,TPI.DIAGNOSEID,TPI.PATIENTNAME,TPI.SEX,TPI.BIRTHDAY,TPI.TELEPHONE, "
					+ " TMI.INAUDITINGTIME,TOF.OFFICE,SCK.CHARGEKIND,TMI.INHOSDIAGNOSE "
					+ " FROM T_MEDICARE_INOUTAUDITING TMI,T_PATIENT_INFO TPI,T_OFFICE TOF,S_CHARGE_KIND SCK,H_INHOS_RECORD "
					+ " WHERE TPI.DIAGNOSEID=TMI.DIAGNOSEID "
					+ " AND TMI.INHOSID=@INHOSID"
					+ " AND TMI.INHOSID = H_INHOS_RECORD.INHOSID "
					+ " AND TOF.OFFICEID=H_INHOS_RECORD.INHOSOFFICEID AND SCK.CHARGEKINDID=H_INHOS_RECORD.FEETYPEID "
					+ " AND TMI.STATUSFLAG=0 ";

				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@INHOSID",inhosid);

				// This is a plain DataSet rather than a typed one, so callers read the joined
				// columns by name.
				DataSet dsPatient=new DataSet();

				data.ExecuteDataset(strQuery,paras,dsPatient,"");                

				return dsPatient;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
