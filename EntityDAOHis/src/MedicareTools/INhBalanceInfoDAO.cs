/*
 * Maps rows of the I_NH_BALANCE_INFO table to INhBalanceInfoData entities and back, using the
 * IDataAccess object passed to the constructor. Writes send the entity's properties as named
 * parameters and return the affected-row count. Reads build a SELECT that left-joins T_OPERATOR to
 * add OperatorName, then hand each row to GetData, which fills the entity one column at a time.
 * Every public method that runs SQL catches any exception and rethrows it as LogonException,
 * keeping the message and the inner exception; the overloads that only forward to another method
 * have no handler of their own.
 */
using EntityData.His.MedicareTools;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityDAO.His.MedicareTools {
	public class INhBalanceInfoDAO {

		/// <summary>
		/// All SQL runs through this object. Only the constructor sets it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// No null check is done here. A null argument only shows up when a query runs, and it
		/// surfaces as a LogonException wrapping the resulting NullReferenceException.
		/// </summary>
		public INhBalanceInfoDAO(IDataAccess data) {
			this.data = data;
		}

		#region GetData

		/// <summary>
		/// Forwards with a null hook, so only the fixed column mapping below applies.
		/// </summary>
		private INhBalanceInfoData GetData(IDataReader reader) {
			return GetData(reader, null);
		}

		/// <summary>
		/// Reads the reader's current row, so the caller must already have called Read and got
		/// true. Every column is looked up by name, so a custom SELECT passed to GetAll, Get or
		/// GetByPrimaryKey must return all of these columns, OperatorName included, or the indexer
		/// fails for the missing one. Any column holding DBNull is skipped, and the matching
		/// property keeps whatever value a new INhBalanceInfoData gives it.
		/// </summary>
		private INhBalanceInfoData GetData(IDataReader reader, Action<IDataReader, INhBalanceInfoData> action) {
			INhBalanceInfoData entity = new INhBalanceInfoData();
			// Reference equality against DBNull.Value is enough because DBNull has a single shared
			// instance. The negation means only non-null values are copied.
			if (!(reader["BALANCEID"] == DBNull.Value)) {
				entity.BalanceID = reader["BALANCEID"].ToString();
			}
			if (!(reader["INHOSID"] == DBNull.Value)) {
				entity.InHosID = reader["INHOSID"].ToString();
			}
			if (!(reader["CURRENTINHOSMARK"] == DBNull.Value)) {
				// Convert.ToInt32 accepts whatever numeric type the provider returns. A decimal is
				// rounded to the nearest integer with ties going to the even number, so 2.5
				// becomes 2 and 3.5 becomes 4.
				entity.CurrentInHosMark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			}
			if (!(reader["PATIENTNAME"] == DBNull.Value)) {
				entity.PatientName = reader["PATIENTNAME"].ToString();
			}
			if (!(reader["SEX"] == DBNull.Value)) {
				entity.Sex = reader["SEX"].ToString();
			}
			if (!(reader["AGE"] == DBNull.Value)) {
				entity.Age = Convert.ToInt32(reader["AGE"]);
			}
			if (!(reader["LINKMODE"] == DBNull.Value)) {
				entity.LinkMode = reader["LINKMODE"].ToString();
			}
			if (!(reader["ADDRESS"] == DBNull.Value)) {
				entity.Address = reader["ADDRESS"].ToString();
			}
			if (!(reader["ENTERHOSDATE"] == DBNull.Value)) {
				// Convert.ToDateTime passes DateTime values straight through and parses string
				// values. A string that cannot be parsed throws, and the public read methods turn
				// that into a LogonException.
				entity.EnterHosDate = Convert.ToDateTime(reader["ENTERHOSDATE"]);
			}
			if (!(reader["LEAVEHOSDATE"] == DBNull.Value)) {
				entity.LeaveHosDate = Convert.ToDateTime(reader["LEAVEHOSDATE"]);
			}
			if (!(reader["INHOSDAYS"] == DBNull.Value)) {
				entity.InHosDays = Convert.ToInt32(reader["INHOSDAYS"]);
			}
			if (!(reader["HOUSEHOLDER"] == DBNull.Value)) {
				entity.HouseHolder = reader["HOUSEHOLDER"].ToString();
			}
			if (!(reader["RELATION"] == DBNull.Value)) {
				entity.Relation = reader["RELATION"].ToString();
			}
			if (!(reader["MEDICARENO"] == DBNull.Value)) {
				entity.MedicareNo = reader["MEDICARENO"].ToString();
			}
			if (!(reader["COUNTYID"] == DBNull.Value)) {
				entity.CountyID = reader["COUNTYID"].ToString();
			}
			if (!(reader["DISCOUNTRATE"] == DBNull.Value)) {
				// Money and rate columns go through Convert.ToDecimal, which keeps the provider's
				// decimal value without a detour through floating point.
				entity.DiscountRate = Convert.ToDecimal(reader["DISCOUNTRATE"]);
			}
			if (!(reader["ILLNESSID"] == DBNull.Value)) {
				entity.IllnessID = reader["ILLNESSID"].ToString();
			}
			if (!(reader["RATIONSTAN"] == DBNull.Value)) {
				entity.RationStan = Convert.ToDecimal(reader["RATIONSTAN"]);
			}
			if (!(reader["SUBSIDYSTAN"] == DBNull.Value)) {
				entity.SubsidyStan = Convert.ToDecimal(reader["SUBSIDYSTAN"]);
			}
			if (!(reader["SELFSTAN"] == DBNull.Value)) {
				entity.SelfStan = Convert.ToDecimal(reader["SELFSTAN"]);
			}
			if (!(reader["CUREWAY"] == DBNull.Value)) {
				entity.CureWay = reader["CUREWAY"].ToString();
			}
			if (!(reader["CUREDEGREE"] == DBNull.Value)) {
				entity.CureDegree = reader["CUREDEGREE"].ToString();
			}
			if (!(reader["YEARHOSTIMES"] == DBNull.Value)) {
				entity.YearHosTimes = Convert.ToInt32(reader["YEARHOSTIMES"]);
			}
			if (!(reader["YEARREDEEM"] == DBNull.Value)) {
				entity.YearRedeem = Convert.ToDecimal(reader["YEARREDEEM"]);
			}
			if (!(reader["SPECIALCHECKS"] == DBNull.Value)) {
				entity.SpecialChecks = Convert.ToInt32(reader["SPECIALCHECKS"]);
			}
			if (!(reader["SPECIALCHECKSIN"] == DBNull.Value)) {
				entity.SpecialChecksIn = Convert.ToInt32(reader["SPECIALCHECKSIN"]);
			}
			if (!(reader["TOTAFEE"] == DBNull.Value)) {
				entity.TotaFee = Convert.ToDecimal(reader["TOTAFEE"]);
			}
			if (!(reader["HOSBURDEN"] == DBNull.Value)) {
				entity.HosBurden = Convert.ToDecimal(reader["HOSBURDEN"]);
			}
			if (!(reader["HOSBALANCE"] == DBNull.Value)) {
				entity.HosBalance = Convert.ToDecimal(reader["HOSBALANCE"]);
			}
			if (!(reader["BLOODFEE"] == DBNull.Value)) {
				entity.BloodFee = Convert.ToDecimal(reader["BLOODFEE"]);
			}
			if (!(reader["BLOODSUBSIDY"] == DBNull.Value)) {
				entity.BloodSubsidy = Convert.ToDecimal(reader["BLOODSUBSIDY"]);
			}
			if (!(reader["MEDICARESUBSIDY"] == DBNull.Value)) {
				entity.MedicareSubsidy = Convert.ToDecimal(reader["MEDICARESUBSIDY"]);
			}
			if (!(reader["BOORSUBSIDY"] == DBNull.Value)) {
				entity.BoorSubsidy = Convert.ToDecimal(reader["BOORSUBSIDY"]);
			}
			if (!(reader["LOWSUBSIDY"] == DBNull.Value)) {
				entity.LowSubsidy = Convert.ToDecimal(reader["LOWSUBSIDY"]);
			}
			if (!(reader["FACTSUBSIDY"] == DBNull.Value)) {
				entity.FactSubsidy = Convert.ToDecimal(reader["FACTSUBSIDY"]);
			}
			if (!(reader["ISMEDICAREFIVE"] == DBNull.Value)) {
				entity.IsMedicareFive = Convert.ToInt32(reader["ISMEDICAREFIVE"]);
			}
			if (!(reader["ISMEDICARELOW"] == DBNull.Value)) {
				entity.IsMedicareLow = Convert.ToInt32(reader["ISMEDICARELOW"]);
			}
			if (!(reader["ISMEDICAREBOOR"] == DBNull.Value)) {
				entity.IsMedicareBoor = Convert.ToInt32(reader["ISMEDICAREBOOR"]);
			}
			if (!(reader["ISMEDICAREILL"] == DBNull.Value)) {
				entity.IsMedicareIll = Convert.ToInt32(reader["ISMEDICAREILL"]);
			}
			if (!(reader["ISMEDICAREILL3"] == DBNull.Value)) {
				entity.IsMedicareIll3 = Convert.ToInt32(reader["ISMEDICAREILL3"]);
			}
			if (!(reader["ISMEDICAREILL13"] == DBNull.Value)) {
				entity.IsMedicareIll13 = Convert.ToInt32(reader["ISMEDICAREILL13"]);
			}
			if (!(reader["DRUGFEE"] == DBNull.Value)) {
				entity.DrugFee = Convert.ToDecimal(reader["DRUGFEE"]);
			}
			if (!(reader["DRUGFEERATE"] == DBNull.Value)) {
				entity.DrugFeeRate = Convert.ToDecimal(reader["DRUGFEERATE"]);
			}
			if (!(reader["SELFDRUGFEE"] == DBNull.Value)) {
				entity.SelfDrugFee = Convert.ToDecimal(reader["SELFDRUGFEE"]);
			}
			if (!(reader["SELFDRUGFEERATE"] == DBNull.Value)) {
				entity.SelfDrugFeeRate = Convert.ToDecimal(reader["SELFDRUGFEERATE"]);
			}
			if (!(reader["STUFFFEE"] == DBNull.Value)) {
				entity.StuffFee = Convert.ToDecimal(reader["STUFFFEE"]);
			}
			if (!(reader["STUFFFEEIN"] == DBNull.Value)) {
				entity.StuffFeeIn = Convert.ToDecimal(reader["STUFFFEEIN"]);
			}
			if (!(reader["TOTAFEEOUT"] == DBNull.Value)) {
				entity.TotaFeeOut = Convert.ToDecimal(reader["TOTAFEEOUT"]);
			}
			if (!(reader["TOTAFEEIN"] == DBNull.Value)) {
				entity.TotaFeeIn = Convert.ToDecimal(reader["TOTAFEEIN"]);
			}
			if (!(reader["FLOATSTAN"] == DBNull.Value)) {
				entity.FloatStan = Convert.ToDecimal(reader["FLOATSTAN"]);
			}
			if (!(reader["MEDICAREILL3"] == DBNull.Value)) {
				entity.MedicareIll3 = Convert.ToDecimal(reader["MEDICAREILL3"]);
			}
			if (!(reader["MEDICAREILL13"] == DBNull.Value)) {
				entity.MedicareIll13 = Convert.ToDecimal(reader["MEDICAREILL13"]);
			}
			if (!(reader["MEDICAREILLSUM"] == DBNull.Value)) {
				entity.MedicareIllSum = Convert.ToDecimal(reader["MEDICAREILLSUM"]);
			}
			if (!(reader["OPERATORID"] == DBNull.Value)) {
				entity.OperatorID = reader["OPERATORID"].ToString();
			}
			// OperatorName is not a column of I_NH_BALANCE_INFO. It comes from the left join on
			// T_OPERATOR, so it is DBNull when no operator row matches, and Insert and Update
			// never write it.
			if (!(reader["OperatorName"] == DBNull.Value)) {
				entity.OperatorName = reader["OperatorName"].ToString();
			}
			if (!(reader["OPERATEDATE"] == DBNull.Value)) {
				entity.OperateDate = Convert.ToDateTime(reader["OPERATEDATE"]);
			}

			// The hook runs after the fixed mapping, so it can read extra columns or override
			// values already set. Within this class the only caller passes null, so the hook never
			// runs here.
			if (action != null) {
				action(reader, entity);
			}

			// This call comes after every assignment and after the hook. Moving it earlier would
			// leave the later assignments outside it.
			entity.AcceptChange();

			return entity;
		}

		#endregion

		#region Insert

		/// <summary>
		/// Adds one row holding all 55 columns taken from the entity, with BALANCEID supplied by
		/// the caller rather than generated here. What happens on a repeated BALANCEID is up to the
		/// database, and any error it raises reaches the caller as LogonException.
		/// </summary>
		public int Insert(INhBalanceInfoData entity) {
			try {
				string sqlText = @"INSERT INTO I_NH_BALANCE_INFO (BALANCEID,INHOSID,CURRENTINHOSMARK,PATIENTNAME,SEX,AGE,LINKMODE,ADDRESS,ENTERHOSDATE,LEAVEHOSDATE,INHOSDAYS,HOUSEHOLDER,RELATION,MEDICARENO,COUNTYID,DISCOUNTRATE,ILLNESSID,RATIONSTAN,SUBSIDYSTAN,SELFSTAN,CUREWAY,CUREDEGREE,YEARHOSTIMES,YEARREDEEM,SPECIALCHECKS,SPECIALCHECKSIN,TOTAFEE,HOSBURDEN,HOSBALANCE,BLOODFEE,BLOODSUBSIDY,MEDICARESUBSIDY,BOORSUBSIDY,LOWSUBSIDY,FACTSUBSIDY,ISMEDICAREFIVE,ISMEDICARELOW,ISMEDICAREBOOR,ISMEDICAREILL,ISMEDICAREILL3,ISMEDICAREILL13,DRUGFEE,DRUGFEERATE,SELFDRUGFEE,SELFDRUGFEERATE,STUFFFEE,STUFFFEEIN,TOTAFEEOUT,TOTAFEEIN,FLOATSTAN,MEDICAREILL3,MEDICAREILL13,MEDICAREILLSUM,OPERATORID,OPERATEDATE) VALUES (@BALANCEID,@INHOSID,@CURRENTINHOSMARK,@PATIENTNAME,@SEX,@AGE,@LINKMODE,@ADDRESS,@ENTERHOSDATE,@LEAVEHOSDATE,@INHOSDAYS,@HOUSEHOLDER,@RELATION,@MEDICARENO,@COUNTYID,@DISCOUNTRATE,@ILLNESSID,@RATIONSTAN,@SUBSIDYSTAN,@SELFSTAN,@CUREWAY,@CUREDEGREE,@YEARHOSTIMES,@YEARREDEEM,@SPECIALCHECKS,@SPECIALCHECKSIN,@TOTAFEE,@HOSBURDEN,@HOSBALANCE,@BLOODFEE,@BLOODSUBSIDY,@MEDICARESUBSIDY,@BOORSUBSIDY,@LOWSUBSIDY,@FACTSUBSIDY,@ISMEDICAREFIVE,@ISMEDICARELOW,@ISMEDICAREBOOR,@ISMEDICAREILL,@ISMEDICAREILL3,@ISMEDICAREILL13,@DRUGFEE,@DRUGFEERATE,@SELFDRUGFEE,@SELFDRUGFEERATE,@STUFFFEE,@STUFFFEEIN,@TOTAFEEOUT,@TOTAFEEIN,@FLOATSTAN,@MEDICAREILL3,@MEDICAREILL13,@MEDICAREILLSUM,@OPERATORID,@OPERATEDATE)";

				// Each placeholder in the SQL needs a parameter with the same name. To add a
				// column, change the column list, the VALUES list, this parameter list and GetData
				// together.
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BALANCEID", entity.BalanceID);
				parameters.Add("@INHOSID", entity.InHosID);
				parameters.Add("@CURRENTINHOSMARK", entity.CurrentInHosMark);
				parameters.Add("@PATIENTNAME", entity.PatientName);
				parameters.Add("@SEX", entity.Sex);
				parameters.Add("@AGE", entity.Age);
				parameters.Add("@LINKMODE", entity.LinkMode);
				parameters.Add("@ADDRESS", entity.Address);
				parameters.Add("@ENTERHOSDATE", entity.EnterHosDate);
				parameters.Add("@LEAVEHOSDATE", entity.LeaveHosDate);
				parameters.Add("@INHOSDAYS", entity.InHosDays);
				parameters.Add("@HOUSEHOLDER", entity.HouseHolder);
				parameters.Add("@RELATION", entity.Relation);
				parameters.Add("@MEDICARENO", entity.MedicareNo);
				parameters.Add("@COUNTYID", entity.CountyID);
				parameters.Add("@DISCOUNTRATE", entity.DiscountRate);
				parameters.Add("@ILLNESSID", entity.IllnessID);
				parameters.Add("@RATIONSTAN", entity.RationStan);
				parameters.Add("@SUBSIDYSTAN", entity.SubsidyStan);
				parameters.Add("@SELFSTAN", entity.SelfStan);
				parameters.Add("@CUREWAY", entity.CureWay);
				parameters.Add("@CUREDEGREE", entity.CureDegree);
				parameters.Add("@YEARHOSTIMES", entity.YearHosTimes);
				parameters.Add("@YEARREDEEM", entity.YearRedeem);
				parameters.Add("@SPECIALCHECKS", entity.SpecialChecks);
				parameters.Add("@SPECIALCHECKSIN", entity.SpecialChecksIn);
				parameters.Add("@TOTAFEE", entity.TotaFee);
				parameters.Add("@HOSBURDEN", entity.HosBurden);
				parameters.Add("@HOSBALANCE", entity.HosBalance);
				parameters.Add("@BLOODFEE", entity.BloodFee);
				parameters.Add("@BLOODSUBSIDY", entity.BloodSubsidy);
				parameters.Add("@MEDICARESUBSIDY", entity.MedicareSubsidy);
				parameters.Add("@BOORSUBSIDY", entity.BoorSubsidy);
				parameters.Add("@LOWSUBSIDY", entity.LowSubsidy);
				parameters.Add("@FACTSUBSIDY", entity.FactSubsidy);
				parameters.Add("@ISMEDICAREFIVE", entity.IsMedicareFive);
				parameters.Add("@ISMEDICARELOW", entity.IsMedicareLow);
				parameters.Add("@ISMEDICAREBOOR", entity.IsMedicareBoor);
				parameters.Add("@ISMEDICAREILL", entity.IsMedicareIll);
				parameters.Add("@ISMEDICAREILL3", entity.IsMedicareIll3);
				parameters.Add("@ISMEDICAREILL13", entity.IsMedicareIll13);
				parameters.Add("@DRUGFEE", entity.DrugFee);
				parameters.Add("@DRUGFEERATE", entity.DrugFeeRate);
				parameters.Add("@SELFDRUGFEE", entity.SelfDrugFee);
				parameters.Add("@SELFDRUGFEERATE", entity.SelfDrugFeeRate);
				parameters.Add("@STUFFFEE", entity.StuffFee);
				parameters.Add("@STUFFFEEIN", entity.StuffFeeIn);
				parameters.Add("@TOTAFEEOUT", entity.TotaFeeOut);
				parameters.Add("@TOTAFEEIN", entity.TotaFeeIn);
				parameters.Add("@FLOATSTAN", entity.FloatStan);
				parameters.Add("@MEDICAREILL3", entity.MedicareIll3);
				parameters.Add("@MEDICAREILL13", entity.MedicareIll13);
				parameters.Add("@MEDICAREILLSUM", entity.MedicareIllSum);
				parameters.Add("@OPERATORID", entity.OperatorID);
				parameters.Add("@OPERATEDATE", entity.OperateDate);

				// Returns the affected-row count that ExecuteNonQuery reports, normally 1 for a
				// single-row insert.
				return data.ExecuteNonQuery(sqlText, parameters);
			} catch (Exception e) {
				// The original exception is kept as the inner exception, so the database error and
				// its stack trace are still available.
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region Update

		/// <summary>
		/// Overwrites every column except BALANCEID on the row whose BALANCEID matches the entity's
		/// value. If no row matches, nothing is inserted and the result is 0.
		/// </summary>
		public int Update(INhBalanceInfoData entity) {
			try {
				string sqlText = @"UPDATE I_NH_BALANCE_INFO SET INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,PATIENTNAME=@PATIENTNAME,SEX=@SEX,AGE=@AGE,LINKMODE=@LINKMODE,ADDRESS=@ADDRESS,ENTERHOSDATE=@ENTERHOSDATE,LEAVEHOSDATE=@LEAVEHOSDATE,INHOSDAYS=@INHOSDAYS,HOUSEHOLDER=@HOUSEHOLDER,RELATION=@RELATION,MEDICARENO=@MEDICARENO,COUNTYID=@COUNTYID,DISCOUNTRATE=@DISCOUNTRATE,ILLNESSID=@ILLNESSID,RATIONSTAN=@RATIONSTAN,SUBSIDYSTAN=@SUBSIDYSTAN,SELFSTAN=@SELFSTAN,CUREWAY=@CUREWAY,CUREDEGREE=@CUREDEGREE,YEARHOSTIMES=@YEARHOSTIMES,YEARREDEEM=@YEARREDEEM,SPECIALCHECKS=@SPECIALCHECKS,SPECIALCHECKSIN=@SPECIALCHECKSIN,TOTAFEE=@TOTAFEE,HOSBURDEN=@HOSBURDEN,HOSBALANCE=@HOSBALANCE,BLOODFEE=@BLOODFEE,BLOODSUBSIDY=@BLOODSUBSIDY,MEDICARESUBSIDY=@MEDICARESUBSIDY,BOORSUBSIDY=@BOORSUBSIDY,LOWSUBSIDY=@LOWSUBSIDY,FACTSUBSIDY=@FACTSUBSIDY,ISMEDICAREFIVE=@ISMEDICAREFIVE,ISMEDICARELOW=@ISMEDICARELOW,ISMEDICAREBOOR=@ISMEDICAREBOOR,ISMEDICAREILL=@ISMEDICAREILL,ISMEDICAREILL3=@ISMEDICAREILL3,ISMEDICAREILL13=@ISMEDICAREILL13,DRUGFEE=@DRUGFEE,DRUGFEERATE=@DRUGFEERATE,SELFDRUGFEE=@SELFDRUGFEE,SELFDRUGFEERATE=@SELFDRUGFEERATE,STUFFFEE=@STUFFFEE,STUFFFEEIN=@STUFFFEEIN,TOTAFEEOUT=@TOTAFEEOUT,TOTAFEEIN=@TOTAFEEIN,FLOATSTAN=@FLOATSTAN,MEDICAREILL3=@MEDICAREILL3,MEDICAREILL13=@MEDICAREILL13,MEDICAREILLSUM=@MEDICAREILLSUM,OPERATORID=@OPERATORID,OPERATEDATE=@OPERATEDATE WHERE BALANCEID=@BALANCEID";

				QueryParameterCollection parameters = new QueryParameterCollection();
				// Parameters follow the order of the SET list, with the key added last to match
				// the WHERE clause. Keeping this order in step with the SQL means the code does
				// not depend on whether the provider binds by name or by position.
				parameters.Add("@INHOSID", entity.InHosID);
				parameters.Add("@CURRENTINHOSMARK", entity.CurrentInHosMark);
				parameters.Add("@PATIENTNAME", entity.PatientName);
				parameters.Add("@SEX", entity.Sex);
				parameters.Add("@AGE", entity.Age);
				parameters.Add("@LINKMODE", entity.LinkMode);
				parameters.Add("@ADDRESS", entity.Address);
				parameters.Add("@ENTERHOSDATE", entity.EnterHosDate);
				parameters.Add("@LEAVEHOSDATE", entity.LeaveHosDate);
				parameters.Add("@INHOSDAYS", entity.InHosDays);
				parameters.Add("@HOUSEHOLDER", entity.HouseHolder);
				parameters.Add("@RELATION", entity.Relation);
				parameters.Add("@MEDICARENO", entity.MedicareNo);
				parameters.Add("@COUNTYID", entity.CountyID);
				parameters.Add("@DISCOUNTRATE", entity.DiscountRate);
				parameters.Add("@ILLNESSID", entity.IllnessID);
				parameters.Add("@RATIONSTAN", entity.RationStan);
				parameters.Add("@SUBSIDYSTAN", entity.SubsidyStan);
				parameters.Add("@SELFSTAN", entity.SelfStan);
				parameters.Add("@CUREWAY", entity.CureWay);
				parameters.Add("@CUREDEGREE", entity.CureDegree);
				parameters.Add("@YEARHOSTIMES", entity.YearHosTimes);
				parameters.Add("@YEARREDEEM", entity.YearRedeem);
				parameters.Add("@SPECIALCHECKS", entity.SpecialChecks);
				parameters.Add("@SPECIALCHECKSIN", entity.SpecialChecksIn);
				parameters.Add("@TOTAFEE", entity.TotaFee);
				parameters.Add("@HOSBURDEN", entity.HosBurden);
				parameters.Add("@HOSBALANCE", entity.HosBalance);
				parameters.Add("@BLOODFEE", entity.BloodFee);
				parameters.Add("@BLOODSUBSIDY", entity.BloodSubsidy);
				parameters.Add("@MEDICARESUBSIDY", entity.MedicareSubsidy);
				parameters.Add("@BOORSUBSIDY", entity.BoorSubsidy);
				parameters.Add("@LOWSUBSIDY", entity.LowSubsidy);
				parameters.Add("@FACTSUBSIDY", entity.FactSubsidy);
				parameters.Add("@ISMEDICAREFIVE", entity.IsMedicareFive);
				parameters.Add("@ISMEDICARELOW", entity.IsMedicareLow);
				parameters.Add("@ISMEDICAREBOOR", entity.IsMedicareBoor);
				parameters.Add("@ISMEDICAREILL", entity.IsMedicareIll);
				parameters.Add("@ISMEDICAREILL3", entity.IsMedicareIll3);
				parameters.Add("@ISMEDICAREILL13", entity.IsMedicareIll13);
				parameters.Add("@DRUGFEE", entity.DrugFee);
				parameters.Add("@DRUGFEERATE", entity.DrugFeeRate);
				parameters.Add("@SELFDRUGFEE", entity.SelfDrugFee);
				parameters.Add("@SELFDRUGFEERATE", entity.SelfDrugFeeRate);
				parameters.Add("@STUFFFEE", entity.StuffFee);
				parameters.Add("@STUFFFEEIN", entity.StuffFeeIn);
				parameters.Add("@TOTAFEEOUT", entity.TotaFeeOut);
				parameters.Add("@TOTAFEEIN", entity.TotaFeeIn);
				parameters.Add("@FLOATSTAN", entity.FloatStan);
				parameters.Add("@MEDICAREILL3", entity.MedicareIll3);
				parameters.Add("@MEDICAREILL13", entity.MedicareIll13);
				parameters.Add("@MEDICAREILLSUM", entity.MedicareIllSum);
				parameters.Add("@OPERATORID", entity.OperatorID);
				parameters.Add("@OPERATEDATE", entity.OperateDate);
				// The key is only used in the WHERE clause, so BALANCEID itself cannot be changed
				// through Update.
				parameters.Add("@BALANCEID", entity.BalanceID);

				return data.ExecuteNonQuery(sqlText, parameters);
			} catch (Exception e) {
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region Delete

		/// <summary>
		/// Deletes the rows whose BALANCEID equals the argument and returns how many were removed.
		/// An unknown key gives 0 rather than an error.
		/// </summary>
		public int Delete(string balanceid) {
			try {
				string sqlText = @"DELETE FROM I_NH_BALANCE_INFO WHERE BALANCEID=@BALANCEID";

				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BALANCEID", balanceid);

				return data.ExecuteNonQuery(sqlText, parameters);
			} catch (Exception e) {
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region GetAll

		/// <summary>
		/// Runs the default SELECT over the whole table with no ordering.
		/// </summary>
		public EntityList<INhBalanceInfoData> GetAll() {
			return GetAll(null, null);
		}

		/// <summary>
		/// The flag decides what context means. When true, it is an ORDER BY expression; when
		/// false, it is a full SELECT that replaces the default one. For example, GetAll(true,
		/// "A.OPERATEDATE DESC") runs the default query followed by " ORDER BY A.OPERATEDATE DESC".
		/// </summary>
		public EntityList<INhBalanceInfoData> GetAll(bool isOrderBy, string context) {
			if (isOrderBy) {
				return GetAll(context, null);
			} else {
				return GetAll(null, context);
			}
		}

		/// <summary>
		/// Both strings are put into the command as raw text, not parameters. Null and empty
		/// strings are treated alike and mean "not given". A custom sqlText must return every
		/// column that GetData reads.
		/// </summary>
		public EntityList<INhBalanceInfoData> GetAll(string orderBy, string sqlText) {
			try {
				EntityList<INhBalanceInfoData> entities = new EntityList<INhBalanceInfoData>();

				// The leading space lets the ORDER BY be appended directly after a custom sqlText
				// that has no trailing space. For example, "SELECT ... FROM X" plus orderBy
				// "A.AGE" becomes "SELECT ... FROM X ORDER BY A.AGE".
				orderBy = (string.IsNullOrEmpty(orderBy)) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT A.BALANCEID,A.INHOSID,A.CURRENTINHOSMARK,A.PATIENTNAME,A.SEX,A.AGE,A.LINKMODE,A.ADDRESS,A.ENTERHOSDATE,A.LEAVEHOSDATE,A.INHOSDAYS,A.HOUSEHOLDER,A.RELATION,A.MEDICARENO,A.COUNTYID,A.DISCOUNTRATE,A.ILLNESSID,A.RATIONSTAN,A.SUBSIDYSTAN,A.SELFSTAN,A.CUREWAY,A.CUREDEGREE,A.YEARHOSTIMES,A.YEARREDEEM,A.SPECIALCHECKS,A.SPECIALCHECKSIN,A.TOTAFEE,A.HOSBURDEN,A.HOSBALANCE,A.BLOODFEE,A.BLOODSUBSIDY,A.MEDICARESUBSIDY,A.BOORSUBSIDY,A.LOWSUBSIDY,A.FACTSUBSIDY,A.ISMEDICAREFIVE,A.ISMEDICARELOW,A.ISMEDICAREBOOR,A.ISMEDICAREILL,A.ISMEDICAREILL3,A.ISMEDICAREILL13,A.DRUGFEE,A.DRUGFEERATE,A.SELFDRUGFEE,A.SELFDRUGFEERATE,A.STUFFFEE,A.STUFFFEEIN,A.TOTAFEEOUT,A.TOTAFEEIN,A.FLOATSTAN,A.MEDICAREILL3,A.MEDICAREILL13,A.MEDICAREILLSUM,A.OPERATORID,B.OperatorName,A.OPERATEDATE FROM I_NH_BALANCE_INFO A left join T_OPERATOR B on A.OperatorID=B.OperatorID " + orderBy : sqlText + orderBy;

				// The using block disposes the reader even when mapping a row throws. Rows are
				// added in the order the reader returns them.
				using (IDataReader reader = data.ExecuteReader(sqlText)) {
					while (reader.Read()) {
						INhBalanceInfoData entity = GetData(reader);
						entities.Add(entity);
					}
				}

				// When no rows match, the result is an empty list, not null.
				return entities;
			} catch (Exception e) {
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region Get

		/// <summary>
		/// Filters the default SELECT with the given condition and applies no ordering.
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(string whereClause) {
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// The flag has the same meaning as in GetAll. When true, context becomes the ORDER BY
		/// expression; when false, it replaces the SELECT while the where clause is still appended.
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(string whereClause, bool isOrderBy, string context) {
			if (isOrderBy) {
				return Get(whereClause, context, null);
			} else {
				return Get(whereClause, null, context);
			}
		}

		/// <summary>
		/// The where clause is appended after either the default SELECT or the caller's sqlText. A
		/// custom query must therefore end at a point where " WHERE ..." and then " ORDER BY ..."
		/// can legally follow.
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(string whereClause, string orderBy, string sqlText) {
			try {
				EntityList<INhBalanceInfoData> entities = new EntityList<INhBalanceInfoData>();

				// The condition is pasted in verbatim, so any quoting or escaping of values in it
				// is the caller's job. For example, Get("A.INHOSID='7'", "A.OPERATEDATE", null)
				// produces "... on A.OperatorID=B.OperatorID  WHERE A.INHOSID='7' ORDER BY
				// A.OPERATEDATE".
				whereClause = (string.IsNullOrEmpty(whereClause)) ? string.Empty : " WHERE " + whereClause;
				orderBy = (string.IsNullOrEmpty(orderBy)) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT A.BALANCEID,A.INHOSID,A.CURRENTINHOSMARK,A.PATIENTNAME,A.SEX,A.AGE,A.LINKMODE,A.ADDRESS,A.ENTERHOSDATE,A.LEAVEHOSDATE,A.INHOSDAYS,A.HOUSEHOLDER,A.RELATION,A.MEDICARENO,A.COUNTYID,A.DISCOUNTRATE,A.ILLNESSID,A.RATIONSTAN,A.SUBSIDYSTAN,A.SELFSTAN,A.CUREWAY,A.CUREDEGREE,A.YEARHOSTIMES,A.YEARREDEEM,A.SPECIALCHECKS,A.SPECIALCHECKSIN,A.TOTAFEE,A.HOSBURDEN,A.HOSBALANCE,A.BLOODFEE,A.BLOODSUBSIDY,A.MEDICARESUBSIDY,A.BOORSUBSIDY,A.LOWSUBSIDY,A.FACTSUBSIDY,A.ISMEDICAREFIVE,A.ISMEDICARELOW,A.ISMEDICAREBOOR,A.ISMEDICAREILL,A.ISMEDICAREILL3,A.ISMEDICAREILL13,A.DRUGFEE,A.DRUGFEERATE,A.SELFDRUGFEE,A.SELFDRUGFEERATE,A.STUFFFEE,A.STUFFFEEIN,A.TOTAFEEOUT,A.TOTAFEEIN,A.FLOATSTAN,A.MEDICAREILL3,A.MEDICAREILL13,A.MEDICAREILLSUM,A.OPERATORID,B.OperatorName,A.OPERATEDATE  FROM I_NH_BALANCE_INFO A left join T_OPERATOR B on A.OperatorID=B.OperatorID " + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText)) {
					while (reader.Read()) {
						INhBalanceInfoData entity = GetData(reader);
						entities.Add(entity);
					}
				}

				// When nothing matches, this returns an empty list, not null.
				return entities;
			} catch (Exception e) {
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		#region GetByPrimaryKey

		/// <summary>
		/// Looks up one record by BALANCEID using the default joined SELECT.
		/// </summary>
		public INhBalanceInfoData GetByPrimaryKey(string balanceid) {
			return GetByPrimaryKey(balanceid, null);
		}

		public INhBalanceInfoData GetByPrimaryKey(string balanceid, string sqlText) {
			try {
				INhBalanceInfoData entity = null;

				sqlText = (string.IsNullOrEmpty(sqlText)) ? "SELECT A.BALANCEID,A.INHOSID,A.CURRENTINHOSMARK,A.PATIENTNAME,A.SEX,A.AGE,A.LINKMODE,A.ADDRESS,A.ENTERHOSDATE,A.LEAVEHOSDATE,A.INHOSDAYS,A.HOUSEHOLDER,A.RELATION,A.MEDICARENO,A.COUNTYID,A.DISCOUNTRATE,A.ILLNESSID,A.RATIONSTAN,A.SUBSIDYSTAN,A.SELFSTAN,A.CUREWAY,A.CUREDEGREE,A.YEARHOSTIMES,A.YEARREDEEM,A.SPECIALCHECKS,A.SPECIALCHECKSIN,A.TOTAFEE,A.HOSBURDEN,A.HOSBALANCE,A.BLOODFEE,A.BLOODSUBSIDY,A.MEDICARESUBSIDY,A.BOORSUBSIDY,A.LOWSUBSIDY,A.FACTSUBSIDY,A.ISMEDICAREFIVE,A.ISMEDICARELOW,A.ISMEDICAREBOOR,A.ISMEDICAREILL,A.ISMEDICAREILL3,A.ISMEDICAREILL13,A.DRUGFEE,A.DRUGFEERATE,A.SELFDRUGFEE,A.SELFDRUGFEERATE,A.STUFFFEE,A.STUFFFEEIN,A.TOTAFEEOUT,A.TOTAFEEIN,A.FLOATSTAN,A.MEDICAREILL3,A.MEDICAREILL13,A.MEDICAREILLSUM,A.OPERATORID,B.OperatorName,A.OPERATEDATE  FROM I_NH_BALANCE_INFO A left join T_OPERATOR B on A.OperatorID=B.OperatorID WHERE A.BALANCEID=@BALANCEID" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BALANCEID", balanceid);

				using (IDataReader reader = data.ExecuteReader(sqlText, parameters)) {
					// Each row read overwrites entity. If the query returns several rows, the last
					// one read is the result.
					while (reader.Read()) {
						entity = GetData(reader);
					}
				}

				// Returns null when no row matched, so callers must check for null before using
				// the result.
				return entity;
			} catch (Exception e) {
				throw new LogonException(e.Message, e);
			}
		}

		#endregion
	}
}
