/*
 * Reads and writes F_DIAGNOSE diagnosis records, keyed by COORDINATORID, through the IDataAccess
 * given to the constructor. The DataSet-based write methods walk every row of the DataSet's
 * F_DIAGNOSE table and bind each statement parameter to the column of the same name. The query
 * methods fill a new DataSet under a fixed table name and return it. Two queries reach beyond the
 * table: one filters diagnoses by a column of F_SCHEDUL, and the other joins schedule, diagnosis,
 * patient and office rows for one COORDINATORID. Caught exceptions are thrown again as they are,
 * not wrapped.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;


using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
	/// <summary>
    /// Auto-generated class
	/// </summary>
public class F_DIAGNOSEDAO
{
	/// <summary>
	/// Null unless the constructor taking IDataAccess was used; every method dereferences it.
	/// </summary>
	private Sylatro.Data.IDataAccess data;

	public F_DIAGNOSEDAO()
	{
	}

	public F_DIAGNOSEDAO(Sylatro.Data.IDataAccess data)
		: this()
	{
		this.data = data;
	}

	public void insertEntity(System.Data.DataSet entityData)
	{
		try
		{
			Sylatro.Data.SqlStruct insert = new Sylatro.Data.SqlStruct();
			// Eighteen columns are written, including the five date columns that the SELECT
			// queries below do not return.
			insert.SqlString = "INSERT INTO F_DIAGNOSE(COORDINATORID, OFFICEID, DOCTORID, REGISTERID, SCHEDULTYPE, SICKNESS1, SICKNESSNAME1, SICKNESS2, SICKNESSNAME2, SICKNESS3, SICKNESSNAME3, OPERATORTIME,ILLNESSDATE,REPORTDATE,RETURNSEEDOCTORDATE,FIRSTSEEDOCTORDATE,SEEDOCTORDATE,CONTAGION ) values ( @COORDINATORID, @OFFICEID, @DOCTORID, @REGISTERID, @SCHEDULTYPE, @SICKNESS1, @SICKNESSNAME1, @SICKNESS2, @SICKNESSNAME2, @SICKNESS3, @SICKNESSNAME3, @OPERATORTIME,@ILLNESSDATE,@REPORTDATE,@RETURNSEEDOCTORDATE,@FIRSTSEEDOCTORDATE,@SEEDOCTORDATE,@CONTAGION)";
			insert.ParamFields = new Sylatro.Data.ParamField[] { 
				new Sylatro.Data.ParamField("@COORDINATORID","COORDINATORID"),
				new Sylatro.Data.ParamField("@OFFICEID","OFFICEID"),
				new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
				new Sylatro.Data.ParamField("@REGISTERID","REGISTERID"),
				new Sylatro.Data.ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
				new Sylatro.Data.ParamField("@SICKNESS1","SICKNESS1"),
				new Sylatro.Data.ParamField("@SICKNESSNAME1","SICKNESSNAME1"),
				new Sylatro.Data.ParamField("@SICKNESS2","SICKNESS2"),
				new Sylatro.Data.ParamField("@SICKNESSNAME2","SICKNESSNAME2"),
				new Sylatro.Data.ParamField("@SICKNESS3","SICKNESS3"),
				new Sylatro.Data.ParamField("@SICKNESSNAME3","SICKNESSNAME3"),
				new Sylatro.Data.ParamField("@OPERATORTIME","OPERATORTIME"),
				new Sylatro.Data.ParamField("@ILLNESSDATE","ILLNESSDATE"),
				new Sylatro.Data.ParamField("@REPORTDATE","REPORTDATE"),
				new Sylatro.Data.ParamField("@RETURNSEEDOCTORDATE","RETURNSEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@FIRSTSEEDOCTORDATE","FIRSTSEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@SEEDOCTORDATE","SEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@CONTAGION","CONTAGION")	
			 } ;
			// Each row is inserted whatever its RowState, so the DataSet should carry only new
			// rows; if no table is named F_DIAGNOSE the indexer yields null and the loop fails.
			foreach (DataRow row in entityData.Tables["F_DIAGNOSE"].Rows)
			{
				data.ExecuteNonQuery(row, insert);
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public void updateEntity(System.Data.DataSet entityData)
	{
		try
		{
			Sylatro.Data.SqlStruct update = new Sylatro.Data.SqlStruct();
			// COORDINATORID serves only as the match key, so it cannot be changed through this
			// statement; the other seventeen columns are all overwritten from the row.
			update.SqlString = "UPDATE F_DIAGNOSE SET OFFICEID=@OFFICEID,DOCTORID=@DOCTORID,REGISTERID=@REGISTERID,SCHEDULTYPE=@SCHEDULTYPE,SICKNESS1=@SICKNESS1,SICKNESSNAME1=@SICKNESSNAME1,SICKNESS2=@SICKNESS2,SICKNESSNAME2=@SICKNESSNAME2,SICKNESS3=@SICKNESS3,SICKNESSNAME3=@SICKNESSNAME3,OPERATORTIME=@OPERATORTIME,ILLNESSDATE=@ILLNESSDATE,REPORTDATE=@REPORTDATE,RETURNSEEDOCTORDATE=@RETURNSEEDOCTORDATE,FIRSTSEEDOCTORDATE=@FIRSTSEEDOCTORDATE,SEEDOCTORDATE=@SEEDOCTORDATE,CONTAGION=@CONTAGION where  COORDINATORID=@COORDINATORID";
			update.ParamFields = new Sylatro.Data.ParamField[] { 
				new Sylatro.Data.ParamField("@COORDINATORID","COORDINATORID"),
				new Sylatro.Data.ParamField("@OFFICEID","OFFICEID"),
				new Sylatro.Data.ParamField("@DOCTORID","DOCTORID"),
				new Sylatro.Data.ParamField("@REGISTERID","REGISTERID"),
				new Sylatro.Data.ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
				new Sylatro.Data.ParamField("@SICKNESS1","SICKNESS1"),
				new Sylatro.Data.ParamField("@SICKNESSNAME1","SICKNESSNAME1"),
				new Sylatro.Data.ParamField("@SICKNESS2","SICKNESS2"),
				new Sylatro.Data.ParamField("@SICKNESSNAME2","SICKNESSNAME2"),
				new Sylatro.Data.ParamField("@SICKNESS3","SICKNESS3"),
				new Sylatro.Data.ParamField("@SICKNESSNAME3","SICKNESSNAME3"),
				new Sylatro.Data.ParamField("@OPERATORTIME","OPERATORTIME"),
				new Sylatro.Data.ParamField("@ILLNESSDATE","ILLNESSDATE"),
				new Sylatro.Data.ParamField("@REPORTDATE","REPORTDATE"),
				new Sylatro.Data.ParamField("@RETURNSEEDOCTORDATE","RETURNSEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@FIRSTSEEDOCTORDATE","FIRSTSEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@SEEDOCTORDATE","SEEDOCTORDATE"),
				new Sylatro.Data.ParamField("@CONTAGION","CONTAGION")	
			 } ;
			// Every row in the table is sent as an update, not only modified ones, so unchanged
			// rows are rewritten with their own values.
			foreach (DataRow row in entityData.Tables["F_DIAGNOSE"].Rows)
			{
				data.ExecuteNonQuery(row, update);
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public void deleteEntity(System.Data.DataSet entityData)
	{
		try
		{
			Sylatro.Data.SqlStruct delete = new Sylatro.Data.SqlStruct();
			// Deletes by COORDINATORID alone, so each row removes every record sharing that value.
			delete.SqlString = "DELETE FROM F_DIAGNOSE  where COORDINATORID=@COORDINATORID ";
			delete.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@COORDINATORID", "COORDINATORID") };
			foreach (DataRow row in entityData.Tables["F_DIAGNOSE"].Rows)
			{
				data.ExecuteNonQuery(row, delete);
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Only KeyValue[0] is read, and an empty list throws from the indexer. The select returns 13
	/// columns and leaves out the date columns that insert and update write.
	/// </summary>
	public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
	{
		try
		{
			string strSqlText = "";
			Sylatro.Data.QueryParameterCollection coll;
			DataSet fd = new DataSet();
			strSqlText = "SELECT COORDINATORID,OFFICEID,DOCTORID,REGISTERID,SCHEDULTYPE,SICKNESS1,SICKNESSNAME1,SICKNESS2,SICKNESSNAME2,SICKNESS3,SICKNESSNAME3,OPERATORTIME,CONTAGION from F_DIAGNOSE WHERE COORDINATORID=@COORDINATORID";
			coll = new Sylatro.Data.QueryParameterCollection(1);
			coll.Add("@COORDINATORID", KeyValue[0]);
			data.ExecuteDataset(strSqlText, coll, fd, "F_DIAGNOSE");
			return fd;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Runs the same query and column list as the ArrayList overload, taking the key directly as a
	/// string.
	/// </summary>
	public DataSet FindByPrimaryKey(string Coordinatorid)
	{
		try
		{
			string strSqlText = "SELECT COORDINATORID,OFFICEID,DOCTORID,REGISTERID,SCHEDULTYPE,SICKNESS1,SICKNESSNAME1,SICKNESS2,SICKNESSNAME2,SICKNESS3,SICKNESSNAME3,OPERATORTIME,CONTAGION FROM F_DIAGNOSE  WHERE  COORDINATORID=@COORDINATORID";
			Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(1);
			coll.Add("@COORDINATORID", Coordinatorid);
			DataSet fd = new DataSet();
			data.ExecuteDataset(strSqlText, coll, fd, "F_DIAGNOSE");
			return fd;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Loads every diagnosis with no filter or ordering into a table named F_DIAGNOSE, so the
	/// result grows with the whole table.
	/// </summary>
	public DataSet FindAll()
	{
		try
		{
			string strSqlText = "";
			DataSet fd = new DataSet();
			strSqlText = "SELECT COORDINATORID,OFFICEID,DOCTORID,REGISTERID,SCHEDULTYPE,SICKNESS1,SICKNESSNAME1,SICKNESS2,SICKNESSNAME2,SICKNESS3,SICKNESSNAME3,OPERATORTIME,CONTAGION from F_DIAGNOSE";
			data.ExecuteDataset(strSqlText, fd, "F_DIAGNOSE");
			return fd;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Deletes directly from a key value instead of from DataSet rows; a key that matches nothing
	/// deletes nothing.
	/// </summary>
	public void DeleteByPrimaryKey(object strKeyValue)
	{
		try
		{
			string strSqlText = "Delete FROM F_DIAGNOSE  WHERE  COORDINATORID=@COORDINATORID";
			Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(1);
			coll.Add("@COORDINATORID", strKeyValue);
			data.ExecuteNonQuery(strSqlText, coll);

		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public DataSet FindByCustomID(string value, string fieldName)
	{
		try
		{
			// A column name cannot be passed as a parameter, so it is concatenated into the SQL.
			// The pattern admits only a letter or underscore followed by letters, digits or
			// underscores, so a value such as "OFFICEID;X" raises an ArgumentException before any
			// SQL is built.
			if (!Regex.IsMatch(fieldName, "^[A-Za-z_][A-Za-z0-9_]*$"))
			{
				throw new ArgumentException("Invalid field name.", "fieldName");
			}
			// For fieldName "registerid" the condition becomes B.REGISTERID=@VALUEID; the comma
			// join on COORDINATORID returns only the diagnosis columns (A.*), and a diagnosis
			// appears once for each matching schedule row.
			string strSqlText = "SELECT A.* FROM F_DIAGNOSE A,F_SCHEDUL B WHERE A.COORDINATORID=B.COORDINATORID AND B." + fieldName.ToUpper() + "=@VALUEID";
			Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(1);
			coll.Add("@VALUEID", value);
			DataSet fd = new DataSet();
			data.ExecuteDataset(strSqlText, coll, fd, "F_DIAGNOSE");
			return fd;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
	/// <summary>
	/// 根据诊疗单号查询排班、诊断、病人信息及科室名称
	/// </summary>
	/// <param name="coordinatorid">诊疗单号</param>
	/// <returns>满足条件的DataSet</returns>
	public DataSet FindF_SchedulAndPatientInfoByCoordinatorid(string coordinatorid)
	{
		try
		{			
			// The left join keeps a schedule row that has no diagnosis, with its F_DIAGNOSE
			// columns then null. The WHERE conditions require matching T_PATIENT_INFO and t_office
			// rows, so a schedule lacking either yields an empty table. The result is stored under
			// the table name F_SCHEDUL, not F_DIAGNOSE.
			string strSqlText = "SELECT F_SCHEDUL.*,F_DIAGNOSE.*,T_PATIENT_INFO.*,t_office.OFFICE FROM F_SCHEDUL left join F_DIAGNOSE on F_DIAGNOSE.COORDINATORID=F_SCHEDUL.COORDINATORID,T_PATIENT_INFO,t_office where F_SCHEDUL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and F_SCHEDUL.OFFICEID=t_office.OFFICEID and F_SCHEDUL.COORDINATORID=@COORDINATORID ";
			Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(1);
			coll.Add("@COORDINATORID", coordinatorid);
			DataSet fd = new DataSet();
			data.ExecuteDataset(strSqlText, coll, fd, "F_SCHEDUL");
			return fd;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

    /// <summary>
    /// 更新挂号表ID
    /// </summary>
    /// <param name="oldRegisterID">被合并的挂号ID</param>
    /// <param name="newRegisterID">合并到的挂号ID</param>
    public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
    {
        try
        {
            // Moves every diagnosis from the old register ID to the new one in a single statement;
            // if the two IDs are equal, the rows are rewritten with the same value.
            string strSqlText = "UPDATE F_DIAGNOSE SET REGISTERID = @NEWREGISTERID  WHERE  REGISTERID=@OLDREGISTERID";
            Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(2);
            coll.Add("@OLDREGISTERID", oldRegisterID);
            coll.Add("@NEWREGISTERID", newRegisterID);
            data.ExecuteNonQuery(strSqlText, coll);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}

}
