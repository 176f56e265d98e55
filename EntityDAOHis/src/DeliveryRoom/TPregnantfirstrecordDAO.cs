/*
 * Reads and writes rows of the T_PREGNANTFIRSTRECORD table through an injected IDataAccess,
 * turning each row into a TPregnantfirstrecordData entity and back. Insert and Update build
 * parameterized statements from the entity's properties. The read methods run a SELECT, walk the
 * reader, and hand each row to GetData, which copies the non-null columns into a new entity.
 * Delete and GetByPrimaryKey find rows by DIAGNOSEID together with OUTPATIENTID, but Update,
 * GetByDiagnoseid and UpdatePrintType match on DIAGNOSEID alone. Each public method catches any
 * exception and rethrows it as a LogonException with the original message and the original
 * exception inside it.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;


namespace EntityDAO.His.DeliveryRoom
{
	/// <summary>
    /// 功能：产科初诊记录表数据层
	/// </summary>
    public class TPregnantfirstrecordDAO
	{
		/// <summary>
		/// This is the only shared state. Every query and command goes through this IDataAccess,
		/// and the class never opens, closes or disposes it, so its lifetime and any transaction
		/// belong to whoever passes it in.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Stores the given data access as is. A null argument is not checked here; it only fails
		/// when the first query calls through it.
		/// </summary>
		public TPregnantfirstrecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region GetData(IDataReader reader)
		/// <summary>
		/// Convenience overload used by every read method below: it maps the current row and runs
		/// no extra callback.
		/// </summary>
		private TPregnantfirstrecordData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read and got true. Each column is looked up by name, so any custom SQL passed to the
        /// query methods must return every column read below; otherwise the lookup fails and the
        /// caller rethrows the failure as LogonException.
        /// </summary>
        private TPregnantfirstrecordData GetData(IDataReader reader, Action<IDataReader, TPregnantfirstrecordData> action)
		{
			TPregnantfirstrecordData tPregnantfirstrecordData = new TPregnantfirstrecordData();

			// Every column follows the same pattern: a DBNull value is skipped, and the property
			// keeps whatever a new TPregnantfirstrecordData starts with. A null in the table and
			// an untouched property therefore look the same after mapping.
			if (reader["ABDOMINALROUND"] != DBNull.Value)
			{
				// Convert.ToInt32 accepts any numeric value the provider returns and rounds
				// fractions to the nearest even integer, so 85.5 becomes 86. A value outside the
				// Int32 range throws OverflowException, which aborts the whole read.
				tPregnantfirstrecordData.Abdominalround = Convert.ToInt32(reader["ABDOMINALROUND"]); 
			}
			if (reader["BLOODPRESSURE"] != DBNull.Value)
			{
				// Text columns are copied with ToString, so a column of some other type is stored
				// as its string form rather than rejected.
				tPregnantfirstrecordData.Bloodpressure = reader["BLOODPRESSURE"].ToString(); 
			}
			if (reader["BREAST"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Breast = reader["BREAST"].ToString(); 
			}
			if (reader["CHILDRE"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Childre = Convert.ToInt32(reader["CHILDRE"]); 
			}
			if (reader["DATEHOUR"] != DBNull.Value)
			{
				// DATEHOUR is kept as text, in whatever string form the provider gives for the
				// column's stored type.
				tPregnantfirstrecordData.Datehour = reader["DATEHOUR"].ToString(); 
			}
			if (reader["DIAGNOSEID"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Diagnoseid = reader["DIAGNOSEID"].ToString(); 
			}
			if (reader["DIAGNOSIS"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Diagnosis = reader["DIAGNOSIS"].ToString(); 
			}
			if (reader["DIRECTION"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Direction = reader["DIRECTION"].ToString(); 
			}
			if (reader["DOCTOR"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Doctor = reader["DOCTOR"].ToString(); 
			}
			if (reader["EXPECTCHILDBIRTHDATE"] != DBNull.Value)
			{
				// Date columns go through Convert.ToDateTime. A string value is parsed using the
				// current culture, and text that cannot be parsed throws FormatException.
				tPregnantfirstrecordData.Expectchildbirthdate = Convert.ToDateTime(reader["EXPECTCHILDBIRTHDATE"]); 
			}
			if (reader["FAMILYHISTORY"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Familyhistory = reader["FAMILYHISTORY"].ToString(); 
			}
			if (reader["FETALHEART"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Fetalheart = reader["FETALHEART"].ToString(); 
			}
			if (reader["FIRSTDIAGNOSIS"] != DBNull.Value)
			{
				// FIRSTDIAGNOSIS and THEPERIOD are read as dates like EXPECTCHILDBIRTHDATE, while
				// FIRSTPERIOD and PERIOD next to them are kept as text.
				tPregnantfirstrecordData.Firstdiagnosis = Convert.ToDateTime(reader["FIRSTDIAGNOSIS"]); 
			}
			if (reader["FIRSTPERIOD"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Firstperiod = reader["FIRSTPERIOD"].ToString(); 
			}
			if (reader["FUNDUSHIGH"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Fundushigh = Convert.ToInt32(reader["FUNDUSHIGH"]); 
			}
			if (reader["GECRESTDIAMETER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Gecrestdiameter = Convert.ToInt32(reader["GECRESTDIAMETER"]); 
			}
			if (reader["GERATCHETDIAMETER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Geratchetdiameter = Convert.ToInt32(reader["GERATCHETDIAMETER"]); 
			}
			if (reader["GESHAMEDIAMETER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Geshamediameter = Convert.ToInt32(reader["GESHAMEDIAMETER"]); 
			}
			if (reader["HEART"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Heart = reader["HEART"].ToString(); 
			}
			if (reader["HEIGHT"] != DBNull.Value)
			{
				// HEIGHT and WEIGHT are the only columns read as double; every other numeric
				// column is converted to Int32.
				tPregnantfirstrecordData.Height = Convert.ToDouble(reader["HEIGHT"]); 
			}
			if (reader["HEMACHROME"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Hemachrome = reader["HEMACHROME"].ToString(); 
			}
			if (reader["HUSBANDBLOOD"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Husbandblood = reader["HUSBANDBLOOD"].ToString(); 
			}
			if (reader["HUSBANDRH"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Husbandrh = reader["HUSBANDRH"].ToString(); 
			}
			if (reader["LIMBS"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Limbs = reader["LIMBS"].ToString(); 
			}
			if (reader["LIVER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Liver = reader["LIVER"].ToString(); 
			}
			if (reader["LUNG"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Lung = reader["LUNG"].ToString(); 
			}
			if (reader["LYING"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Lying = Convert.ToInt32(reader["LYING"]); 
			}
			if (reader["NIPPLE"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Nipple = reader["NIPPLE"].ToString(); 
			}
			if (reader["OTHER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Other = reader["OTHER"].ToString(); 
			}
			if (reader["OUTPATIENTID"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Outpatientid = reader["OUTPATIENTID"].ToString(); 
			}
			if (reader["PERIOD"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Period = reader["PERIOD"].ToString(); 
			}
			if (reader["PERIODWEEK"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Periodweek = reader["PERIODWEEK"].ToString(); 
			}
			if (reader["PHARMACY"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pharmacy = reader["PHARMACY"].ToString(); 
			}
			if (reader["PLATELETCOUNT"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Plateletcount = Convert.ToInt32(reader["PLATELETCOUNT"]); 
			}
			if (reader["PREGNANCYKNOWLEDGE"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnancyknowledge = reader["PREGNANCYKNOWLEDGE"].ToString(); 
			}
			if (reader["PREGNANTBLOOD"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnantblood = reader["PREGNANTBLOOD"].ToString(); 
			}
			if (reader["PREGNANTPREVIOUSHISTORY"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnantprevioushistory = reader["PREGNANTPREVIOUSHISTORY"].ToString(); 
			}
			if (reader["PREGNANTREACTION"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnantreaction = reader["PREGNANTREACTION"].ToString(); 
			}
			if (reader["PREGNANTRH"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnantrh = reader["PREGNANTRH"].ToString(); 
			}
			if (reader["PREGNANTTIME"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnanttime = Convert.ToInt32(reader["PREGNANTTIME"]); 
			}
			if (reader["PREGNANTWEEK"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pregnantweek = reader["PREGNANTWEEK"].ToString(); 
			}
			if (reader["PRESENTILLNESSHISTORY"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Presentillnesshistory = reader["PRESENTILLNESSHISTORY"].ToString(); 
			}
			if (reader["PRESSENTATION"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Pressentation = reader["PRESSENTATION"].ToString(); 
			}
			if (reader["PREVIOUSHISTORY"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Previoushistory = reader["PREVIOUSHISTORY"].ToString(); 
			}
			// PRINTTYPE is read as an integer; UpdatePrintType is the method here that sets it to
			// the fixed value 1.
			if (reader["PRINTTYPE"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Printtype = Convert.ToInt32(reader["PRINTTYPE"]); 
			}
			if (reader["QUICKENING"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Quickening = reader["QUICKENING"].ToString(); 
			}
			if (reader["SPINAL"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Spinal = reader["SPINAL"].ToString(); 
			}
			if (reader["SPLEEN"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Spleen = reader["SPLEEN"].ToString(); 
			}
			if (reader["THEPERIOD"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Theperiod = Convert.ToDateTime(reader["THEPERIOD"]); 
			}
			if (reader["TIMES"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Times = Convert.ToInt32(reader["TIMES"]); 
			}
			if (reader["TOUCHPOISON"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Touchpoison = reader["TOUCHPOISON"].ToString(); 
			}
			if (reader["TOUCHRADIATION"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Touchradiation = reader["TOUCHRADIATION"].ToString(); 
			}
			if (reader["TRANSVERSEOUTLETDIAMETER"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Transverseoutletdiameter = Convert.ToInt32(reader["TRANSVERSEOUTLETDIAMETER"]); 
			}
			if (reader["URINEPROTEIN"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Urineprotein = reader["URINEPROTEIN"].ToString(); 
			}
			if (reader["VIRUSINFECTION"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Virusinfection = reader["VIRUSINFECTION"].ToString(); 
			}
			if (reader["WEIGHT"] != DBNull.Value)
			{
				tPregnantfirstrecordData.Weight = Convert.ToDouble(reader["WEIGHT"]); 
			}

			// Optional hook that lets a caller copy extra columns from the same row after the
			// standard ones. The read methods all go through GetData(reader), which passes null,
			// so for them it does not run.
			if (action != null)
			{
				action(reader, tPregnantfirstrecordData);
			}

			// AcceptChange runs last, after the column copies and the hook, so every assignment
			// made above happens before it.
			tPregnantfirstrecordData.AcceptChange();

			return tPregnantfirstrecordData;
		}
		#endregion

		#region 增加_增加实体

        /// <summary>
        /// Inserts one row with every column taken from the entity, including both key columns. It
        /// returns the data.ExecuteNonQuery result unchanged.
        /// </summary>
        public int Insert(TPregnantfirstrecordData entity)
		{
			try
			{


                // The column list and the VALUES placeholders are in the same order and must stay
                // paired one to one. Adding a column means changing this string, the parameters
                // below, the SELECT strings and GetData.
                string sqlText = "INSERT INTO T_PREGNANTFIRSTRECORD (ABDOMINALROUND,BLOODPRESSURE,BREAST,CHILDRE,DATEHOUR,DIAGNOSEID,DIAGNOSIS,DIRECTION,DOCTOR,EXPECTCHILDBIRTHDATE,FAMILYHISTORY,FETALHEART,FIRSTDIAGNOSIS,FIRSTPERIOD,FUNDUSHIGH,GECRESTDIAMETER,GERATCHETDIAMETER,GESHAMEDIAMETER,HEART,HEIGHT,HEMACHROME,HUSBANDBLOOD,HUSBANDRH,LIMBS,LIVER,LUNG,LYING,NIPPLE,OTHER,OUTPATIENTID,PERIOD,PERIODWEEK,PHARMACY,PLATELETCOUNT,PREGNANCYKNOWLEDGE,PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY,PREGNANTREACTION,PREGNANTRH,PREGNANTTIME,PREGNANTWEEK,PRESENTILLNESSHISTORY,PRESSENTATION,PREVIOUSHISTORY,PRINTTYPE,QUICKENING,SPINAL,SPLEEN,THEPERIOD,TIMES,TOUCHPOISON,TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER,URINEPROTEIN,VIRUSINFECTION,WEIGHT) VALUES (@ABDOMINALROUND,@BLOODPRESSURE,@BREAST,@CHILDRE,@DATEHOUR,@DIAGNOSEID,@DIAGNOSIS,@DIRECTION,@DOCTOR,@EXPECTCHILDBIRTHDATE,@FAMILYHISTORY,@FETALHEART,@FIRSTDIAGNOSIS,@FIRSTPERIOD,@FUNDUSHIGH,@GECRESTDIAMETER,@GERATCHETDIAMETER,@GESHAMEDIAMETER,@HEART,@HEIGHT,@HEMACHROME,@HUSBANDBLOOD,@HUSBANDRH,@LIMBS,@LIVER,@LUNG,@LYING,@NIPPLE,@OTHER,@OUTPATIENTID,@PERIOD,@PERIODWEEK,@PHARMACY,@PLATELETCOUNT,@PREGNANCYKNOWLEDGE,@PREGNANTBLOOD,@PREGNANTPREVIOUSHISTORY,@PREGNANTREACTION,@PREGNANTRH,@PREGNANTTIME,@PREGNANTWEEK,@PRESENTILLNESSHISTORY,@PRESSENTATION,@PREVIOUSHISTORY,@PRINTTYPE,@QUICKENING,@SPINAL,@SPLEEN,@THEPERIOD,@TIMES,@TOUCHPOISON,@TOUCHRADIATION,@TRANSVERSEOUTLETDIAMETER,@URINEPROTEIN,@VIRUSINFECTION,@WEIGHT)";
                // Parameters are matched to placeholders by name, so their order need not follow
                // the SQL. Each property value is passed as is, and QueryParameterCollection and
                // the data layer decide how null strings or default values are sent.
                QueryParameterCollection parameters = new QueryParameterCollection();
				// Unlike Update, Insert also binds DIAGNOSEID and OUTPATIENTID. Whatever the
				// entity holds for them becomes the key pair that Delete and GetByPrimaryKey later
				// need.
				parameters.Add("@ABDOMINALROUND", entity.Abdominalround); 
				parameters.Add("@BLOODPRESSURE", entity.Bloodpressure); 
				parameters.Add("@BREAST", entity.Breast); 
				parameters.Add("@CHILDRE", entity.Childre); 
				parameters.Add("@DATEHOUR", entity.Datehour); 
				parameters.Add("@DIAGNOSEID", entity.Diagnoseid); 
				parameters.Add("@DIAGNOSIS", entity.Diagnosis); 
				parameters.Add("@DIRECTION", entity.Direction); 
				parameters.Add("@DOCTOR", entity.Doctor); 
				parameters.Add("@EXPECTCHILDBIRTHDATE", entity.Expectchildbirthdate); 
				parameters.Add("@FAMILYHISTORY", entity.Familyhistory); 
				parameters.Add("@FETALHEART", entity.Fetalheart); 
				parameters.Add("@FIRSTDIAGNOSIS", entity.Firstdiagnosis); 
				parameters.Add("@FIRSTPERIOD", entity.Firstperiod); 
				parameters.Add("@FUNDUSHIGH", entity.Fundushigh); 
				parameters.Add("@GECRESTDIAMETER", entity.Gecrestdiameter); 
				parameters.Add("@GERATCHETDIAMETER", entity.Geratchetdiameter); 
				parameters.Add("@GESHAMEDIAMETER", entity.Geshamediameter); 
				parameters.Add("@HEART", entity.Heart); 
				parameters.Add("@HEIGHT", entity.Height); 
				parameters.Add("@HEMACHROME", entity.Hemachrome); 
				parameters.Add("@HUSBANDBLOOD", entity.Husbandblood); 
				parameters.Add("@HUSBANDRH", entity.Husbandrh); 
				parameters.Add("@LIMBS", entity.Limbs); 
				parameters.Add("@LIVER", entity.Liver); 
				parameters.Add("@LUNG", entity.Lung); 
				parameters.Add("@LYING", entity.Lying); 
				parameters.Add("@NIPPLE", entity.Nipple); 
				parameters.Add("@OTHER", entity.Other); 
				parameters.Add("@OUTPATIENTID", entity.Outpatientid); 
				parameters.Add("@PERIOD", entity.Period); 
				parameters.Add("@PERIODWEEK", entity.Periodweek); 
				parameters.Add("@PHARMACY", entity.Pharmacy); 
				parameters.Add("@PLATELETCOUNT", entity.Plateletcount); 
				parameters.Add("@PREGNANCYKNOWLEDGE", entity.Pregnancyknowledge); 
				parameters.Add("@PREGNANTBLOOD", entity.Pregnantblood); 
				parameters.Add("@PREGNANTPREVIOUSHISTORY", entity.Pregnantprevioushistory); 
				parameters.Add("@PREGNANTREACTION", entity.Pregnantreaction); 
				parameters.Add("@PREGNANTRH", entity.Pregnantrh); 
				parameters.Add("@PREGNANTTIME", entity.Pregnanttime); 
				parameters.Add("@PREGNANTWEEK", entity.Pregnantweek); 
				parameters.Add("@PRESENTILLNESSHISTORY", entity.Presentillnesshistory); 
				parameters.Add("@PRESSENTATION", entity.Pressentation); 
				parameters.Add("@PREVIOUSHISTORY", entity.Previoushistory); 
				parameters.Add("@PRINTTYPE", entity.Printtype); 
				parameters.Add("@QUICKENING", entity.Quickening); 
				parameters.Add("@SPINAL", entity.Spinal); 
				parameters.Add("@SPLEEN", entity.Spleen); 
				parameters.Add("@THEPERIOD", entity.Theperiod); 
				parameters.Add("@TIMES", entity.Times); 
				parameters.Add("@TOUCHPOISON", entity.Touchpoison); 
				parameters.Add("@TOUCHRADIATION", entity.Touchradiation); 
				parameters.Add("@TRANSVERSEOUTLETDIAMETER", entity.Transverseoutletdiameter); 
				parameters.Add("@URINEPROTEIN", entity.Urineprotein); 
				parameters.Add("@VIRUSINFECTION", entity.Virusinfection); 
				parameters.Add("@WEIGHT", entity.Weight); 

				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				// Any failure, from the database or from building parameters, is rethrown as
				// LogonException with the same message and the original as the inner exception, so
				// the first failure's stack trace is kept.
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 修改_修改实体

        /// <summary>
        /// Overwrites every column except DIAGNOSEID and OUTPATIENTID, which keep their stored
        /// values. Rows are matched by DIAGNOSEID alone, so if several rows share one DIAGNOSEID
        /// under different OUTPATIENTID values, all of them get this entity's values.
        /// </summary>
        public int Update(TPregnantfirstrecordData entity)
		{
			try
			{


                // DIAGNOSEID appears only in the WHERE clause and there is no OUTPATIENTID
                // placeholder, so a changed Outpatientid on the entity has no effect on this
                // statement.
                string sqlText = "UPDATE T_PREGNANTFIRSTRECORD SET ABDOMINALROUND=@ABDOMINALROUND,BLOODPRESSURE=@BLOODPRESSURE,BREAST=@BREAST,CHILDRE=@CHILDRE,DATEHOUR=@DATEHOUR,DIAGNOSIS=@DIAGNOSIS,DIRECTION=@DIRECTION,DOCTOR=@DOCTOR,EXPECTCHILDBIRTHDATE=@EXPECTCHILDBIRTHDATE,FAMILYHISTORY=@FAMILYHISTORY,FETALHEART=@FETALHEART,FIRSTDIAGNOSIS=@FIRSTDIAGNOSIS,FIRSTPERIOD=@FIRSTPERIOD,FUNDUSHIGH=@FUNDUSHIGH,GECRESTDIAMETER=@GECRESTDIAMETER,GERATCHETDIAMETER=@GERATCHETDIAMETER,GESHAMEDIAMETER=@GESHAMEDIAMETER,HEART=@HEART,HEIGHT=@HEIGHT,HEMACHROME=@HEMACHROME,HUSBANDBLOOD=@HUSBANDBLOOD,HUSBANDRH=@HUSBANDRH,LIMBS=@LIMBS,LIVER=@LIVER,LUNG=@LUNG,LYING=@LYING,NIPPLE=@NIPPLE,OTHER=@OTHER,PERIOD=@PERIOD,PERIODWEEK=@PERIODWEEK,PHARMACY=@PHARMACY,PLATELETCOUNT=@PLATELETCOUNT,PREGNANCYKNOWLEDGE=@PREGNANCYKNOWLEDGE,PREGNANTBLOOD=@PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY=@PREGNANTPREVIOUSHISTORY,PREGNANTREACTION=@PREGNANTREACTION,PREGNANTRH=@PREGNANTRH,PREGNANTTIME=@PREGNANTTIME,PREGNANTWEEK=@PREGNANTWEEK,PRESENTILLNESSHISTORY=@PRESENTILLNESSHISTORY,PRESSENTATION=@PRESSENTATION,PREVIOUSHISTORY=@PREVIOUSHISTORY,PRINTTYPE=@PRINTTYPE,QUICKENING=@QUICKENING,SPINAL=@SPINAL,SPLEEN=@SPLEEN,THEPERIOD=@THEPERIOD,TIMES=@TIMES,TOUCHPOISON=@TOUCHPOISON,TOUCHRADIATION=@TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER=@TRANSVERSEOUTLETDIAMETER,URINEPROTEIN=@URINEPROTEIN,VIRUSINFECTION=@VIRUSINFECTION,WEIGHT=@WEIGHT WHERE DIAGNOSEID=@DIAGNOSEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ABDOMINALROUND", entity.Abdominalround); 
				parameters.Add("@BLOODPRESSURE", entity.Bloodpressure); 
				parameters.Add("@BREAST", entity.Breast); 
				parameters.Add("@CHILDRE", entity.Childre); 
				parameters.Add("@DATEHOUR", entity.Datehour); 
				parameters.Add("@DIAGNOSIS", entity.Diagnosis); 
				parameters.Add("@DIRECTION", entity.Direction); 
				parameters.Add("@DOCTOR", entity.Doctor); 
				parameters.Add("@EXPECTCHILDBIRTHDATE", entity.Expectchildbirthdate); 
				parameters.Add("@FAMILYHISTORY", entity.Familyhistory); 
				parameters.Add("@FETALHEART", entity.Fetalheart); 
				parameters.Add("@FIRSTDIAGNOSIS", entity.Firstdiagnosis); 
				parameters.Add("@FIRSTPERIOD", entity.Firstperiod); 
				parameters.Add("@FUNDUSHIGH", entity.Fundushigh); 
				parameters.Add("@GECRESTDIAMETER", entity.Gecrestdiameter); 
				parameters.Add("@GERATCHETDIAMETER", entity.Geratchetdiameter); 
				parameters.Add("@GESHAMEDIAMETER", entity.Geshamediameter); 
				parameters.Add("@HEART", entity.Heart); 
				parameters.Add("@HEIGHT", entity.Height); 
				parameters.Add("@HEMACHROME", entity.Hemachrome); 
				parameters.Add("@HUSBANDBLOOD", entity.Husbandblood); 
				parameters.Add("@HUSBANDRH", entity.Husbandrh); 
				parameters.Add("@LIMBS", entity.Limbs); 
				parameters.Add("@LIVER", entity.Liver); 
				parameters.Add("@LUNG", entity.Lung); 
				parameters.Add("@LYING", entity.Lying); 
				parameters.Add("@NIPPLE", entity.Nipple); 
				parameters.Add("@OTHER", entity.Other); 
				parameters.Add("@PERIOD", entity.Period); 
				parameters.Add("@PERIODWEEK", entity.Periodweek); 
				parameters.Add("@PHARMACY", entity.Pharmacy); 
				parameters.Add("@PLATELETCOUNT", entity.Plateletcount); 
				parameters.Add("@PREGNANCYKNOWLEDGE", entity.Pregnancyknowledge); 
				parameters.Add("@PREGNANTBLOOD", entity.Pregnantblood); 
				parameters.Add("@PREGNANTPREVIOUSHISTORY", entity.Pregnantprevioushistory); 
				parameters.Add("@PREGNANTREACTION", entity.Pregnantreaction); 
				parameters.Add("@PREGNANTRH", entity.Pregnantrh); 
				parameters.Add("@PREGNANTTIME", entity.Pregnanttime); 
				parameters.Add("@PREGNANTWEEK", entity.Pregnantweek); 
				parameters.Add("@PRESENTILLNESSHISTORY", entity.Presentillnesshistory); 
				parameters.Add("@PRESSENTATION", entity.Pressentation); 
				parameters.Add("@PREVIOUSHISTORY", entity.Previoushistory); 
				parameters.Add("@PRINTTYPE", entity.Printtype); 
				parameters.Add("@QUICKENING", entity.Quickening); 
				parameters.Add("@SPINAL", entity.Spinal); 
				parameters.Add("@SPLEEN", entity.Spleen); 
				parameters.Add("@THEPERIOD", entity.Theperiod); 
				parameters.Add("@TIMES", entity.Times); 
				parameters.Add("@TOUCHPOISON", entity.Touchpoison); 
				parameters.Add("@TOUCHRADIATION", entity.Touchradiation); 
				parameters.Add("@TRANSVERSEOUTLETDIAMETER", entity.Transverseoutletdiameter); 
				parameters.Add("@URINEPROTEIN", entity.Urineprotein); 
				parameters.Add("@VIRUSINFECTION", entity.Virusinfection); 
				parameters.Add("@WEIGHT", entity.Weight); 
				// The key parameter is added last, but binding is by name, so its position does
				// not matter.
				parameters.Add("@DIAGNOSEID", entity.Diagnoseid); 

				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 删除_根据(EnumTPregnantfirstrecord.FieldName.Diagnoseid)删除

        /// <summary>
        /// Removes only rows that match both values. If either value differs from the stored pair,
        /// nothing is deleted.
        /// </summary>
        public int Delete(string diagnoseid, string outpatientid)
		{
			try
			{


                string sqlText = "DELETE FROM T_PREGNANTFIRSTRECORD WHERE DIAGNOSEID=@DIAGNOSEID AND OUTPATIENTID=@OUTPATIENTID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DIAGNOSEID", diagnoseid);
                parameters.Add("@OUTPATIENTID", outpatientid);

				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 根据条件取得数据

		#region GetAll_取得所有数据

        /// <summary>
        /// Returns every row of the table, in whatever order the database gives, since no ORDER BY
        /// is added.
        /// </summary>
        public EntityList<TPregnantfirstrecordData> GetAll()
		{
            return GetAll(null, null);
		}

        /// <summary>
        /// Sends one string into one of two roles. With isOrderBy true, context becomes the ORDER
        /// BY text; with false, it replaces the whole SELECT. For example, GetAll(true, "DATEHOUR
        /// DESC") ends as the built-in SELECT followed by " ORDER BY DATEHOUR DESC".
        /// </summary>
        public EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// Both arguments are raw SQL text pasted into the statement, not parameters, and an empty
        /// string is treated the same as null.
        /// </summary>
        public EntityList<TPregnantfirstrecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
                EntityList<TPregnantfirstrecordData> tPregnantfirstrecordDatas = new EntityList<TPregnantfirstrecordData>();

                // For example, orderBy "FIRSTDIAGNOSIS" becomes " ORDER BY FIRSTDIAGNOSIS" with a
                // leading space, so it can be appended directly after the table name or after
                // custom SQL.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A non-empty sqlText replaces the built-in SELECT, and the ORDER BY text is still
                // appended to its end. Custom SQL must therefore end where an ORDER BY can legally
                // follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,BREAST,CHILDRE,DATEHOUR,DIAGNOSEID,DIAGNOSIS,DIRECTION,DOCTOR,EXPECTCHILDBIRTHDATE,FAMILYHISTORY,FETALHEART,FIRSTDIAGNOSIS,FIRSTPERIOD,FUNDUSHIGH,GECRESTDIAMETER,GERATCHETDIAMETER,GESHAMEDIAMETER,HEART,HEIGHT,HEMACHROME,HUSBANDBLOOD,HUSBANDRH,LIMBS,LIVER,LUNG,LYING,NIPPLE,OTHER,OUTPATIENTID,PERIOD,PERIODWEEK,PHARMACY,PLATELETCOUNT,PREGNANCYKNOWLEDGE,PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY,PREGNANTREACTION,PREGNANTRH,PREGNANTTIME,PREGNANTWEEK,PRESENTILLNESSHISTORY,PRESSENTATION,PREVIOUSHISTORY,PRINTTYPE,QUICKENING,SPINAL,SPLEEN,THEPERIOD,TIMES,TOUCHPOISON,TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER,URINEPROTEIN,VIRUSINFECTION,WEIGHT" + " FROM T_PREGNANTFIRSTRECORD" + orderBy : sqlText + orderBy;

                // The reader is disposed when the loop ends, and also when a mapping fails, before
                // the exception reaches the catch below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
				{
				    while (reader.Read())
				    {
                        // Each row becomes a new entity added in read order. An empty result gives
                        // an empty list, never null.
                        TPregnantfirstrecordData tPregnantfirstrecordData = GetData(reader);
                        tPregnantfirstrecordDatas.Add(tPregnantfirstrecordData);
                    }
				}

                return tPregnantfirstrecordDatas;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get_根据条件取得数据

        /// <summary>
        /// Filters with a raw WHERE fragment and no ordering. whereClause is inserted word for
        /// word, so the caller supplies a complete condition, including its own quoting.
        /// </summary>
        public EntityList<TPregnantfirstrecordData> Get(string whereClause)
		{
            return Get(whereClause, null, null);
		}

        /// <summary>
        /// Same routing as the matching GetAll overload: context is either ORDER BY text or
        /// replacement SQL, and whereClause applies in both cases.
        /// </summary>
        public EntityList<TPregnantfirstrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<TPregnantfirstrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
                EntityList<TPregnantfirstrecordData> tPregnantfirstrecordDatas = new EntityList<TPregnantfirstrecordData>();

                // The statement is assembled as base SQL, then WHERE, then ORDER BY. For example,
                // Get("OUTPATIENTID='A1'", "DATEHOUR", null) ends in " FROM T_PREGNANTFIRSTRECORD
                // WHERE OUTPATIENTID='A1' ORDER BY DATEHOUR".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText also gets " WHERE ..." appended. It must not contain its own
                // WHERE when whereClause is non-empty, or the result has two WHERE keywords.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,BREAST,CHILDRE,DATEHOUR,DIAGNOSEID,DIAGNOSIS,DIRECTION,DOCTOR,EXPECTCHILDBIRTHDATE,FAMILYHISTORY,FETALHEART,FIRSTDIAGNOSIS,FIRSTPERIOD,FUNDUSHIGH,GECRESTDIAMETER,GERATCHETDIAMETER,GESHAMEDIAMETER,HEART,HEIGHT,HEMACHROME,HUSBANDBLOOD,HUSBANDRH,LIMBS,LIVER,LUNG,LYING,NIPPLE,OTHER,OUTPATIENTID,PERIOD,PERIODWEEK,PHARMACY,PLATELETCOUNT,PREGNANCYKNOWLEDGE,PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY,PREGNANTREACTION,PREGNANTRH,PREGNANTTIME,PREGNANTWEEK,PRESENTILLNESSHISTORY,PRESSENTATION,PREVIOUSHISTORY,PRINTTYPE,QUICKENING,SPINAL,SPLEEN,THEPERIOD,TIMES,TOUCHPOISON,TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER,URINEPROTEIN,VIRUSINFECTION,WEIGHT" + " FROM T_PREGNANTFIRSTRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
				{
                    while (reader.Read())
                    {
                        TPregnantfirstrecordData tPregnantfirstrecordData = GetData(reader);
                        tPregnantfirstrecordDatas.Add(tPregnantfirstrecordData);
                    }
				}

                return tPregnantfirstrecordDatas;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#endregion

		#region 根据主键取得数据_根据主键取得数据

        /// <summary>
        /// Looks up one record by both key values using the built-in SELECT.
        /// </summary>
        public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid)
		{
            return GetByPrimaryKey(diagnoseid, outpatientid, null);
		}

        public TPregnantfirstrecordData GetByPrimaryKey( string diagnoseid, string outpatientid, string sqlText)
		{
			try
			{
                TPregnantfirstrecordData tPregnantfirstrecordData = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,BREAST,CHILDRE,DATEHOUR,DIAGNOSEID,DIAGNOSIS,DIRECTION,DOCTOR,EXPECTCHILDBIRTHDATE,FAMILYHISTORY,FETALHEART,FIRSTDIAGNOSIS,FIRSTPERIOD,FUNDUSHIGH,GECRESTDIAMETER,GERATCHETDIAMETER,GESHAMEDIAMETER,HEART,HEIGHT,HEMACHROME,HUSBANDBLOOD,HUSBANDRH,LIMBS,LIVER,LUNG,LYING,NIPPLE,OTHER,OUTPATIENTID,PERIOD,PERIODWEEK,PHARMACY,PLATELETCOUNT,PREGNANCYKNOWLEDGE,PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY,PREGNANTREACTION,PREGNANTRH,PREGNANTTIME,PREGNANTWEEK,PRESENTILLNESSHISTORY,PRESSENTATION,PREVIOUSHISTORY,PRINTTYPE,QUICKENING,SPINAL,SPLEEN,THEPERIOD,TIMES,TOUCHPOISON,TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER,URINEPROTEIN,VIRUSINFECTION,WEIGHT" + " FROM T_PREGNANTFIRSTRECORD WHERE DIAGNOSEID=@DIAGNOSEID AND OUTPATIENTID=@OUTPATIENTID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DIAGNOSEID", diagnoseid);
                parameters.Add("@OUTPATIENTID", outpatientid);

				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// The loop reads every returned row and keeps only the last one mapped; when
					// the key pair is unique there is at most one.
					while (reader.Read())
					{
						tPregnantfirstrecordData = GetData(reader);
					}
				}

                return tPregnantfirstrecordData;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        #endregion

        #region 根据(EnumTPregnantfirstrecord.FieldName.Diagnoseid)取得
        /// <summary>
        /// Looks up by DIAGNOSEID alone and returns null when nothing matches. When several rows
        /// share that id, the last row the reader returns is the one kept.
        /// </summary>
        public TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID)
        {
            try
            {
                TPregnantfirstrecordData tPregnantfirstrecordData = null;

                string sqlText = "";

                // sqlText was set to an empty string just above, so this condition is always true
                // and the built-in SELECT is always the one used.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ABDOMINALROUND,BLOODPRESSURE,BREAST,CHILDRE,DATEHOUR,DIAGNOSEID,DIAGNOSIS,DIRECTION,DOCTOR,EXPECTCHILDBIRTHDATE,FAMILYHISTORY,FETALHEART,FIRSTDIAGNOSIS,FIRSTPERIOD,FUNDUSHIGH,GECRESTDIAMETER,GERATCHETDIAMETER,GESHAMEDIAMETER,HEART,HEIGHT,HEMACHROME,HUSBANDBLOOD,HUSBANDRH,LIMBS,LIVER,LUNG,LYING,NIPPLE,OTHER,OUTPATIENTID,PERIOD,PERIODWEEK,PHARMACY,PLATELETCOUNT,PREGNANCYKNOWLEDGE,PREGNANTBLOOD,PREGNANTPREVIOUSHISTORY,PREGNANTREACTION,PREGNANTRH,PREGNANTTIME,PREGNANTWEEK,PRESENTILLNESSHISTORY,PRESSENTATION,PREVIOUSHISTORY,PRINTTYPE,QUICKENING,SPINAL,SPLEEN,THEPERIOD,TIMES,TOUCHPOISON,TOUCHRADIATION,TRANSVERSEOUTLETDIAMETER,URINEPROTEIN,VIRUSINFECTION,WEIGHT" + " FROM T_PREGNANTFIRSTRECORD WHERE DIAGNOSEID=@DIAGNOSEID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Only @DIAGNOSEID is bound, matching the single placeholder in the SELECT above.
                parameters.Add("@DIAGNOSEID", diagonsisID);

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        tPregnantfirstrecordData = GetData(reader);
                    }
                }

                return tPregnantfirstrecordData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        //根据diagnoseid号更新是否已打印 1:已打印
        public int UpdatePrintType(string diagnoseID)
        {
            // Sets PRINTTYPE on every row with this DIAGNOSEID, whatever its OUTPATIENTID, and
            // leaves all other columns unchanged. It returns the data.ExecuteNonQuery result
            // unchanged.
            try
            {


                string sqlText = "UPDATE T_PREGNANTFIRSTRECORD SET PRINTTYPE=1 WHERE DIAGNOSEID=@DIAGNOSEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DIAGNOSEID", diagnoseID);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
