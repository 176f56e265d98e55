/*
 * Reads and writes CP_PATIENTSCHEDULE rows as CPPatientscheduleData entities through the injected
 * IDataAccess. The shape is the same as the dictionary DAO: parameterised Insert, Update and
 * Delete, SELECT builders behind GetAll, Get and GetByPrimaryKey, and a shared GetData row mapper.
 * Columns are typed here, with day counts read as Int32 and the timing columns as DateTime.
 * GetByTimeData adds a lookup for the first schedule whose stored interval encloses a given start
 * and end. Each public method turns any failure into a LogonException that wraps the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
	public class CPPatientscheduleDAO
	{
		private IDataAccess data;
		public CPPatientscheduleDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		private CPPatientscheduleData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// Thirteen columns are read by name, and DBNull ones are left at the entity's initial
		/// value. Numeric and date columns go through Convert.ToInt32 and Convert.ToDateTime, which
		/// throw when a stored value cannot be converted (for example, text such as "abc"). That
		/// exception reaches the caller as a LogonException, because GetData is always called
		/// inside a public method's try block.
		/// </summary>
		private CPPatientscheduleData GetData(IDataReader reader, Action<IDataReader, CPPatientscheduleData> action)
		{
			CPPatientscheduleData entity=new CPPatientscheduleData();
			#region
			if(reader["DATEDESCRIPTION"]!=System.DBNull.Value)
				entity.Datedescription=(String)reader["DATEDESCRIPTION"].ToString();
			if(reader["DATEOFADMISSIONCOUNT"]!=System.DBNull.Value)
				entity.Dateofadmissioncount=Convert.ToInt32(reader["DATEOFADMISSIONCOUNT"]);
			if(reader["ENDDAY"]!=System.DBNull.Value)
				entity.Endday=Convert.ToInt32(reader["ENDDAY"]);
			if(reader["ENDTIME"]!=System.DBNull.Value)
				entity.Endtime=Convert.ToDateTime(reader["ENDTIME"]);
			if(reader["FIRSTENDTIME"]!=System.DBNull.Value)
				entity.Firstendtime=Convert.ToDateTime(reader["FIRSTENDTIME"]);
			if(reader["FIRSTSTARTTIME"]!=System.DBNull.Value)
				entity.Firststarttime=Convert.ToDateTime(reader["FIRSTSTARTTIME"]);
			if(reader["OPERATIME"]!=System.DBNull.Value)
				entity.Operatime=Convert.ToDateTime(reader["OPERATIME"]);
			if(reader["OPERATIONUSER"]!=System.DBNull.Value)
				entity.Operationuser=(String)reader["OPERATIONUSER"].ToString();
			if(reader["PATIENTSCHEDULEID"]!=System.DBNull.Value)
				entity.Patientscheduleid=(String)reader["PATIENTSCHEDULEID"].ToString();
			if(reader["PATIENTSCLINICALID"]!=System.DBNull.Value)
				entity.Patientsclinicalid=(String)reader["PATIENTSCLINICALID"].ToString();
			if(reader["STARTDAY"]!=System.DBNull.Value)
				entity.Startday=Convert.ToInt32(reader["STARTDAY"]);
			if(reader["STARTTIME"]!=System.DBNull.Value)
				entity.Starttime=Convert.ToDateTime(reader["STARTTIME"]);
			if(reader["UNITTEXT"]!=System.DBNull.Value)
				entity.Unittext=(String)reader["UNITTEXT"].ToString();
			#endregion
			// The callback runs after every standard column is mapped, so it can override or add
			// values before AcceptChange.
			if(action!=null)
				action(reader, entity);
			entity.AcceptChange();
			return entity;
		}
		
		public int Insert(CPPatientscheduleData entity)
		{
			try
			{
				// All thirteen columns, including the key PATIENTSCHEDULEID and the OPERATIME
				// stamp, are taken from the entity; nothing here fills them in.
				string sqlText="INSERT INTO CP_PATIENTSCHEDULE (DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,ENDTIME,FIRSTENDTIME,FIRSTSTARTTIME,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSCLINICALID,STARTDAY,STARTTIME,UNITTEXT) " +
					"VALUES (@DATEDESCRIPTION,@DATEOFADMISSIONCOUNT,@ENDDAY,@ENDTIME,@FIRSTENDTIME,@FIRSTSTARTTIME,@OPERATIME,@OPERATIONUSER,@PATIENTSCHEDULEID,@PATIENTSCLINICALID,@STARTDAY,@STARTTIME,@UNITTEXT)";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DATEDESCRIPTION", entity.Datedescription);
				parameters.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
				parameters.Add("@ENDDAY", entity.Endday);
				parameters.Add("@ENDTIME", entity.Endtime);
				parameters.Add("@FIRSTENDTIME", entity.Firstendtime);
				parameters.Add("@FIRSTSTARTTIME", entity.Firststarttime);
				parameters.Add("@OPERATIME", entity.Operatime);
				parameters.Add("@OPERATIONUSER", entity.Operationuser);
				parameters.Add("@PATIENTSCHEDULEID", entity.Patientscheduleid);
				parameters.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
				parameters.Add("@STARTDAY", entity.Startday);
				parameters.Add("@STARTTIME", entity.Starttime);
				parameters.Add("@UNITTEXT", entity.Unittext);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public int Update(CPPatientscheduleData entity)
		{
			try
			{
				// PATIENTSCHEDULEID is the only column missing from SET, because it identifies the
				// row in WHERE. The other twelve columns are rewritten from the entity on every
				// call.
				string sqlText="UPDATE CP_PATIENTSCHEDULE SET DATEDESCRIPTION=@DATEDESCRIPTION,DATEOFADMISSIONCOUNT=@DATEOFADMISSIONCOUNT,ENDDAY=@ENDDAY,ENDTIME=@ENDTIME,FIRSTENDTIME=@FIRSTENDTIME,FIRSTSTARTTIME=@FIRSTSTARTTIME,OPERATIME=@OPERATIME,OPERATIONUSER=@OPERATIONUSER,PATIENTSCLINICALID=@PATIENTSCLINICALID,STARTDAY=@STARTDAY,STARTTIME=@STARTTIME,UNITTEXT=@UNITTEXT " +
					"WHERE PATIENTSCHEDULEID=@PATIENTSCHEDULEID";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DATEDESCRIPTION", entity.Datedescription);
				parameters.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
				parameters.Add("@ENDDAY", entity.Endday);
				parameters.Add("@ENDTIME", entity.Endtime);
				parameters.Add("@FIRSTENDTIME", entity.Firstendtime);
				parameters.Add("@FIRSTSTARTTIME", entity.Firststarttime);
				parameters.Add("@OPERATIME", entity.Operatime);
				parameters.Add("@OPERATIONUSER", entity.Operationuser);
				parameters.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
				parameters.Add("@STARTDAY", entity.Startday);
				parameters.Add("@STARTTIME", entity.Starttime);
				parameters.Add("@UNITTEXT", entity.Unittext);
				parameters.Add("@PATIENTSCHEDULEID", entity.Patientscheduleid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public int Delete(string patientscheduleid)
		{
			try
			{
				// Affects only rows whose key equals the argument, and the return value is passed
				// through from ExecuteNonQuery.
				string sqlText="DELETE FROM CP_PATIENTSCHEDULE WHERE PATIENTSCHEDULEID=@PATIENTSCHEDULEID";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@PATIENTSCHEDULEID", patientscheduleid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPPatientscheduleData> GetAll()
		{
			return GetAll(null, null);
		}

		/// <summary>
		/// True treats context as an ORDER BY list, and false treats it as a whole replacement
		/// SELECT. For example, GetAll(false, "SELECT * FROM CP_PATIENTSCHEDULE") runs that text
		/// unchanged, since orderBy becomes null.
		/// </summary>
		public EntityList<CPPatientscheduleData> GetAll(bool isOrderBy, string context)
		{
			return isOrderBy ? GetAll(context, null) : GetAll(null, context);
		}

		public EntityList<CPPatientscheduleData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPatientscheduleData> entitys=new EntityList<CPPatientscheduleData>();
				orderBy=string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// With no custom text, the full thirteen-column SELECT is used. Custom text only
				// gains the ORDER BY suffix and must still return every column GetData reads.
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,ENDTIME,FIRSTENDTIME,FIRSTSTARTTIME,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSCLINICALID,STARTDAY,STARTTIME,UNITTEXT " +
					"FROM CP_PATIENTSCHEDULE"+orderBy : sqlText + orderBy;
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						CPPatientscheduleData entity=GetData(reader);
						entitys.Add(entity);
					}
				}
				return entitys;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public EntityList<CPPatientscheduleData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		public EntityList<CPPatientscheduleData> Get(string whereClause, bool isOrderBy, string context)
		{
			return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
		}

		public EntityList<CPPatientscheduleData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPatientscheduleData> entitys=new EntityList<CPPatientscheduleData>();
				// A null or empty condition drops the WHERE entirely, so Get(null) returns the
				// same rows as GetAll().
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy=string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// For example, Get("PATIENTSCLINICALID='P1'", "STARTDAY", null) runs the default
				// SELECT followed by " WHERE PATIENTSCLINICALID='P1' ORDER BY STARTDAY".
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,ENDTIME,FIRSTENDTIME,FIRSTSTARTTIME,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSCLINICALID,STARTDAY,STARTTIME,UNITTEXT " +
					"FROM CP_PATIENTSCHEDULE"+whereClause+orderBy : sqlText + whereClause + orderBy;
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						CPPatientscheduleData entity=GetData(reader);
						entitys.Add(entity);
					}
				}
				return entitys;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid)
		{
			return GetByPrimaryKey(patientscheduleid, null);
		}

		public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid, string sqlText)
		{
			try
			{
				CPPatientscheduleData entity=null;
				// Custom text replaces the whole statement, but @PATIENTSCHEDULEID is still bound
				// to the given id.
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,ENDTIME,FIRSTENDTIME,FIRSTSTARTTIME,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSCLINICALID,STARTDAY,STARTTIME,UNITTEXT " +
					"FROM CP_PATIENTSCHEDULE WHERE PATIENTSCHEDULEID=@PATIENTSCHEDULEID" : sqlText;
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@PATIENTSCHEDULEID",patientscheduleid);
				using(IDataReader reader=data.ExecuteReader(sqlText,parameters))
				{
					// entity is overwritten for each row, so the last row wins if the key matched
					// several, and the result is null if none matched.
					while(reader.Read())
					{
						entity=GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Matches schedules whose stored range encloses the requested one, meaning STARTTIME no
		/// later than start and ENDTIME no earlier than end. For example, a row spanning 08:00 to
		/// 18:00 matches start 09:00 and end 17:00, but not start 07:00. Only the first row the
		/// reader yields is mapped. Because no ORDER BY is given, the database decides which of
		/// several matches comes first. Returns null when nothing matches.
		/// </summary>
		public CPPatientscheduleData GetByTimeData(DateTime start,DateTime end )
		{
			try
			{
				// select * returns whatever columns the table has, and GetData's by-name reads
				// need all thirteen of them to be present.
				var sqlText = "select * from CP_PATIENTSCHEDULE where STARTTIME <= @STARTTIME and ENDTIME >=  @ENDTIME";
				var parameters = new QueryParameterCollection();
				parameters.Add("@STARTTIME", start);
				parameters.Add("@ENDTIME", end);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					while(reader.Read())
					{
                        // Returning from inside the using block still disposes the reader before
                        // the method exits.
                        return GetData(reader);
					}
				}
                return null;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
