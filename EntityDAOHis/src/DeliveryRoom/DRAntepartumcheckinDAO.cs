/*
 * Maps rows of the DR_ANTEPARTUMCHECKIN table to DRAntepartumcheckinData entities and writes
 * entities back, running every statement through the IDataAccess given to the constructor. Every
 * read path builds its entities through GetData, which fills the eight table columns and can take
 * a callback that adds columns from joined tables before AcceptChange is called. Insert, Update
 * and most lookups by in-hospital id left-pad that id to 10 characters with '0', while UpdateSom
 * and GetAllByInHosIDAndCurrentInHosMark pass it as given. Each query method catches any exception
 * and rethrows it as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.DeliveryRoom;
using SystemFramework.NewCommon;

namespace EntityDAO.His.DeliveryRoom
{
	public class DRAntepartumcheckinDAO
	{
		/// <summary>
		/// Set once by the constructor and shared by every method; each public call runs exactly
		/// one statement through it.
		/// </summary>
		private IDataAccess data;

		public DRAntepartumcheckinDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Maps only the eight DR_ANTEPARTUMCHECKIN columns, with no extra fields from joined
		/// tables.
		/// </summary>
		private DRAntepartumcheckinData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// A column read as DBNull leaves its property at the entity's default instead of being
		/// converted. Every query mapped here therefore has to return the eight columns under these
		/// names, including custom SQL passed to GetAll, Get or GetByPrimaryKey. The callback runs
		/// after the base columns, so it can overwrite them, as the first GetAntepartumInfo
		/// overload does with Inhosid and Currentinhosmark.
		/// </summary>
		private DRAntepartumcheckinData GetData(IDataReader reader, Action<IDataReader, DRAntepartumcheckinData> action)
		{
			DRAntepartumcheckinData entity = new DRAntepartumcheckinData();

			if (reader["BIRTHREGISTRATION"] != DBNull.Value)
				entity.Birthregistration = reader["BIRTHREGISTRATION"].ToString();
			if (reader["CURRENTINHOSMARK"] != DBNull.Value)
				entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			if (reader["EDUCATIONALLEVEL"] != DBNull.Value)
				entity.Educationallevel = reader["EDUCATIONALLEVEL"].ToString();
			if (reader["GESTATIONPERIOD"] != DBNull.Value)
				entity.Gestationperiod = Convert.ToDateTime(reader["GESTATIONPERIOD"]);
			if (reader["INHOSID"] != DBNull.Value)
				entity.Inhosid = reader["INHOSID"].ToString();
			if (reader["INVALIDORIGIN"] != DBNull.Value)
				entity.Invalidorigin = reader["INVALIDORIGIN"].ToString();
			if (reader["RECORDER"] != DBNull.Value)
				entity.Recorder = reader["RECORDER"].ToString();
			if (reader["RECORDINGTIME"] != DBNull.Value)
				entity.Recordingtime = Convert.ToDateTime(reader["RECORDINGTIME"]);
			if(action != null)
			{
				action(reader, entity);
			}
			// Runs after the callback, so fields filled from joined columns are already set when
			// AcceptChange is called.
			entity.AcceptChange();
			return entity;
		}

		public int Insert(DRAntepartumcheckinData entity)
		{
			try
			{
				// BIRTHREGISTRATION is written from the entity, so the caller supplies the key;
				// nothing here generates it.
				string sqlText = "INSERT INTO DR_ANTEPARTUMCHECKIN (BIRTHREGISTRATION,CURRENTINHOSMARK,EDUCATIONALLEVEL,GESTATIONPERIOD,INHOSID,INVALIDORIGIN,RECORDER,RECORDINGTIME) VALUES (@BIRTHREGISTRATION,@CURRENTINHOSMARK,@EDUCATIONALLEVEL,@GESTATIONPERIOD,@INHOSID,@INVALIDORIGIN,@RECORDER,@RECORDINGTIME)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BIRTHREGISTRATION", entity.Birthregistration);
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@EDUCATIONALLEVEL", entity.Educationallevel);
				parameters.Add("@GESTATIONPERIOD", entity.Gestationperiod);
				// PadLeft turns "42" into "0000000042" and leaves ids of 10 or more characters
				// unchanged; a null Inhosid throws here and comes out as a LogonException.
				parameters.Add("@INHOSID", entity.Inhosid.PadLeft(10, '0'));
				parameters.Add("@INVALIDORIGIN", entity.Invalidorigin);
				parameters.Add("@RECORDER", entity.Recorder);
				parameters.Add("@RECORDINGTIME", entity.Recordingtime);
				// Returns the affected-row count reported by ExecuteNonQuery.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public int UpdateSom(DRAntepartumcheckinData entity)
		{
			try
			{
				// Changes only the gestation period, for every row matching both the in-hospital
				// id and the stay number. The id is not padded here, so "42" matches only rows
				// stored as "42", not the "0000000042" that Insert writes.
				string sqlText = "UPDATE DR_ANTEPARTUMCHECKIN SET Gestationperiod=@Gestationperiod WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@Gestationperiod", entity.Gestationperiod);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public int Update(DRAntepartumcheckinData entity)
		{
			try
			{
				// Keyed by BIRTHREGISTRATION, which stays unchanged; all seven other columns are
				// overwritten, including INHOSID, which is padded the same way as in Insert.
				string sqlText = "UPDATE DR_ANTEPARTUMCHECKIN SET CURRENTINHOSMARK=@CURRENTINHOSMARK,EDUCATIONALLEVEL=@EDUCATIONALLEVEL,GESTATIONPERIOD=@GESTATIONPERIOD,INHOSID=@INHOSID,INVALIDORIGIN=@INVALIDORIGIN,RECORDER=@RECORDER,RECORDINGTIME=@RECORDINGTIME WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@EDUCATIONALLEVEL", entity.Educationallevel);
				parameters.Add("@GESTATIONPERIOD", entity.Gestationperiod);
				parameters.Add("@INHOSID", entity.Inhosid.PadLeft(10,'0'));
				parameters.Add("@INVALIDORIGIN", entity.Invalidorigin);
				parameters.Add("@RECORDER", entity.Recorder);
				parameters.Add("@RECORDINGTIME", entity.Recordingtime);
				parameters.Add("@BIRTHREGISTRATION", entity.Birthregistration);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public int Delete( string birthregistration)
		{
			try
			{
				// Returns the number of deleted rows, 0 when no row has that key.
				string sqlText = "DELETE FROM DR_ANTEPARTUMCHECKIN WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BIRTHREGISTRATION", birthregistration);
				return data.ExecuteNonQuery(sqlText, parameters); 
			}
			catch(Exception exception)
			{
			throw new LogonException(exception.Message, exception);
			}
		}

		public EntityList<DRAntepartumcheckinData> GetAll()
		{
			return GetAll(null, null);
		}

		public EntityList<DRAntepartumcheckinData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides what context means: true uses it as the ORDER BY text, false uses
			// it as a replacement SELECT statement.
			return isOrderBy ? GetAll(context, null) : GetAll(null, context);
		}

		public EntityList<DRAntepartumcheckinData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<DRAntepartumcheckinData> backValue = new EntityList<DRAntepartumcheckinData>();
				// Only non-empty text gets the " ORDER BY " prefix; null or empty adds nothing to
				// the query.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A non-empty sqlText replaces the default SELECT entirely, but the ORDER BY part
				// is still appended, e.g. sqlText "SELECT * FROM DR_ANTEPARTUMCHECKIN" with
				// orderBy "INHOSID" runs "SELECT * FROM DR_ANTEPARTUMCHECKIN ORDER BY INHOSID".
				sqlText = string.IsNullOrEmpty(sqlText) ? 
					("SELECT BIRTHREGISTRATION,"
+"CURRENTINHOSMARK,"
+"EDUCATIONALLEVEL,"
+"GESTATIONPERIOD,"
+"INHOSID,"
+"INVALIDORIGIN,"
+"RECORDER,"
+"RECORDINGTIME "
+"FROM DR_ANTEPARTUMCHECKIN") + orderBy : sqlText + orderBy;
				// No parameters are passed, so every value must already be inside the SQL text.
				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						DRAntepartumcheckinData entity = GetData(reader);
						backValue.Add(entity);
					}
				}
				return backValue;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<DRAntepartumcheckinData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		public EntityList<DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same selector as GetAll(bool, string): true treats context as ORDER BY text, false
			// as a replacement SELECT.
			return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
		}

		public EntityList<DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<DRAntepartumcheckinData> backValue = new EntityList<DRAntepartumcheckinData>();
				// The condition is given without the keyword; "INHOSID='0000000042'" becomes "
				// WHERE INHOSID='0000000042'" and is inserted into the SQL as text.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// The parts are joined in the order select, where, order, both for the default
				// SELECT and for a caller's sqlText.
				sqlText = string.IsNullOrEmpty(sqlText) ?
					("SELECT BIRTHREGISTRATION,"
+"CURRENTINHOSMARK,"
+"EDUCATIONALLEVEL,"
+"GESTATIONPERIOD,"
+"INHOSID,"
+"INVALIDORIGIN,"
+"RECORDER,"
+"RECORDINGTIME "
+ "FROM DR_ANTEPARTUMCHECKIN") + whereClause + orderBy : sqlText + whereClause + orderBy;
				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						DRAntepartumcheckinData entity = GetData(reader);
						backValue.Add(entity);
					}
				}
				return backValue;
			}
			catch( Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DRAntepartumcheckinData GetByPrimaryKey(string birthregistration)
		{
			return GetByPrimaryKey(birthregistration, null);
		}

		public DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText)
		{
			try
			{
				DRAntepartumcheckinData entity = null;
				// The @BIRTHREGISTRATION parameter below is added even when a custom sqlText is
				// given, so custom text may refer to it.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BIRTHREGISTRATION,CURRENTINHOSMARK,EDUCATIONALLEVEL,GESTATIONPERIOD,INHOSID,INVALIDORIGIN,RECORDER,RECORDINGTIME FROM DR_ANTEPARTUMCHECKIN WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION" : sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BIRTHREGISTRATION", birthregistration);
				using(IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// Reads every row and keeps the last one mapped; with no matching row the
					// method returns null.
					while (reader.Read())
					{
						entity = GetData(reader);
					}
				}
				return entity;
			}
			catch( Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取产前信息
		/// </summary>
		public EntityList<DRAntepartumcheckinData> GetAntepartumInfo()
		{
			try
			{
				EntityList<DRAntepartumcheckinData> antepartumList = new EntityList<DRAntepartumcheckinData>();
				// Inner joins drop check-ins that lack an admission record, patient info, office
				// or charge kind, while the left join to DR_deliveryRecord keeps mothers without a
				// delivery row, leaving FETALCHILDBIRTHTIME NULL. Only rows whose INVALIDORIGIN
				// equals the fixed literal are kept. The outer query adds the charge doctor's
				// USERNAME and sorts newest admission first.
				string strSql = " SELECT T.*,TU.USERNAME FROM (  SELECT distinct DR.*,TP.PATIENTNAME,H.INHOSID,H.CURRENTINHOSMARK,H.OFFICEBEDID,TP.EMPLOYMENT,H.BALANCEMONEY,H.LINKMAN,H.RELATIONTELEPHONE,  TF.OFFICE,S.CHARGEKIND,H.ADVANCEMONEY,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,TP.AGE,TP.TELEPHONE,  TP.ADDRESS,TP.WORKUNIT,H.ENTERHOSDATE,H.CHARGEDOCTORID,ddr.FETALCHILDBIRTHTIME   FROM DR_ANTEPARTUMCHECKIN DR inner join H_INHOS_RECORD H on DR.INHOSID = H.INHOSID and DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK   inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  inner join T_OFFICE TF on  H.INHOSOFFICEID = TF.OFFICEID inner join S_CHARGE_KIND S on  S.CHARGEKINDID = H.FEETYPEID left join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  WHERE DR.INVALIDORIGIN = '产房'   ) T  LEFT JOIN T_USERS TU ON T.CHARGEDOCTORID = TU.USERID  ORDER BY T.ENTERHOSDATE DESC ";
				using (IDataReader reader = data.ExecuteReader(strSql))
				{
					while (reader.Read())
					{
						// This callback overwrites Inhosid and Currentinhosmark with the values of
						// the joined admission columns. It converts the money columns and
						// ENTERHOSDATE directly; AGE is checked for NULL, and when NULL, Age keeps
						// its default.
						DRAntepartumcheckinData entity=GetData(reader,delegate(IDataReader iDataReader, DRAntepartumcheckinData drAntepartumcheckinData)
						{
							// Text fields use ToString, so a NULL column becomes an empty string
							// rather than null.
							drAntepartumcheckinData.PatientName = iDataReader["PATIENTNAME"].ToString();
							drAntepartumcheckinData.OfficebedID = iDataReader["OFFICEBEDID"].ToString();
							drAntepartumcheckinData.EmployMent = iDataReader["EMPLOYMENT"].ToString();
							if (iDataReader["AGE"] != DBNull.Value)
								drAntepartumcheckinData.Age = Convert.ToInt32(iDataReader["AGE"]);
							drAntepartumcheckinData.Telephone = iDataReader["TELEPHONE"].ToString();
							drAntepartumcheckinData.Address = iDataReader["ADDRESS"].ToString();
							drAntepartumcheckinData.WorkUnit = iDataReader["WORKUNIT"].ToString();
							drAntepartumcheckinData.UserName = iDataReader["USERNAME"].ToString();
							drAntepartumcheckinData.Inhosid = iDataReader["INHOSID"].ToString();
							drAntepartumcheckinData.Currentinhosmark = Convert.ToInt32(iDataReader["CURRENTINHOSMARK"]);
							drAntepartumcheckinData.EnterHosDate = Convert.ToDateTime(iDataReader["ENTERHOSDATE"]);
							drAntepartumcheckinData.BalanceMoney = Convert.ToDecimal(iDataReader["BALANCEMONEY"]);
							drAntepartumcheckinData.LinkMan = iDataReader["LINKMAN"].ToString();
							drAntepartumcheckinData.Office = iDataReader["OFFICE"].ToString();
							drAntepartumcheckinData.Chargekind = iDataReader["CHARGEKIND"].ToString();
							drAntepartumcheckinData.AdvanceMoney = Convert.ToDecimal(iDataReader["AdvanceMoney"]);
							drAntepartumcheckinData.TotalconSumeMoney = Convert.ToDecimal(iDataReader["TotalconSumeMoney"]);
							// Appending "" turns DBNull into an empty string, so this test catches
							// NULL; DateTime.MinValue then marks a row without a delivery time.
							if (!string.IsNullOrEmpty(iDataReader["FETALCHILDBIRTHTIME"] + ""))
							{
								drAntepartumcheckinData.FetalChildbirthTime = Convert.ToDateTime(iDataReader["FETALCHILDBIRTHTIME"]);
							}
							else
							{
								drAntepartumcheckinData.FetalChildbirthTime = DateTime.MinValue;
							}
						});
						antepartumList.Add(entity);
					}
				}

				return antepartumList;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取产前信息
		/// </summary>
		public DRAntepartumcheckinData GetAntepartumInfo(string InHosId)
		{
			try
			{
				DRAntepartumcheckinData entity = null;
				// All joins are left joins, so a check-in without an admission record still
				// returns a row with NULL patient fields. The admission join matches on INHOSID
				// only, so several stays can yield several rows, sorted newest admission first.
				string strSql =
					@"SELECT distinct DR_ANTEPARTUMCHECKIN.*,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.AGE,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.WORKUNIT,T_USERS.USERNAME,H_INHOS_RECORD.ENTERHOSDATE,ddr.FETALCHILDBIRTHTIME  FROM DR_ANTEPARTUMCHECKIN LEFT JOIN H_INHOS_RECORD ON (DR_ANTEPARTUMCHECKIN.INHOSID = H_INHOS_RECORD.INHOSID) LEFT JOIN T_USERS ON(H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID) LEFT JOIN T_PATIENT_INFO ON(H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID)  left join DR_deliveryRecord ddr on ddr.mothBh=H_INHOS_RECORD.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK WHERE DR_ANTEPARTUMCHECKIN.INHOSID = @InHosID ORDER BY H_INHOS_RECORD.ENTERHOSDATE DESC";
				QueryParameterCollection parameters = new QueryParameterCollection();
				// "42" becomes "0000000042" here; a null InHosId throws and is rethrown as a
				// LogonException.
				parameters.Add("@InHosID", InHosId.PadLeft(10, '0'));
				using (IDataReader reader = data.ExecuteReader(strSql,parameters))
				{
					// Only the first, newest row is mapped; later rows are ignored, and with no
					// row the method returns null.
					if (reader.Read())
					{
						entity = GetData(reader, delegate(IDataReader iDataReader,DRAntepartumcheckinData drAntepartumcheckinData)
						{
							drAntepartumcheckinData.PatientName = iDataReader["PATIENTNAME"].ToString();
							drAntepartumcheckinData.OfficebedID = iDataReader["OFFICEBEDID"].ToString();
							drAntepartumcheckinData.EmployMent = iDataReader["EMPLOYMENT"].ToString();
							if (iDataReader["AGE"] != DBNull.Value)
								drAntepartumcheckinData.Age = Convert.ToInt32(iDataReader["AGE"]);
							drAntepartumcheckinData.Telephone = iDataReader["TELEPHONE"].ToString();
							drAntepartumcheckinData.Address = iDataReader["ADDRESS"].ToString();
							drAntepartumcheckinData.WorkUnit = iDataReader["WORKUNIT"].ToString();
							drAntepartumcheckinData.UserName = iDataReader["USERNAME"].ToString();
							// Checked because the left join can leave ENTERHOSDATE NULL when no
							// admission record matches.
							if (iDataReader["ENTERHOSDATE"] != DBNull.Value)
								drAntepartumcheckinData.EnterHosDate = Convert.ToDateTime(iDataReader["ENTERHOSDATE"]);
							if (!string.IsNullOrEmpty(iDataReader["FETALCHILDBIRTHTIME"] + ""))
							{
								drAntepartumcheckinData.FetalChildbirthTime = Convert.ToDateTime(iDataReader["FETALCHILDBIRTHTIME"]);
							}
							else
							{
								drAntepartumcheckinData.FetalChildbirthTime = DateTime.MinValue;
							}
						});
					}
				}

				return entity;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取产前信息
		/// </summary>
		public EntityList<DRAntepartumcheckinData> GetAntepartumInfo(string inHosID,string beginTime,string endTime,out string message)
		{
			try
			{
				EntityList<DRAntepartumcheckinData> antepartumList = new EntityList<DRAntepartumcheckinData>();
				// Stays empty unless both dates are given and begin is later than end.
				message = "";
				string strSql =
					@"SELECT DR_ANTEPARTUMCHECKIN.*,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.AGE,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.WORKUNIT,T_USERS.USERNAME,H_INHOS_RECORD.ENTERHOSDATE FROM DR_ANTEPARTUMCHECKIN LEFT JOIN H_INHOS_RECORD ON (DR_ANTEPARTUMCHECKIN.INHOSID = H_INHOS_RECORD.INHOSID) LEFT JOIN T_USERS ON(H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID) LEFT JOIN T_PATIENT_INFO ON(H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				// Only the empty string skips the id filter; a null inHosID is not equal to "", so
				// it takes the filtered path and fails at PadLeft with a LogonException.
				if (inHosID != "")
				{
					strSql += " WHERE DR_ANTEPARTUMCHECKIN.INHOSID = @InHosID";
				}
				// The four branches cover only an end date, only a begin date, neither, or both;
				// the first condition added chooses " WHERE " or " AND " depending on whether the
				// id filter is already present.
				if(beginTime=="" && endTime!="")
				{
					strSql += (inHosID != "" ? " AND " : " WHERE ")+"H_INHOS_RECORD.ENTERHOSDATE  <= @endTime";
				}
				else if(beginTime!="" && endTime== "")
				{
					strSql += (inHosID != "" ? " AND " : "WHERE ") + "H_INHOS_RECORD.ENTERHOSDATE  >= @beginTime";
				}
				else if (beginTime == "" && endTime == "")
				{
					strSql += "";
				}
				else if (beginTime != "" && endTime != "")
				{
					// If begin is later than end, only message is set and no date condition is
					// added, so rows are filtered by inHosID alone. Equal or earlier dates add the
					// same BETWEEN range; equal dates cover the whole day because of the end
					// extension below.
					switch (Convert.ToDateTime(beginTime).CompareTo(Convert.ToDateTime(endTime)))
					{
						case 1:
							message = "抱歉！开始时间不能晚于结束时间！";
							break;
						case 0:
							strSql += (inHosID != "" ? " AND " : " WHERE ") + "H_INHOS_RECORD.ENTERHOSDATE BETWEEN @beginTime AND @endTime";
							break;
						case -1:
							strSql += (inHosID != "" ? " AND " : " WHERE ") + "H_INHOS_RECORD.ENTERHOSDATE BETWEEN @beginTime AND @endTime";
							break;
					}
				}

				if(inHosID!="")
				{
					parameters.Add("@InHosID",inHosID.PadLeft(10,'0'));
				}
				if (beginTime != "")
				{
					// A begin value given as a date only converts to midnight, so that whole day
					// is included.
					parameters.Add("@beginTime", Convert.ToDateTime(beginTime));
				}
				if (endTime != "")
				{
					// Extends the end by 23:59:59, so "…-05" at midnight becomes "…-05 23:59:59"
					// and admissions during the end day are included. An end value with a time
					// part is pushed further: 08:00 becomes 07:59:59 of the following day.
					parameters.Add("@endTime", Convert.ToDateTime(endTime).AddHours(23).AddMinutes(59).AddSeconds(59));
				}

				// Appended after every condition so the sort always comes last in the statement.
				strSql += " ORDER BY H_INHOS_RECORD.ENTERHOSDATE DESC";
				
				using (IDataReader reader = data.ExecuteReader(strSql,parameters))
				{
					while (reader.Read())
					{
						// Unlike the other two overloads, this callback sets neither
						// FetalChildbirthTime nor the joined id and stay number; those keep the
						// values GetData read from the check-in columns.
						DRAntepartumcheckinData entity = GetData(reader, delegate(IDataReader iDataReader, DRAntepartumcheckinData drAntepartumcheckinData)
						{
							drAntepartumcheckinData.PatientName = iDataReader["PATIENTNAME"].ToString();
							drAntepartumcheckinData.OfficebedID = iDataReader["OFFICEBEDID"].ToString();
							drAntepartumcheckinData.EmployMent = iDataReader["EMPLOYMENT"].ToString();
							if (iDataReader["AGE"] != DBNull.Value)
								drAntepartumcheckinData.Age = Convert.ToInt32(iDataReader["AGE"]);
							drAntepartumcheckinData.Telephone = iDataReader["TELEPHONE"].ToString();
							drAntepartumcheckinData.Address = iDataReader["ADDRESS"].ToString();
							drAntepartumcheckinData.WorkUnit = iDataReader["WORKUNIT"].ToString();
							drAntepartumcheckinData.UserName = iDataReader["USERNAME"].ToString();
							if (iDataReader["ENTERHOSDATE"] != DBNull.Value)
								drAntepartumcheckinData.EnterHosDate = Convert.ToDateTime(iDataReader["ENTERHOSDATE"]);
						});
						antepartumList.Add(entity);
					}
				}

				return antepartumList;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取产前信息
		/// </summary>
		public DRAntepartumcheckinData AfreshPrint(string inHosID)
		{
			try
			{
				DRAntepartumcheckinData entity = null;
				// FETCH FIRST 1 ROWS ONLY limits the result to the row of the newest admission for
				// this id. Only the eight check-in columns are mapped, so the joined admission
				// columns serve only for sorting.
				string strSql =
					@"SELECT * FROM DR_ANTEPARTUMCHECKIN LEFT JOIN H_INHOS_RECORD ON (DR_ANTEPARTUMCHECKIN.INHOSID = H_INHOS_RECORD.INHOSID) WHERE DR_ANTEPARTUMCHECKIN.INHOSID = @INHOSID ORDER BY H_INHOS_RECORD.ENTERHOSDATE DESC FETCH FIRST 1 ROWS ONLY";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@INHOSID", inHosID.PadLeft(10,'0'));
				using (IDataReader reader = data.ExecuteReader(strSql, parameters))
				{
					// With no check-in for the padded id, the method returns null.
					if (reader.Read())
					{
						entity = GetData(reader);
					}
				}

				return entity;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取所有在产房还没有分娩记录的数据
		/// </summary>
		public EntityList<DRAntepartumcheckinData> GetInRoomAndNotBirthRecord()
		{
			try
			{
				EntityList<DRAntepartumcheckinData> antepartumList = new EntityList<DRAntepartumcheckinData>();
				// Returns check-ins whose BIRTHREGISTRATION has no row in
				// DR_BIRTHPROCESSOBSERVATIONRECORD, with no ordering.
				string strSql =
					"SELECT * FROM DR_ANTEPARTUMCHECKIN WHERE DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION NOT IN (SELECT BIRTHREGISTRATION FROM DR_BIRTHPROCESSOBSERVATIONRECORD)";
				using (IDataReader reader = data.ExecuteReader(strSql))
				{
					while (reader.Read())
					{
						DRAntepartumcheckinData entity = GetData(reader);
						antepartumList.Add(entity);
					}
				}

				return antepartumList;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据住院号和住院次数获取产前登记数据
		/// </summary>
		public EntityList<DRAntepartumcheckinData> GetAllByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
		{
			try
			{
				EntityList<DRAntepartumcheckinData> antepartumList=new EntityList<DRAntepartumcheckinData>();
				// Exact match on both values with no padding, so inHosID must be given in the
				// stored form, e.g. "0000000042" rather than "42".
				string strSql = "SELECT * FROM DR_ANTEPARTUMCHECKIN WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
				QueryParameterCollection parameters= new QueryParameterCollection();
				parameters.Add("@INHOSID", inHosID);
				parameters.Add("@CURRENTINHOSMARK", currentInHosMark);
				using(IDataReader reader = data.ExecuteReader(strSql,parameters))
				{
					while (reader.Read())
					{
						DRAntepartumcheckinData entity = GetData(reader);
						antepartumList.Add(entity);
					}
				}

				return antepartumList;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}


        /// <summary>
        /// 根据胎儿登记号查看是否存在该条目
        /// </summary>
        public bool GetBoolByBirth(string birthBh)
        {
            try
	        {	        
		        // Counts the rows with this key, so the result depends only on whether a row
		        // exists, not on its content.
		        string strSql="select count(*) from DR_ANTEPARTUMCHECKIN WHERE BIRTHREGISTRATION=@BIRTHREGISTRATION";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@BIRTHREGISTRATION", birthBh);

                int num =(int)data.ExecuteScalar(strSql, parameters);
                // Any count above zero returns true; zero returns false.
                if (num > 0)
                {
                    return true;
                }
                return false;
	        }
	        catch (Exception ex)
	        {
	        	
		        throw new LogonException(ex.Message, ex);
	        }
        }

    }
}
