/*
 * Holds one row of the DR_BABYINFO table as a change-tracked entity. Each column has a protected
 * backing field and a public property whose ColumnMap attribute gives the column name and DbType,
 * while TableMap names the table and its BABYID key. Every setter follows one pattern: it does
 * nothing when the new value equals the stored one; otherwise it stores the value and, unless
 * _isInitalize is set, moves EditState from UnChanged to Modified. If properties are filled while
 * EditState is UnChanged and _isInitalize is false, the entity ends up reported as Modified.
 * Validate and ToString add no logic beyond calling the base check and returning the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// Row of DR_BABYINFO, keyed by BABYID.
    /// </summary>
    [TableMap("DR_BABYINFO", "BABYID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class DRBabyinfoData : EntityBase
	{
		/// <summary>
		/// String backing fields start as null, and babyid is the only string field with a
		/// different initializer. A fresh instance therefore reads null from every other string
		/// property until something assigns it.
		/// </summary>
		protected string abdomen = null;
		/// <summary>
		/// DateTime backing fields start at DateTime.MinValue rather than using a nullable type, so
		/// MinValue is the only in-memory sign that a date was never set. Assigning MinValue to a
		/// fresh instance matches the stored value and leaves EditState alone.
		/// </summary>
		protected DateTime annaldate = DateTime.MinValue;
		protected string annalman = null;
		protected string anus = null;
		/// <summary>
		/// Int backing fields start at 0. Assigning 0 to a fresh instance matches the stored value
		/// and changes nothing, so a zero in the field cannot be told apart from a value that was
		/// never assigned.
		/// </summary>
		protected int asphyxiaminute = 0;
		protected DateTime auditDate = DateTime.MinValue;
		protected string auditId = null;
		protected string auditMan = null;
		protected string auditState = null;
		protected DateTime babybirth = DateTime.MinValue;
		protected string babyHealth = null;
		/// <summary>
		/// The key field is the one string that starts as string.Empty rather than null. On a fresh
		/// instance, assigning null counts as a change because null != string.Empty, while
		/// assigning string.Empty does not.
		/// </summary>
		protected string babyid = string.Empty;
		protected string babyRecovery = null;
		protected string birthasphyxia = null;
		protected string birthbreath = null;
		protected string birthmode = null;
		protected string birthtype = null;
		protected string birthtype2 = null;
		protected string birthweek = null;
		protected int birthweight = 0;
		protected int birthwere = 0;
		protected string catfacekind = null;
		protected string childbirthid = null;
		protected string commonlycircs = null;
		protected string complications = null;
		protected string deathcause = null;
		protected DateTime deathdate = DateTime.MinValue;
		protected string deformity = null;
		protected string ear = null;
		protected string effect = null;
		protected string elsebirthmode = null;
		protected string elsecheck = null;
		protected string especiallyannal = null;
		protected string eye = null;
		protected string fetalMembraneBreakTime = null;
		protected string genitalia = null;
		protected string headdegree = null;
		protected string headsize = null;
		protected string heart = null;
		protected string hematoma = null;
		protected string hematomaposition = null;
		protected int hematomasize = 0;
		protected string hilum = null;
		protected string isinoculation = null;
		protected string isoilbath = null;
		protected string isSuck = null;
		protected string iswarm = null;
		protected string limb = null;
		protected string liver = null;
		protected string lung = null;
		protected string mouth = null;
		protected string nose = null;
		protected string outhospitalcheck = null;
		protected DateTime outhospitaldate = DateTime.MinValue;
		protected int outweight = 0;
		protected int pregnancies = 0;
		protected string pregnancyComplications = null;
		protected string pregnancyCompsOtherReson = null;
		protected string serumreaction = null;
		protected string sex = null;
		protected string signature0 = null;
		protected string signature1 = null;
		protected string signature2 = null;
		protected string signature3 = null;
		protected string skin = null;
		protected string specialcircumstances = null;
		protected string spleen = null;
		protected string suggest = null;
		protected string thefinaldiagnosis = null;
		protected DateTime turnhospitaldate = DateTime.MinValue;
		protected string turnwhere = null;
		protected string umbilicalcordstate = null;
		protected int umbilicalcordweight = 0;
		
		/// <summary>
		/// Does no work of its own: the fields take the initializers above, and EditState and
		/// _isInitalize keep whatever the base class gives them.
		/// </summary>
		public DRBabyinfoData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks of its own. The result is exactly what the base Validate returns, so
			// this override tests no property here, the BABYID key included.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the same table name passed first to TableMap instead of any column values,
			// so two different rows produce identical text.
			return "DR_BABYINFO";
		}
		
		[ColumnMap("ABDOMEN", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Abdomen
		{
			// Returns the field exactly as stored, with no default substituted, so a caller can
			// get null until the property has been assigned.
			get
			{
				return this.abdomen;
			}
			set
			{
				// String != compares by value, ordinally and case-sensitively. A change from "a"
				// to "A" counts, and so does a change between null and "". Only an identical value
				// skips the whole block.
				if (this.abdomen != value)
				{
					// The value is stored before the state check, so it is kept even in the cases
					// where EditState is left untouched.
					this.abdomen = value;
					// This only moves UnChanged to Modified. An entity that is already Modified,
					// or in any other EditState, keeps that state, and while _isInitalize is true
					// no state change happens at all. Example: an UnChanged entity with
					// _isInitalize false gets Abdomen changed from null to "x"; the field becomes
					// "x" and EditState becomes Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DateTime != compares ticks only and ignores Kind. Replacing a Local value with a Utc
		/// value of the same ticks is treated as no change, so neither the field nor EditState
		/// moves.
		/// </summary>
		[ColumnMap("ANNALDATE", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime Annaldate
		{
			get
			{
				return this.annaldate;
			}
			set
			{
				if (this.annaldate != value)
				{
					this.annaldate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ANNALMAN", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Annalman
		{
			get
			{
				return this.annalman;
			}
			set
			{
				if (this.annalman != value)
				{
					this.annalman = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ANUS", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Anus
		{
			get
			{
				return this.anus;
			}
			set
			{
				if (this.anus != value)
				{
					this.anus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The int is stored as given: negative numbers or any other Int32 value pass through,
		/// because the setter's only test is equality with the current value.
		/// </summary>
		[ColumnMap("ASPHYXIAMINUTE", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Asphyxiaminute
		{
			get
			{
				return this.asphyxiaminute;
			}
			set
			{
				// Int comparison is plain numeric equality. A write of the current number is a
				// no-op, which keeps repeated assignments of the same value from marking the
				// entity Modified.
				if (this.asphyxiaminute != value)
				{
					this.asphyxiaminute = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The Modified mark has no way back. If AuditDate goes from MinValue to some date,
		/// EditState becomes Modified. Setting it back to MinValue stores MinValue, but EditState
		/// stays Modified, because no setter here ever returns an entity to UnChanged.
		/// </summary>
		[ColumnMap("AUDITDATE", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime AuditDate
		{
			get
			{
				return this.auditDate;
			}
			set
			{
				if (this.auditDate != value)
				{
					this.auditDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AUDITID", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string AuditId
		{
			get
			{
				return this.auditId;
			}
			set
			{
				if (this.auditId != value)
				{
					this.auditId = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// AuditMan carries 12 as its last ColumnMap argument, while most string columns here carry
		/// 0. The setter enforces no length, so any string, however long, is stored unchanged.
		/// </summary>
		[ColumnMap("AUDITMAN", "DR_BABYINFO", DbType.String, true, "", 12)]
		public string AuditMan
		{
			get
			{
				return this.auditMan;
			}
			set
			{
				if (this.auditMan != value)
				{
					this.auditMan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AUDITSTATE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string AuditState
		{
			get
			{
				return this.auditState;
			}
			set
			{
				if (this.auditState != value)
				{
					this.auditState = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Because setters ignore differences in Kind alone, the Kind read back here is the one
		/// from the last assignment that actually changed the ticks, not necessarily from the most
		/// recent assignment.
		/// </summary>
		[ColumnMap("BABYBIRTH", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime Babybirth
		{
			get
			{
				return this.babybirth;
			}
			set
			{
				if (this.babybirth != value)
				{
					this.babybirth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BABYHEALTH", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string BabyHealth
		{
			get
			{
				return this.babyHealth;
			}
			set
			{
				if (this.babyHealth != value)
				{
					this.babyHealth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the key column named in TableMap, and it is the only string column here whose
		/// fourth ColumnMap argument is false. Changing it uses the same setter path, so a key edit
		/// on an UnChanged entity just marks it Modified, like an edit to any other column.
		/// </summary>
		[ColumnMap("BABYID", "DR_BABYINFO", DbType.String, false, "", 0)]
		public string Babyid
		{
			get
			{
				return this.babyid;
			}
			set
			{
				// The comparison runs against string.Empty on a fresh instance. Assigning null
				// from there stores null and can mark the entity Modified, even though neither
				// value holds a key.
				if (this.babyid != value)
				{
					this.babyid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BABYRECOVERY", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string BabyRecovery
		{
			get
			{
				return this.babyRecovery;
			}
			set
			{
				if (this.babyRecovery != value)
				{
					this.babyRecovery = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHASPHYXIA", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthasphyxia
		{
			get
			{
				return this.birthasphyxia;
			}
			set
			{
				if (this.birthasphyxia != value)
				{
					this.birthasphyxia = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHBREATH", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthbreath
		{
			get
			{
				return this.birthbreath;
			}
			set
			{
				if (this.birthbreath != value)
				{
					this.birthbreath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHMODE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthmode
		{
			get
			{
				return this.birthmode;
			}
			set
			{
				if (this.birthmode != value)
				{
					this.birthmode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHTYPE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthtype
		{
			get
			{
				return this.birthtype;
			}
			set
			{
				if (this.birthtype != value)
				{
					this.birthtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Birthtype2 has its own field, separate from Birthtype. Each setter touches only its own
		/// field, so setting one never changes or clears the other.
		/// </summary>
		[ColumnMap("BIRTHTYPE2", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthtype2
		{
			get
			{
				return this.birthtype2;
			}
			set
			{
				if (this.birthtype2 != value)
				{
					this.birthtype2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHWEEK", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Birthweek
		{
			get
			{
				return this.birthweek;
			}
			set
			{
				if (this.birthweek != value)
				{
					this.birthweek = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Example: an UnChanged entity with _isInitalize false has Birthweight 0. Setting it to
		/// 3200 stores 3200 and sets Modified. Setting 3200 again skips the block. Setting 0 stores
		/// 0, but EditState stays Modified.
		/// </summary>
		[ColumnMap("BIRTHWEIGHT", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Birthweight
		{
			get
			{
				return this.birthweight;
			}
			set
			{
				if (this.birthweight != value)
				{
					this.birthweight = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIRTHWERE", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Birthwere
		{
			get
			{
				return this.birthwere;
			}
			set
			{
				if (this.birthwere != value)
				{
					this.birthwere = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CATFACEKIND", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Catfacekind
		{
			get
			{
				return this.catfacekind;
			}
			set
			{
				if (this.catfacekind != value)
				{
					this.catfacekind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The value is kept as a plain string. This class does no lookup or check on it against
		/// any other record.
		/// </summary>
		[ColumnMap("CHILDBIRTHID", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Childbirthid
		{
			get
			{
				return this.childbirthid;
			}
			set
			{
				if (this.childbirthid != value)
				{
					this.childbirthid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMMONLYCIRCS", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Commonlycircs
		{
			get
			{
				return this.commonlycircs;
			}
			set
			{
				if (this.commonlycircs != value)
				{
					this.commonlycircs = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPLICATIONS", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Complications
		{
			get
			{
				return this.complications;
			}
			set
			{
				if (this.complications != value)
				{
					this.complications = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DEATHCAUSE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Deathcause
		{
			get
			{
				return this.deathcause;
			}
			set
			{
				if (this.deathcause != value)
				{
					this.deathcause = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Deathdate and Deathcause are independent setters. Nothing here requires one to be set
		/// when the other is, and an unset Deathdate simply stays at MinValue.
		/// </summary>
		[ColumnMap("DEATHDATE", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime Deathdate
		{
			get
			{
				return this.deathdate;
			}
			set
			{
				if (this.deathdate != value)
				{
					this.deathdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DEFORMITY", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Deformity
		{
			get
			{
				return this.deformity;
			}
			set
			{
				if (this.deformity != value)
				{
					this.deformity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EAR", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Ear
		{
			get
			{
				return this.ear;
			}
			set
			{
				if (this.ear != value)
				{
					this.ear = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EFFECT", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Effect
		{
			get
			{
				return this.effect;
			}
			set
			{
				if (this.effect != value)
				{
					this.effect = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ELSEBIRTHMODE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Elsebirthmode
		{
			get
			{
				return this.elsebirthmode;
			}
			set
			{
				if (this.elsebirthmode != value)
				{
					this.elsebirthmode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ELSECHECK", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Elsecheck
		{
			get
			{
				return this.elsecheck;
			}
			set
			{
				if (this.elsecheck != value)
				{
					this.elsecheck = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ESPECIALLYANNAL", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Especiallyannal
		{
			get
			{
				return this.especiallyannal;
			}
			set
			{
				if (this.especiallyannal != value)
				{
					this.especiallyannal = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EYE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Eye
		{
			get
			{
				return this.eye;
			}
			set
			{
				if (this.eye != value)
				{
					this.eye = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Although the name speaks of a time, this column is mapped as DbType.String and held as a
		/// string. No date parsing or DateTime comparison happens, so "08:00" and "8:00" count as
		/// different values and the second assignment marks a change.
		/// </summary>
		[ColumnMap("FETALMEMBRANEBREAKTIME", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string FetalMembraneBreakTime
		{
			get
			{
				return this.fetalMembraneBreakTime;
			}
			set
			{
				if (this.fetalMembraneBreakTime != value)
				{
					this.fetalMembraneBreakTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GENITALIA", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Genitalia
		{
			get
			{
				return this.genitalia;
			}
			set
			{
				if (this.genitalia != value)
				{
					this.genitalia = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEADDEGREE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Headdegree
		{
			get
			{
				return this.headdegree;
			}
			set
			{
				if (this.headdegree != value)
				{
					this.headdegree = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The head measurements are mapped as strings, so no numeric range or format is checked.
		/// "32" and "32.0" are different values to the setter.
		/// </summary>
		[ColumnMap("HEADSIZE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Headsize
		{
			get
			{
				return this.headsize;
			}
			set
			{
				if (this.headsize != value)
				{
					this.headsize = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEART", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Heart
		{
			get
			{
				return this.heart;
			}
			set
			{
				if (this.heart != value)
				{
					this.heart = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEMATOMA", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Hematoma
		{
			get
			{
				return this.hematoma;
			}
			set
			{
				if (this.hematoma != value)
				{
					this.hematoma = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEMATOMAPOSITION", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Hematomaposition
		{
			get
			{
				return this.hematomaposition;
			}
			set
			{
				if (this.hematomaposition != value)
				{
					this.hematomaposition = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Hematomasize is the one Int32 among the hematoma columns. Hematoma, Hematomaposition and
		/// Hematomasize are set independently, so a size can be stored with no position, or the
		/// reverse.
		/// </summary>
		[ColumnMap("HEMATOMASIZE", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Hematomasize
		{
			get
			{
				return this.hematomasize;
			}
			set
			{
				if (this.hematomasize != value)
				{
					this.hematomasize = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HILUM", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Hilum
		{
			get
			{
				return this.hilum;
			}
			set
			{
				if (this.hilum != value)
				{
					this.hilum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isinoculation, ISOILBATH, IsSuck and ISWARM are all string columns, not bool. Any text
		/// is accepted, and values are compared case-sensitively, so "Y" and "y" are distinct.
		/// </summary>
		[ColumnMap("ISINOCULATION", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Isinoculation
		{
			get
			{
				return this.isinoculation;
			}
			set
			{
				if (this.isinoculation != value)
				{
					this.isinoculation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike most properties here, this name is all upper case, but its field and setter
		/// follow the same pattern as the rest. Callers must use this exact spelling, including in
		/// any reflection by name.
		/// </summary>
		[ColumnMap("ISOILBATH", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string ISOILBATH
		{
			get
			{
				return this.isoilbath;
			}
			set
			{
				if (this.isoilbath != value)
				{
					this.isoilbath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISSUCK", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string IsSuck
		{
			get
			{
				return this.isSuck;
			}
			set
			{
				if (this.isSuck != value)
				{
					this.isSuck = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like ISOILBATH, this property keeps its upper-case name while its backing field iswarm
		/// is lower case.
		/// </summary>
		[ColumnMap("ISWARM", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string ISWARM
		{
			get
			{
				return this.iswarm;
			}
			set
			{
				if (this.iswarm != value)
				{
					this.iswarm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Limb carries 18 as its last ColumnMap argument, one of only three string columns with a
		/// nonzero value there, alongside AuditMan and Sex. As elsewhere, the setter does not trim
		/// or cut the string.
		/// </summary>
		[ColumnMap("LIMB", "DR_BABYINFO", DbType.String, true, "", 18)]
		public string Limb
		{
			get
			{
				return this.limb;
			}
			set
			{
				if (this.limb != value)
				{
					this.limb = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LIVER", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Liver
		{
			get
			{
				return this.liver;
			}
			set
			{
				if (this.liver != value)
				{
					this.liver = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LUNG", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Lung
		{
			get
			{
				return this.lung;
			}
			set
			{
				if (this.lung != value)
				{
					this.lung = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MOUTH", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Mouth
		{
			get
			{
				return this.mouth;
			}
			set
			{
				if (this.mouth != value)
				{
					this.mouth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOSE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Nose
		{
			get
			{
				return this.nose;
			}
			set
			{
				if (this.nose != value)
				{
					this.nose = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTHOSPITALCHECK", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Outhospitalcheck
		{
			get
			{
				return this.outhospitalcheck;
			}
			set
			{
				if (this.outhospitalcheck != value)
				{
					this.outhospitalcheck = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Outhospitaldate is not compared with Babybirth or Turnhospitaldate anywhere in this
		/// class, so an out-of-hospital date earlier than the birth date is stored without
		/// complaint.
		/// </summary>
		[ColumnMap("OUTHOSPITALDATE", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime Outhospitaldate
		{
			get
			{
				return this.outhospitaldate;
			}
			set
			{
				if (this.outhospitaldate != value)
				{
					this.outhospitaldate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Outweight and Birthweight are stored separately as Int32. No difference between them is
		/// computed, and neither is checked against the other.
		/// </summary>
		[ColumnMap("OUTWEIGHT", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Outweight
		{
			get
			{
				return this.outweight;
			}
			set
			{
				if (this.outweight != value)
				{
					this.outweight = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The count is an Int32 with no lower bound in the setter, so 0 (the default) and negative
		/// numbers are both stored as given.
		/// </summary>
		[ColumnMap("PREGNANCIES", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Pregnancies
		{
			get
			{
				return this.pregnancies;
			}
			set
			{
				if (this.pregnancies != value)
				{
					this.pregnancies = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PREGNANCYCOMPLICATIONS", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string PregnancyComplications
		{
			get
			{
				return this.pregnancyComplications;
			}
			set
			{
				if (this.pregnancyComplications != value)
				{
					this.pregnancyComplications = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This holds free text alongside PregnancyComplications. Setting one does not require,
		/// clear or check the other.
		/// </summary>
		[ColumnMap("PREGNANCYCOMPSOTHERRESON", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string PregnancyCompsOtherReson
		{
			get
			{
				return this.pregnancyCompsOtherReson;
			}
			set
			{
				if (this.pregnancyCompsOtherReson != value)
				{
					this.pregnancyCompsOtherReson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SERUMREACTION", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Serumreaction
		{
			get
			{
				return this.serumreaction;
			}
			set
			{
				if (this.serumreaction != value)
				{
					this.serumreaction = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Sex carries 6 as its last ColumnMap argument. The setter accepts any string, including
		/// null and "", and treats those two as different values.
		/// </summary>
		[ColumnMap("SEX", "DR_BABYINFO", DbType.String, true, "", 6)]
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
		/// Signature0 through Signature3 are four separate string columns. Each setter sees only
		/// its own field, so filling one does not affect the others.
		/// </summary>
		[ColumnMap("SIGNATURE0", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Signature0
		{
			get
			{
				return this.signature0;
			}
			set
			{
				if (this.signature0 != value)
				{
					this.signature0 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SIGNATURE1", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Signature1
		{
			get
			{
				return this.signature1;
			}
			set
			{
				if (this.signature1 != value)
				{
					this.signature1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SIGNATURE2", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Signature2
		{
			get
			{
				return this.signature2;
			}
			set
			{
				if (this.signature2 != value)
				{
					this.signature2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SIGNATURE3", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Signature3
		{
			get
			{
				return this.signature3;
			}
			set
			{
				if (this.signature3 != value)
				{
					this.signature3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SKIN", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Skin
		{
			get
			{
				return this.skin;
			}
			set
			{
				if (this.skin != value)
				{
					this.skin = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPECIALCIRCUMSTANCES", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Specialcircumstances
		{
			get
			{
				return this.specialcircumstances;
			}
			set
			{
				if (this.specialcircumstances != value)
				{
					this.specialcircumstances = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPLEEN", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Spleen
		{
			get
			{
				return this.spleen;
			}
			set
			{
				if (this.spleen != value)
				{
					this.spleen = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUGGEST", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Suggest
		{
			get
			{
				return this.suggest;
			}
			set
			{
				if (this.suggest != value)
				{
					this.suggest = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like the other free-text columns, this is stored verbatim. A value differing only in
		/// trailing spaces still counts as a change, because the comparison is exact.
		/// </summary>
		[ColumnMap("THEFINALDIAGNOSIS", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Thefinaldiagnosis
		{
			get
			{
				return this.thefinaldiagnosis;
			}
			set
			{
				if (this.thefinaldiagnosis != value)
				{
					this.thefinaldiagnosis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Turnhospitaldate and Turnwhere are set independently. A transfer date can be stored
		/// without a destination, and an unset date reads back as DateTime.MinValue.
		/// </summary>
		[ColumnMap("TURNHOSPITALDATE", "DR_BABYINFO", DbType.DateTime, false, "", 10)]
		public DateTime Turnhospitaldate
		{
			get
			{
				return this.turnhospitaldate;
			}
			set
			{
				if (this.turnhospitaldate != value)
				{
					this.turnhospitaldate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TURNWHERE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Turnwhere
		{
			get
			{
				return this.turnwhere;
			}
			set
			{
				if (this.turnwhere != value)
				{
					this.turnwhere = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UMBILICALCORDSTATE", "DR_BABYINFO", DbType.String, true, "", 0)]
		public string Umbilicalcordstate
		{
			get
			{
				return this.umbilicalcordstate;
			}
			set
			{
				if (this.umbilicalcordstate != value)
				{
					this.umbilicalcordstate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the last of the Int32 columns, with default 0 and no unit conversion or range
		/// check. It follows the same UnChanged-to-Modified rule as every other setter in the
		/// class.
		/// </summary>
		[ColumnMap("UMBILICALCORDWEIGHT", "DR_BABYINFO", DbType.Int32, false, "", 4)]
		public int Umbilicalcordweight
		{
			get
			{
				return this.umbilicalcordweight;
			}
			set
			{
				if (this.umbilicalcordweight != value)
				{
					this.umbilicalcordweight = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
