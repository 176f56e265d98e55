/*
 * Holds one I_NH_BALANCE_INFO record as an entity object, with a backing field per column exposed
 * through a property whose ColumnMap attribute gives the column, table and DbType. Every setter
 * follows the same path: it ignores an assignment equal to the current value, stores a different
 * one, and moves EditState from UnChanged to Modified unless the inherited _isInitalize flag is
 * set. If loading code assigns properties while that flag is clear and the state is UnChanged, a
 * freshly read entity is reported as Modified. No setter ever moves the state back, even when a
 * value is set back to what was loaded.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicareTools
{
	/// <summary>
	/// Names table I_NH_BALANCE_INFO and column BALANCEID, the same column the BalanceID property
	/// maps. Nothing in this class reads the attribute itself.
	/// </summary>
	[TableMap("I_NH_BALANCE_INFO", "BALANCEID")]
	[Serializable]
	public class INhBalanceInfoData : EntityBase
	{
		/// <summary>
		/// This is the only field that starts as string.Empty rather than null. BalanceID on a new
		/// entity therefore reads as an empty string, and assigning null to it counts as a change.
		/// </summary>
		protected string balanceID = string.Empty;
		/// <summary>
		/// Every other field starts null. Value-type columns use nullable types, so an unset number
		/// or date stays distinct from 0 or DateTime.MinValue.
		/// </summary>
		protected string inHosID = null;
		protected int? currentInHosMark = null;
		protected string patientName = null;
		protected string sex = null;
		protected int? age = null;
		protected string linkMode = null;
		protected string address = null;
		protected DateTime? enterHosDate = null;
		protected DateTime? leaveHosDate = null;
		protected int? inHosDays = null;
		protected string houseHolder = null;
		protected string relation = null;
		protected string medicareNo = null;
		protected string countyID = null;
		/// <summary>
		/// Amounts, standards and rates are decimal?, which keeps them in exact base-10 form. The
		/// setters compare them with decimal equality.
		/// </summary>
		protected decimal? discountRate = null;
		protected string illnessID = null;
		protected decimal? rationStan = null;
		protected decimal? subsidyStan = null;
		protected decimal? selfStan = null;
		protected string cureWay = null;
		protected string cureDegree = null;
		protected int? yearHosTimes = null;
		protected decimal? yearRedeem = null;
		protected int? specialChecks = null;
		protected int? specialChecksIn = null;
		protected decimal? totaFee = null;
		protected decimal? hosBurden = null;
		protected decimal? hosBalance = null;
		protected decimal? bloodFee = null;
		protected decimal? bloodSubsidy = null;
		protected decimal? medicareSubsidy = null;
		protected decimal? boorSubsidy = null;
		protected decimal? lowSubsidy = null;
		protected decimal? factSubsidy = null;
		/// <summary>
		/// The IsMedicare flags are int? to match their DbType.Int32 mapping. The setters accept
		/// any integer, not only 0 and 1.
		/// </summary>
		protected int? isMedicareFive = null;
		protected int? isMedicareLow = null;
		protected int? isMedicareBoor = null;
		protected int? isMedicareIll = null;
		protected int? isMedicareIll3 = null;
		protected int? isMedicareIll13 = null;
		protected decimal? drugFee = null;
		protected decimal? drugFeeRate = null;
		protected decimal? selfDrugFee = null;
		protected decimal? selfDrugFeeRate = null;
		protected decimal? stuffFee = null;
		protected decimal? stuffFeeIn = null;
		protected decimal? totaFeeOut = null;
		protected decimal? totaFeeIn = null;
		protected decimal? floatStan = null;
		protected decimal? medicareIll3 = null;
		protected decimal? medicareIll13 = null;
		protected decimal? medicareIllSum = null;
		protected string operatorID = null;
		/// <summary>
		/// Unlike operatorID, this field's property carries no ColumnMap attribute.
		/// </summary>
		protected string operatorName = null;
		protected DateTime? operateDate = null;
		
		/// <summary>
		/// Sets nothing itself. Fields keep their initializers, and EditState and _isInitalize keep
		/// whatever EntityBase gives them.
		/// </summary>
		public INhBalanceInfoData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own: the result is the base validation unchanged, so this override
		/// tests no field of this class, BalanceID included.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name for every instance, so logs and debugger views show the same text
		/// whatever the field values are.
		/// </summary>
		public override string ToString()
		{
			return "I_NH_BALANCE_INFO";
		}
		
		/// <summary>
		/// The fourth ColumnMap argument is false here, while every other mapped property in this
		/// class passes true in that position.
		/// </summary>
		[ColumnMap("BALANCEID", "I_NH_BALANCE_INFO", DbType.String, false, "", 0)]
		public string BalanceID
		{
			get
			{
				return this.balanceID;
			}
			set
			{
				// String != compares content ordinally. An equal string from another source is
				// ignored, while a case difference such as "a" to "A" counts as a change.
				if (this.balanceID != value)
				{
					this.balanceID = value;
					// Both tests are needed. The flag keeps loading from marking the entity, and
					// requiring UnChanged leaves any other state as it is instead of overwriting
					// it with Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						// Example: a loaded entity with the flag clear and state UnChanged.
						// Setting BalanceID from "" to "B1" stores it and marks Modified; setting
						// it back to "" stores "" but the state stays Modified.
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Starts null, unlike BalanceID, so a new entity reports null here until a value is
		/// assigned.
		/// </summary>
		[ColumnMap("INHOSID", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string InHosID
		{
			get
			{
				return this.inHosID;
			}
			set
			{
				if (this.inHosID != value)
				{
					this.inHosID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? CurrentInHosMark
		{
			get
			{
				return this.currentInHosMark;
			}
			set
			{
				// Uses lifted != on int?: null to null is no change, while null to 0 or 0 to null
				// is a change and can mark the entity Modified.
				if (this.currentInHosMark != value)
				{
					this.currentInHosMark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENTNAME", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string PatientName
		{
			get
			{
				return this.patientName;
			}
			set
			{
				// A null and an empty string differ under !=, so replacing the initial null with
				// "" counts as a change.
				if (this.patientName != value)
				{
					this.patientName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Any string is stored as given. No code list or case normalisation is applied, so "m" and
		/// "M" are different values.
		/// </summary>
		[ColumnMap("SEX", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string Sex
		{
			get
			{
				return this.sex;
			}
			set
			{
				if (this.sex != value)
				{
					this.sex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No range check is made, so a negative or very large age is stored as given.
		/// </summary>
		[ColumnMap("AGE", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? Age
		{
			get
			{
				return this.age;
			}
			set
			{
				if (this.age != value)
				{
					this.age = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LINKMODE", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string LinkMode
		{
			get
			{
				return this.linkMode;
			}
			set
			{
				if (this.linkMode != value)
				{
					this.linkMode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ADDRESS", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string Address
		{
			get
			{
				return this.address;
			}
			set
			{
				if (this.address != value)
				{
					this.address = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Mapped as DbType.DateTime. The setter stores the full value, time of day included,
		/// without truncating it to a date.
		/// </summary>
		[ColumnMap("ENTERHOSDATE", "I_NH_BALANCE_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? EnterHosDate
		{
			get
			{
				return this.enterHosDate;
			}
			set
			{
				// DateTime equality compares ticks only. A value with the same ticks but a
				// different Kind is treated as equal, and the stored Kind is kept.
				if (this.enterHosDate != value)
				{
					this.enterHosDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Nothing ties this to EnterHosDate, so a leave date earlier than the enter date, or a
		/// null one, is stored as given.
		/// </summary>
		[ColumnMap("LEAVEHOSDATE", "I_NH_BALANCE_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? LeaveHosDate
		{
			get
			{
				return this.leaveHosDate;
			}
			set
			{
				if (this.leaveHosDate != value)
				{
					this.leaveHosDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Stored independently: this class never derives it from EnterHosDate and LeaveHosDate, so
		/// keeping the three consistent is left to the caller.
		/// </summary>
		[ColumnMap("INHOSDAYS", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? InHosDays
		{
			get
			{
				return this.inHosDays;
			}
			set
			{
				if (this.inHosDays != value)
				{
					this.inHosDays = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HOUSEHOLDER", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string HouseHolder
		{
			get
			{
				return this.houseHolder;
			}
			set
			{
				if (this.houseHolder != value)
				{
					this.houseHolder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Any string is accepted. Relation, like HouseHolder, gets no length or value check before
		/// it is stored.
		/// </summary>
		[ColumnMap("RELATION", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string Relation
		{
			get
			{
				return this.relation;
			}
			set
			{
				if (this.relation != value)
				{
					this.relation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Held as a string, so leading zeros in the number are kept exactly as assigned.
		/// </summary>
		[ColumnMap("MEDICARENO", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string MedicareNo
		{
			get
			{
				return this.medicareNo;
			}
			set
			{
				if (this.medicareNo != value)
				{
					this.medicareNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CountyID is held as an opaque string, with no lookup or format check made here.
		/// </summary>
		[ColumnMap("COUNTYID", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string CountyID
		{
			get
			{
				return this.countyID;
			}
			set
			{
				if (this.countyID != value)
				{
					this.countyID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISCOUNTRATE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? DiscountRate
		{
			get
			{
				return this.discountRate;
			}
			set
			{
				// Decimal equality ignores scale. With 0.8 stored, assigning 0.80 is seen as no
				// change, so the field keeps 0.8 with its one-digit scale.
				if (this.discountRate != value)
				{
					this.discountRate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// An identifier string stored as given; nothing here checks it against any list.
		/// </summary>
		[ColumnMap("ILLNESSID", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string IllnessID
		{
			get
			{
				return this.illnessID;
			}
			set
			{
				if (this.illnessID != value)
				{
					this.illnessID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// RationStan, SubsidyStan and SelfStan are independent decimal? fields. This class
		/// computes none of them from the others or from the fees.
		/// </summary>
		[ColumnMap("RATIONSTAN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? RationStan
		{
			get
			{
				return this.rationStan;
			}
			set
			{
				if (this.rationStan != value)
				{
					this.rationStan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUBSIDYSTAN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? SubsidyStan
		{
			get
			{
				return this.subsidyStan;
			}
			set
			{
				if (this.subsidyStan != value)
				{
					this.subsidyStan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SELFSTAN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? SelfStan
		{
			get
			{
				return this.selfStan;
			}
			set
			{
				if (this.selfStan != value)
				{
					this.selfStan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CureWay and CureDegree are free strings; this class checks no list of allowed values.
		/// </summary>
		[ColumnMap("CUREWAY", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string CureWay
		{
			get
			{
				return this.cureWay;
			}
			set
			{
				if (this.cureWay != value)
				{
					this.cureWay = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUREDEGREE", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string CureDegree
		{
			get
			{
				return this.cureDegree;
			}
			set
			{
				if (this.cureDegree != value)
				{
					this.cureDegree = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// A count stored as given; nothing in this class increments it.
		/// </summary>
		[ColumnMap("YEARHOSTIMES", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? YearHosTimes
		{
			get
			{
				return this.yearHosTimes;
			}
			set
			{
				if (this.yearHosTimes != value)
				{
					this.yearHosTimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// A yearly amount stored as given, not accumulated from the fee fields of this record.
		/// </summary>
		[ColumnMap("YEARREDEEM", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? YearRedeem
		{
			get
			{
				return this.yearRedeem;
			}
			set
			{
				if (this.yearRedeem != value)
				{
					this.yearRedeem = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// SpecialChecks and SpecialChecksIn are separate int? counts. Neither is derived from the
		/// other or bounded by it.
		/// </summary>
		[ColumnMap("SPECIALCHECKS", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? SpecialChecks
		{
			get
			{
				return this.specialChecks;
			}
			set
			{
				if (this.specialChecks != value)
				{
					this.specialChecks = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPECIALCHECKSIN", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? SpecialChecksIn
		{
			get
			{
				return this.specialChecksIn;
			}
			set
			{
				if (this.specialChecksIn != value)
				{
					this.specialChecksIn = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// TotaFee, TotaFeeIn and TotaFeeOut are set separately. No sum such as TotaFeeIn plus
		/// TotaFeeOut equalling TotaFee is enforced here.
		/// </summary>
		[ColumnMap("TOTAFEE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? TotaFee
		{
			get
			{
				return this.totaFee;
			}
			set
			{
				if (this.totaFee != value)
				{
					this.totaFee = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// HosBurden and HosBalance are independent decimal? amounts. The setter accepts negatives
		/// and zero alike.
		/// </summary>
		[ColumnMap("HOSBURDEN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? HosBurden
		{
			get
			{
				return this.hosBurden;
			}
			set
			{
				if (this.hosBurden != value)
				{
					this.hosBurden = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HOSBALANCE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? HosBalance
		{
			get
			{
				return this.hosBalance;
			}
			set
			{
				if (this.hosBalance != value)
				{
					this.hosBalance = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// BloodFee and BloodSubsidy are stored separately. No rule keeps the subsidy at or below
		/// the fee.
		/// </summary>
		[ColumnMap("BLOODFEE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? BloodFee
		{
			get
			{
				return this.bloodFee;
			}
			set
			{
				if (this.bloodFee != value)
				{
					this.bloodFee = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BLOODSUBSIDY", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? BloodSubsidy
		{
			get
			{
				return this.bloodSubsidy;
			}
			set
			{
				if (this.bloodSubsidy != value)
				{
					this.bloodSubsidy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICARESUBSIDY", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? MedicareSubsidy
		{
			get
			{
				return this.medicareSubsidy;
			}
			set
			{
				if (this.medicareSubsidy != value)
				{
					this.medicareSubsidy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BOORSUBSIDY", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? BoorSubsidy
		{
			get
			{
				return this.boorSubsidy;
			}
			set
			{
				if (this.boorSubsidy != value)
				{
					this.boorSubsidy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LOWSUBSIDY", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? LowSubsidy
		{
			get
			{
				return this.lowSubsidy;
			}
			set
			{
				if (this.lowSubsidy != value)
				{
					this.lowSubsidy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The subsidy amounts, like the fees, are plain stored values. FactSubsidy is not derived
		/// from the other subsidy fields in this class.
		/// </summary>
		[ColumnMap("FACTSUBSIDY", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? FactSubsidy
		{
			get
			{
				return this.factSubsidy;
			}
			set
			{
				if (this.factSubsidy != value)
				{
					this.factSubsidy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// One of six int? flags mapped as Int32. Each is set and compared on its own, with no
		/// check that they exclude each other.
		/// </summary>
		[ColumnMap("ISMEDICAREFIVE", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareFive
		{
			get
			{
				return this.isMedicareFive;
			}
			set
			{
				if (this.isMedicareFive != value)
				{
					this.isMedicareFive = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISMEDICARELOW", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareLow
		{
			get
			{
				return this.isMedicareLow;
			}
			set
			{
				if (this.isMedicareLow != value)
				{
					this.isMedicareLow = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISMEDICAREBOOR", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareBoor
		{
			get
			{
				return this.isMedicareBoor;
			}
			set
			{
				if (this.isMedicareBoor != value)
				{
					this.isMedicareBoor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISMEDICAREILL", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareIll
		{
			get
			{
				return this.isMedicareIll;
			}
			set
			{
				if (this.isMedicareIll != value)
				{
					this.isMedicareIll = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISMEDICAREILL3", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareIll3
		{
			get
			{
				return this.isMedicareIll3;
			}
			set
			{
				if (this.isMedicareIll3 != value)
				{
					this.isMedicareIll3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISMEDICAREILL13", "I_NH_BALANCE_INFO", DbType.Int32, true, "", 0)]
		public int? IsMedicareIll13
		{
			get
			{
				return this.isMedicareIll13;
			}
			set
			{
				if (this.isMedicareIll13 != value)
				{
					this.isMedicareIll13 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DRUGFEE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? DrugFee
		{
			get
			{
				return this.drugFee;
			}
			set
			{
				if (this.drugFee != value)
				{
					this.drugFee = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// A rate held as decimal? with no bound, so both 0.35 and 35 are accepted and the caller's
		/// scale is kept.
		/// </summary>
		[ColumnMap("DRUGFEERATE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? DrugFeeRate
		{
			get
			{
				return this.drugFeeRate;
			}
			set
			{
				if (this.drugFeeRate != value)
				{
					this.drugFeeRate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SELFDRUGFEE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? SelfDrugFee
		{
			get
			{
				return this.selfDrugFee;
			}
			set
			{
				if (this.selfDrugFee != value)
				{
					this.selfDrugFee = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like DrugFeeRate, a bare decimal? rate. Neither rate is computed here from DrugFee or
		/// SelfDrugFee.
		/// </summary>
		[ColumnMap("SELFDRUGFEERATE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? SelfDrugFeeRate
		{
			get
			{
				return this.selfDrugFeeRate;
			}
			set
			{
				if (this.selfDrugFeeRate != value)
				{
					this.selfDrugFeeRate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// StuffFee and StuffFeeIn are separate amounts, each compared with decimal equality in its
		/// setter.
		/// </summary>
		[ColumnMap("STUFFFEE", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? StuffFee
		{
			get
			{
				return this.stuffFee;
			}
			set
			{
				if (this.stuffFee != value)
				{
					this.stuffFee = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUFFFEEIN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? StuffFeeIn
		{
			get
			{
				return this.stuffFeeIn;
			}
			set
			{
				if (this.stuffFeeIn != value)
				{
					this.stuffFeeIn = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TOTAFEEOUT", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? TotaFeeOut
		{
			get
			{
				return this.totaFeeOut;
			}
			set
			{
				if (this.totaFeeOut != value)
				{
					this.totaFeeOut = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TOTAFEEIN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? TotaFeeIn
		{
			get
			{
				return this.totaFeeIn;
			}
			set
			{
				if (this.totaFeeIn != value)
				{
					this.totaFeeIn = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// A decimal? with no range check. Null and 0 are different values, so switching between
		/// them marks the entity Modified when the flag is clear and the state is UnChanged.
		/// </summary>
		[ColumnMap("FLOATSTAN", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? FloatStan
		{
			get
			{
				return this.floatStan;
			}
			set
			{
				if (this.floatStan != value)
				{
					this.floatStan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MedicareIll3 and MedicareIll13 are amounts, while IsMedicareIll3 and IsMedicareIll13 are
		/// separate int? flags; setting one does not touch the other.
		/// </summary>
		[ColumnMap("MEDICAREILL3", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? MedicareIll3
		{
			get
			{
				return this.medicareIll3;
			}
			set
			{
				if (this.medicareIll3 != value)
				{
					this.medicareIll3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICAREILL13", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? MedicareIll13
		{
			get
			{
				return this.medicareIll13;
			}
			set
			{
				if (this.medicareIll13 != value)
				{
					this.medicareIll13 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Not computed from MedicareIll3 and MedicareIll13 here; it holds whatever value was last
		/// assigned.
		/// </summary>
		[ColumnMap("MEDICAREILLSUM", "I_NH_BALANCE_INFO", DbType.Decimal, true, "", 0)]
		public decimal? MedicareIllSum
		{
			get
			{
				return this.medicareIllSum;
			}
			set
			{
				if (this.medicareIllSum != value)
				{
					this.medicareIllSum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Mapped to OPERATORID. OperatorName beside it is set independently, so the two can
		/// disagree.
		/// </summary>
		[ColumnMap("OPERATORID", "I_NH_BALANCE_INFO", DbType.String, true, "", 0)]
		public string OperatorID
		{
			get
			{
				return this.operatorID;
			}
			set
			{
				if (this.operatorID != value)
				{
					this.operatorID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only property without a ColumnMap attribute, yet its setter still moves EditState to
		/// Modified exactly like the mapped ones.
		/// </summary>
		public string OperatorName
		{
			get
			{
				return this.operatorName;
			}
			set
			{
				if (this.operatorName != value)
				{
					this.operatorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Filled only by callers; this class never sets it to the current time when a field
		/// changes.
		/// </summary>
		[ColumnMap("OPERATEDATE", "I_NH_BALANCE_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? OperateDate
		{
			get
			{
				return this.operateDate;
			}
			set
			{
				// Null to a date counts as a change and null to null does not, as in every other
				// nullable setter in this class.
				if (this.operateDate != value)
				{
					this.operateDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
