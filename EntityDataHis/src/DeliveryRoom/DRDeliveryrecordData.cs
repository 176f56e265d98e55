/*
 * Holds one row of the DR_DELIVERYRECORD table, keyed by CHILDBIRTHID, as an entity object whose
 * properties each map to one column through a ColumnMap attribute giving column name, table and
 * DbType. Values are plain strings, ints and DateTimes with no parsing, range checks or
 * cross-field rules, and several time, size and weight fields are strings rather than numbers.
 * Every setter follows one pattern: skip equal values, store the new one, and move the
 * EntityBase-held EditState from UnChanged to Modified unless the base flag _isInitalize is set.
 * Assignments made while that flag is on leave the state untouched; later ones mark the object
 * Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// Row of DR_DELIVERYRECORD, keyed by CHILDBIRTHID.
    /// </summary>
    [TableMap("DR_DELIVERYRECORD", "CHILDBIRTHID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class DRDeliveryrecordData : EntityBase
	{
		/// <summary>
		/// Unset values are null for strings, 0 for ints and DateTime.MinValue for dates. Because
		/// setters skip equal values, writing these defaults back into a fresh object leaves
		/// EditState untouched, for example 0 into Placentaweight or MinValue into Producedate. An
		/// unrecorded int therefore cannot be told apart from a recorded 0.
		/// </summary>
		protected string afterlkpdiagnose1 = null;
		protected string alltime = null;
		protected string amnioticffluidproperties = null;
		protected string amnioticfluidelse = null;
		protected string amnioticfluidproperties = null;
		protected int amnioticfluidquantity = 0;
		protected string amnioticfluidtotalweight = null;
		protected string amnioticfluidturbiditylevel = null;
		protected int amnioticmembranesdefect = 0;
		protected string amnioticmembranesother = null;
		protected DateTime annaldate = DateTime.MinValue;
		protected string annalman = null;
		protected DateTime auditDate = DateTime.MinValue;
		protected string auditId = null;
		protected string auditMan = null;
		protected string auditState = null;
		protected string birthperson = null;
		protected string bloodPipe = null;
		protected string bloodPipeElse = null;
		protected DateTime caulbreakdate = DateTime.MinValue;
		protected string caulbreakmode = null;
		protected int cervicaldepth = 0;
		protected string cervicalelse = null;
		protected string cervicalpoint = null;
		protected string cervicaltraits = null;
		/// <summary>
		/// The key field alone starts as string.Empty rather than null, so a new object's
		/// Childbirthid reads as "" until assigned.
		/// </summary>
		protected string childbirthid = string.Empty;
		protected int currentinhosmark = 0;
		protected int cuttingbloodloss = 0;
		protected int deliveryorder = 0;
		protected DateTime fetalchildbirthtime = DateTime.MinValue;
		protected string fetalchildbirthway = null;
		protected string firsttime = null;
		protected string guideperson = null;
		protected string lindications = null;
		protected int longness = 0;
		protected string mothbh = null;
		protected string nurse = null;
		protected DateTime palacedate = DateTime.MinValue;
		protected string perinealelse = null;
		protected string perinealsize = null;
		protected string perinealtraits = null;
		protected string perinealtraits2 = null;
		protected DateTime placentachildbirthtime = DateTime.MinValue;
		protected string placentaespeciallycircs = null;
		protected string placentaintegrity = null;
		protected string placentasize = null;
		protected int placentathickness = 0;
		protected string placentaWay = null;
		protected int placentaweight = 0;
		protected string primaryDiagnosis = null;
		protected DateTime producedate = DateTime.MinValue;
		protected int raogengweeks = 0;
		protected int raogengweeks2 = 0;
		protected int raogengweeks3 = 0;
		protected int raogengweeks4 = 0;
		protected string reason = null;
		protected string remark = null;
		protected string secondtime = null;
		protected string signature1 = null;
		protected int sizewidth = 0;
		protected string surgeryelse = null;
		protected string surgerytype = null;
		protected int suturepinnumber = 0;
		protected string sutureSituation = null;
		protected string symptomsset = null;
		protected string symptomsSetElse = null;
		protected string thirdtime = null;
		protected string tiremembraneintegrity = null;
		protected string tireOrientation = null;
		protected string turbiditylevel = null;
		protected string umbilicalcordcircs = null;
		protected int umbilicalcordlength = 0;
		protected string umbilicalFour = null;
		protected int vaginalbloodloss = 0;
		protected string wayOfBirth = null;
		
		/// <summary>
		/// Does no work; a new object's values come only from the field initializers above.
		/// </summary>
		public DRDeliveryrecordData()
		{
			
		}
		
		/// <summary>
		/// Adds nothing to the base check, so no column here, the key and the time fields included,
		/// is validated by this class.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not the row, so logging two different records prints the same
		/// text.
		/// </summary>
		public override string ToString()
		{
			return "DR_DELIVERYRECORD";
		}
		
		/// <summary>
		/// The property name ends in 1 but the column string in the attribute has no suffix, and
		/// the column is named by the attribute. Renaming the property therefore does not change
		/// which column it maps to.
		/// </summary>
		[ColumnMap("AFTERLKPDIAGNOSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string AFTERLKPDIAGNOSE1
		{
			get
			{
				return this.afterlkpdiagnose1;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in another
				// instance is a no-op. Null and "" are different values: with the field null,
				// assigning "" counts as a change and marks the object Modified, while assigning
				// "" a second time does nothing.
				if (this.afterlkpdiagnose1 != value)
				{
					this.afterlkpdiagnose1 = value;
					// Only UnChanged moves to Modified here; any other EditState stays as it is,
					// and while _isInitalize is true the value is stored with no state change.
					// Example: after a load with the flag cleared, setting this from null to some
					// text makes the object Modified, and further edits keep it Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Alltime, Firsttime, Secondtime and Thirdtime are independent strings. Alltime is not
		/// computed from the other three, and no format is imposed on any of them.
		/// </summary>
		[ColumnMap("ALLTIME", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Alltime
		{
			get
			{
				return this.alltime;
			}
			set
			{
				if (this.alltime != value)
				{
					this.alltime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// AMNIOTICFFLUIDPROPERTIES and AMNIOTICFLUIDPROPERTIES, just below, are two separate
		/// columns with separate fields. Writing one leaves the other untouched, so callers have to
		/// pick the property whose column they mean.
		/// </summary>
		[ColumnMap("AMNIOTICFFLUIDPROPERTIES", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticffluidproperties
		{
			get
			{
				return this.amnioticffluidproperties;
			}
			set
			{
				if (this.amnioticffluidproperties != value)
				{
					this.amnioticffluidproperties = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AMNIOTICFLUIDELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticfluidelse
		{
			get
			{
				return this.amnioticfluidelse;
			}
			set
			{
				if (this.amnioticfluidelse != value)
				{
					this.amnioticfluidelse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AMNIOTICFLUIDPROPERTIES", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticfluidproperties
		{
			get
			{
				return this.amnioticfluidproperties;
			}
			set
			{
				if (this.amnioticfluidproperties != value)
				{
					this.amnioticfluidproperties = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Stored as an int with no unit or range check; negative values are kept as given.
		/// </summary>
		[ColumnMap("AMNIOTICFLUIDQUANTITY", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Amnioticfluidquantity
		{
			get
			{
				return this.amnioticfluidquantity;
			}
			set
			{
				if (this.amnioticfluidquantity != value)
				{
					this.amnioticfluidquantity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Amnioticfluidtotalweight is a string, unlike the int Placentaweight, so any numeric
		/// handling of it falls to the caller.
		/// </summary>
		[ColumnMap("AMNIOTICFLUIDTOTALWEIGHT", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticfluidtotalweight
		{
			get
			{
				return this.amnioticfluidtotalweight;
			}
			set
			{
				if (this.amnioticfluidtotalweight != value)
				{
					this.amnioticfluidtotalweight = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Amnioticfluidturbiditylevel and Turbiditylevel further down are distinct columns;
		/// setting one does not copy into the other.
		/// </summary>
		[ColumnMap("AMNIOTICFLUIDTURBIDITYLEVEL", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticfluidturbiditylevel
		{
			get
			{
				return this.amnioticfluidturbiditylevel;
			}
			set
			{
				if (this.amnioticfluidturbiditylevel != value)
				{
					this.amnioticfluidturbiditylevel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AMNIOTICMEMBRANESDEFECT", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Amnioticmembranesdefect
		{
			get
			{
				return this.amnioticmembranesdefect;
			}
			set
			{
				if (this.amnioticmembranesdefect != value)
				{
					this.amnioticmembranesdefect = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Amnioticmembranesother sits beside the int Amnioticmembranesdefect but is not tied to
		/// it; neither setter reads or clears the other.
		/// </summary>
		[ColumnMap("AMNIOTICMEMBRANESOTHER", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Amnioticmembranesother
		{
			get
			{
				return this.amnioticmembranesother;
			}
			set
			{
				if (this.amnioticmembranesother != value)
				{
					this.amnioticmembranesother = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DateTime.MinValue is the unset value. DateTime != compares ticks, so a time differing
		/// only by a millisecond still counts as a change and marks the object Modified.
		/// </summary>
		[ColumnMap("ANNALDATE", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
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
		
		/// <summary>
		/// Annalman and Annaldate are set separately; changing one does not refresh the other.
		/// </summary>
		[ColumnMap("ANNALMAN", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// AuditDate, AuditId, AuditMan and AuditState are four independent columns. Setting
		/// AuditState does not stamp AuditDate or any other audit field.
		/// </summary>
		[ColumnMap("AUDITDATE", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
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
		
		[ColumnMap("AUDITID", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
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
		/// AuditMan's attribute ends in 12 where most string columns have 0. The setter itself does
		/// not trim or check length, so a longer value is stored as given.
		/// </summary>
		[ColumnMap("AUDITMAN", "DR_DELIVERYRECORD", DbType.String, true, "", 12)]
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
		
		[ColumnMap("AUDITSTATE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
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
		/// Birthperson, Guideperson and Nurse are free strings; no lookup or format is applied to
		/// them here.
		/// </summary>
		[ColumnMap("BIRTHPERSON", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Birthperson
		{
			get
			{
				return this.birthperson;
			}
			set
			{
				if (this.birthperson != value)
				{
					this.birthperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// BloodPipe and BloodPipeElse are set separately, and changing BloodPipe does not clear
		/// BloodPipeElse. The same holds for the other Else pairs, such as Cervicaltraits with
		/// Cervicalelse and Perinealtraits with Perinealelse.
		/// </summary>
		[ColumnMap("BLOODPIPE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string BloodPipe
		{
			get
			{
				return this.bloodPipe;
			}
			set
			{
				if (this.bloodPipe != value)
				{
					this.bloodPipe = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BLOODPIPEELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string BloodPipeElse
		{
			get
			{
				return this.bloodPipeElse;
			}
			set
			{
				if (this.bloodPipeElse != value)
				{
					this.bloodPipeElse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Caulbreakdate and Caulbreakmode are unrelated in code; a mode can be set while the date
		/// is still DateTime.MinValue.
		/// </summary>
		[ColumnMap("CAULBREAKDATE", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
		public DateTime Caulbreakdate
		{
			get
			{
				return this.caulbreakdate;
			}
			set
			{
				if (this.caulbreakdate != value)
				{
					this.caulbreakdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CAULBREAKMODE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Caulbreakmode
		{
			get
			{
				return this.caulbreakmode;
			}
			set
			{
				if (this.caulbreakmode != value)
				{
					this.caulbreakmode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Cervicaldepth is an int while the neighbouring cervical fields are strings; its 0 serves
		/// as both the default and a storable value.
		/// </summary>
		[ColumnMap("CERVICALDEPTH", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Cervicaldepth
		{
			get
			{
				return this.cervicaldepth;
			}
			set
			{
				if (this.cervicaldepth != value)
				{
					this.cervicaldepth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CERVICALELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Cervicalelse
		{
			get
			{
				return this.cervicalelse;
			}
			set
			{
				if (this.cervicalelse != value)
				{
					this.cervicalelse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Cervicalpoint is text, not a number, even though Cervicaldepth above is an int.
		/// </summary>
		[ColumnMap("CERVICALPOINT", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Cervicalpoint
		{
			get
			{
				return this.cervicalpoint;
			}
			set
			{
				if (this.cervicalpoint != value)
				{
					this.cervicalpoint = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CERVICALTRAITS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Cervicaltraits
		{
			get
			{
				return this.cervicaltraits;
			}
			set
			{
				if (this.cervicaltraits != value)
				{
					this.cervicaltraits = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CHILDBIRTHID is the key in TableMap and the only string column here with false as the
		/// fourth ColumnMap argument. Its setter still treats it like any column: a new value marks
		/// the object Modified and nothing else follows. The checklist entity carries a column with
		/// the same name.
		/// </summary>
		[ColumnMap("CHILDBIRTHID", "DR_DELIVERYRECORD", DbType.String, false, "", 0)]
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
		
		/// <summary>
		/// Apart from REMARK, this is the only column whose attribute carries non-empty text in the
		/// fifth argument. The value itself is a plain int, with no allowed set enforced.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "DR_DELIVERYRECORD", DbType.Int32, false, "住院标识", 4)]
		public int Currentinhosmark
		{
			get
			{
				return this.currentinhosmark;
			}
			set
			{
				if (this.currentinhosmark != value)
				{
					this.currentinhosmark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Cuttingbloodloss is 0 until set, and writing 0 to a fresh object is skipped. A recorded
		/// loss of 0 therefore leaves the state the same as no entry.
		/// </summary>
		[ColumnMap("CUTTINGBLOODLOSS", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Cuttingbloodloss
		{
			get
			{
				return this.cuttingbloodloss;
			}
			set
			{
				if (this.cuttingbloodloss != value)
				{
					this.cuttingbloodloss = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Deliveryorder is stored as given; neither uniqueness across records nor sequence is
		/// checked.
		/// </summary>
		[ColumnMap("DELIVERYORDER", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Deliveryorder
		{
			get
			{
				return this.deliveryorder;
			}
			set
			{
				if (this.deliveryorder != value)
				{
					this.deliveryorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Fetalchildbirthtime, Placentachildbirthtime and Producedate are separate DateTimes, each
		/// MinValue until set, and no ordering among them is checked.
		/// </summary>
		[ColumnMap("FETALCHILDBIRTHTIME", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
		public DateTime Fetalchildbirthtime
		{
			get
			{
				return this.fetalchildbirthtime;
			}
			set
			{
				if (this.fetalchildbirthtime != value)
				{
					this.fetalchildbirthtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Fetalchildbirthway and WayOfBirth, near the end, are two separate string columns;
		/// neither setter updates the other.
		/// </summary>
		[ColumnMap("FETALCHILDBIRTHWAY", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Fetalchildbirthway
		{
			get
			{
				return this.fetalchildbirthway;
			}
			set
			{
				if (this.fetalchildbirthway != value)
				{
					this.fetalchildbirthway = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIRSTTIME", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Firsttime
		{
			get
			{
				return this.firsttime;
			}
			set
			{
				if (this.firsttime != value)
				{
					this.firsttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GUIDEPERSON", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Guideperson
		{
			get
			{
				return this.guideperson;
			}
			set
			{
				if (this.guideperson != value)
				{
					this.guideperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Lindications is stored exactly as given, with no length limit applied in this class.
		/// </summary>
		[ColumnMap("LINDICATIONS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Lindications
		{
			get
			{
				return this.lindications;
			}
			set
			{
				if (this.lindications != value)
				{
					this.lindications = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Example: on a fresh UnChanged object with _isInitalize false, setting Longness to 50
		/// stores 50 and marks the object Modified, while setting it to 0 does nothing.
		/// </summary>
		[ColumnMap("LONGNESS", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Longness
		{
			get
			{
				return this.longness;
			}
			set
			{
				if (this.longness != value)
				{
					this.longness = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Mothbh is a free string column with no format imposed by this class.
		/// </summary>
		[ColumnMap("MOTHBH", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Mothbh
		{
			get
			{
				return this.mothbh;
			}
			set
			{
				if (this.mothbh != value)
				{
					this.mothbh = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NURSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Nurse
		{
			get
			{
				return this.nurse;
			}
			set
			{
				if (this.nurse != value)
				{
					this.nurse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PALACEDATE", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
		public DateTime Palacedate
		{
			get
			{
				return this.palacedate;
			}
			set
			{
				if (this.palacedate != value)
				{
					this.palacedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PERINEALELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Perinealelse
		{
			get
			{
				return this.perinealelse;
			}
			set
			{
				if (this.perinealelse != value)
				{
					this.perinealelse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PERINEALSIZE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Perinealsize
		{
			get
			{
				return this.perinealsize;
			}
			set
			{
				if (this.perinealsize != value)
				{
					this.perinealsize = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Perinealtraits and Perinealtraits2 are two columns with separate fields; this class does
		/// not keep them in step.
		/// </summary>
		[ColumnMap("PERINEALTRAITS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Perinealtraits
		{
			get
			{
				return this.perinealtraits;
			}
			set
			{
				if (this.perinealtraits != value)
				{
					this.perinealtraits = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PERINEALTRAITS2", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Perinealtraits2
		{
			get
			{
				return this.perinealtraits2;
			}
			set
			{
				if (this.perinealtraits2 != value)
				{
					this.perinealtraits2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PLACENTACHILDBIRTHTIME", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
		public DateTime Placentachildbirthtime
		{
			get
			{
				return this.placentachildbirthtime;
			}
			set
			{
				if (this.placentachildbirthtime != value)
				{
					this.placentachildbirthtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Placentaespeciallycircs is a free string column, not linked to Placentaintegrity.
		/// </summary>
		[ColumnMap("PLACENTAESPECIALLYCIRCS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Placentaespeciallycircs
		{
			get
			{
				return this.placentaespeciallycircs;
			}
			set
			{
				if (this.placentaespeciallycircs != value)
				{
					this.placentaespeciallycircs = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PLACENTAINTEGRITY", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Placentaintegrity
		{
			get
			{
				return this.placentaintegrity;
			}
			set
			{
				if (this.placentaintegrity != value)
				{
					this.placentaintegrity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Placentasize is a string, while the placenta thickness and weight beside it are ints, so
		/// the size text is not parsed or compared with them.
		/// </summary>
		[ColumnMap("PLACENTASIZE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Placentasize
		{
			get
			{
				return this.placentasize;
			}
			set
			{
				if (this.placentasize != value)
				{
					this.placentasize = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PLACENTATHICKNESS", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Placentathickness
		{
			get
			{
				return this.placentathickness;
			}
			set
			{
				if (this.placentathickness != value)
				{
					this.placentathickness = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PlacentaWay is a string distinct from the date Placentachildbirthtime; either can be set
		/// without the other.
		/// </summary>
		[ColumnMap("PLACENTAWAY", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string PlacentaWay
		{
			get
			{
				return this.placentaWay;
			}
			set
			{
				if (this.placentaWay != value)
				{
					this.placentaWay = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Placentaweight is an int, so a fractional weight has to be rounded by the caller before
		/// it can be stored.
		/// </summary>
		[ColumnMap("PLACENTAWEIGHT", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Placentaweight
		{
			get
			{
				return this.placentaweight;
			}
			set
			{
				if (this.placentaweight != value)
				{
					this.placentaweight = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PrimaryDiagnosis and AFTERLKPDIAGNOSE1 are separate columns; neither is filled from the
		/// other.
		/// </summary>
		[ColumnMap("PRIMARYDIAGNOSIS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string PrimaryDiagnosis
		{
			get
			{
				return this.primaryDiagnosis;
			}
			set
			{
				if (this.primaryDiagnosis != value)
				{
					this.primaryDiagnosis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRODUCEDATE", "DR_DELIVERYRECORD", DbType.DateTime, false, "", 10)]
		public DateTime Producedate
		{
			get
			{
				return this.producedate;
			}
			set
			{
				if (this.producedate != value)
				{
					this.producedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Raogengweeks, Raogengweeks2, Raogengweeks3 and Raogengweeks4 are four independent int
		/// columns, each 0 until set; nothing relates or orders them.
		/// </summary>
		[ColumnMap("RAOGENGWEEKS", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Raogengweeks
		{
			get
			{
				return this.raogengweeks;
			}
			set
			{
				if (this.raogengweeks != value)
				{
					this.raogengweeks = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RAOGENGWEEKS2", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Raogengweeks2
		{
			get
			{
				return this.raogengweeks2;
			}
			set
			{
				if (this.raogengweeks2 != value)
				{
					this.raogengweeks2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RAOGENGWEEKS3", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Raogengweeks3
		{
			get
			{
				return this.raogengweeks3;
			}
			set
			{
				if (this.raogengweeks3 != value)
				{
					this.raogengweeks3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RAOGENGWEEKS4", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Raogengweeks4
		{
			get
			{
				return this.raogengweeks4;
			}
			set
			{
				if (this.raogengweeks4 != value)
				{
					this.raogengweeks4 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Reason's attribute ends in 50 where most string columns have 0, yet the setter stores a
		/// value of any length as given.
		/// </summary>
		[ColumnMap("REASON", "DR_DELIVERYRECORD", DbType.String, true, "", 50)]
		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				if (this.reason != value)
				{
					this.reason = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Besides CURRENTINHOSMARK, this is the other column whose attribute carries non-empty
		/// text; the setter treats it like any other string.
		/// </summary>
		[ColumnMap("REMARK", "DR_DELIVERYRECORD", DbType.String, true, "备注", 50)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				if (this.remark != value)
				{
					this.remark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SECONDTIME", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Secondtime
		{
			get
			{
				return this.secondtime;
			}
			set
			{
				if (this.secondtime != value)
				{
					this.secondtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SIGNATURE1", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// Sizewidth is an int column kept apart from the strings Perinealsize and Placentasize; no
		/// field here is derived from it.
		/// </summary>
		[ColumnMap("SIZEWIDTH", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Sizewidth
		{
			get
			{
				return this.sizewidth;
			}
			set
			{
				if (this.sizewidth != value)
				{
					this.sizewidth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Surgerytype and Surgeryelse are independent strings; the Else value is kept even if
		/// Surgerytype is cleared.
		/// </summary>
		[ColumnMap("SURGERYELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Surgeryelse
		{
			get
			{
				return this.surgeryelse;
			}
			set
			{
				if (this.surgeryelse != value)
				{
					this.surgeryelse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SURGERYTYPE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Surgerytype
		{
			get
			{
				return this.surgerytype;
			}
			set
			{
				if (this.surgerytype != value)
				{
					this.surgerytype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Suturepinnumber is an int stored as given, and SutureSituation is set on its own.
		/// </summary>
		[ColumnMap("SUTUREPINNUMBER", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Suturepinnumber
		{
			get
			{
				return this.suturepinnumber;
			}
			set
			{
				if (this.suturepinnumber != value)
				{
					this.suturepinnumber = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUTURESITUATION", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string SutureSituation
		{
			get
			{
				return this.sutureSituation;
			}
			set
			{
				if (this.sutureSituation != value)
				{
					this.sutureSituation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Symptomsset and SymptomsSetElse are set independently; filling SymptomsSetElse neither
		/// requires nor changes Symptomsset.
		/// </summary>
		[ColumnMap("SYMPTOMSSET", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Symptomsset
		{
			get
			{
				return this.symptomsset;
			}
			set
			{
				if (this.symptomsset != value)
				{
					this.symptomsset = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SYMPTOMSSETELSE", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string SymptomsSetElse
		{
			get
			{
				return this.symptomsSetElse;
			}
			set
			{
				if (this.symptomsSetElse != value)
				{
					this.symptomsSetElse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("THIRDTIME", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Thirdtime
		{
			get
			{
				return this.thirdtime;
			}
			set
			{
				if (this.thirdtime != value)
				{
					this.thirdtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Tiremembraneintegrity and Placentaintegrity are distinct string columns with no shared
		/// logic.
		/// </summary>
		[ColumnMap("TIREMEMBRANEINTEGRITY", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Tiremembraneintegrity
		{
			get
			{
				return this.tiremembraneintegrity;
			}
			set
			{
				if (this.tiremembraneintegrity != value)
				{
					this.tiremembraneintegrity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// TireOrientation is text; no allowed set of values is enforced.
		/// </summary>
		[ColumnMap("TIREORIENTATION", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string TireOrientation
		{
			get
			{
				return this.tireOrientation;
			}
			set
			{
				if (this.tireOrientation != value)
				{
					this.tireOrientation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TURBIDITYLEVEL", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Turbiditylevel
		{
			get
			{
				return this.turbiditylevel;
			}
			set
			{
				if (this.turbiditylevel != value)
				{
					this.turbiditylevel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UMBILICALCORDCIRCS", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string Umbilicalcordcircs
		{
			get
			{
				return this.umbilicalcordcircs;
			}
			set
			{
				if (this.umbilicalcordcircs != value)
				{
					this.umbilicalcordcircs = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Umbilicalcordlength is an int while Umbilicalcordcircs and UmbilicalFour are strings;
		/// none is derived from another.
		/// </summary>
		[ColumnMap("UMBILICALCORDLENGTH", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Umbilicalcordlength
		{
			get
			{
				return this.umbilicalcordlength;
			}
			set
			{
				if (this.umbilicalcordlength != value)
				{
					this.umbilicalcordlength = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// UmbilicalFour is a string column with no link to the other umbilical fields.
		/// </summary>
		[ColumnMap("UMBILICALFOUR", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string UmbilicalFour
		{
			get
			{
				return this.umbilicalFour;
			}
			set
			{
				if (this.umbilicalFour != value)
				{
					this.umbilicalFour = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Vaginalbloodloss and Cuttingbloodloss are separate ints; no total blood loss is computed
		/// or stored by this class.
		/// </summary>
		[ColumnMap("VAGINALBLOODLOSS", "DR_DELIVERYRECORD", DbType.Int32, false, "", 4)]
		public int Vaginalbloodloss
		{
			get
			{
				return this.vaginalbloodloss;
			}
			set
			{
				if (this.vaginalbloodloss != value)
				{
					this.vaginalbloodloss = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Last mapped column. A new column needs a field, a property with a ColumnMap naming
		/// DR_DELIVERYRECORD, and a setter with the same compare-then-mark steps, or edits to it
		/// will not mark the object Modified.
		/// </summary>
		[ColumnMap("WAYOFBIRTH", "DR_DELIVERYRECORD", DbType.String, true, "", 0)]
		public string WayOfBirth
		{
			get
			{
				return this.wayOfBirth;
			}
			set
			{
				if (this.wayOfBirth != value)
				{
					this.wayOfBirth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
