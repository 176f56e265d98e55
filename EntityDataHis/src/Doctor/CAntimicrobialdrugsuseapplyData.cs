/*
 * Maps one row of C_ANTIMICROBIALDRUGSUSEAPPLY, keyed by INHOSID, CURRENTINHOSMARK, PARENTNO and
 * CHILDNO, onto an EntityBase entity with one protected field and one ColumnMap-tagged property
 * per column. Values come in through the setters, which write the field only on a real change. The
 * setter then flags the entity Modified if it was UnChanged and _isInitalize is off, so values
 * assigned while that flag is set do not count as edits. Getters return the field as stored. Apart
 * from the four key columns and the two dates, every column is a string whose ColumnMap fourth
 * argument is true and whose length argument is 0.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Doctor
{
    /// <summary>
    /// Row of C_ANTIMICROBIALDRUGSUSEAPPLY, keyed by INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO.
    /// </summary>
    [TableMap("C_ANTIMICROBIALDRUGSUSEAPPLY", "INHOSID", "CURRENTINHOSMARK", "PARENTNO", "CHILDNO")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CAntimicrobialdrugsuseapplyData : EntityBase
	{
		/// <summary>
		/// APPLYDATE and OPERATEDATE both start at DateTime.MinValue. They are the only non-key
		/// columns whose ColumnMap fourth argument is false.
		/// </summary>
		protected DateTime applydate = DateTime.MinValue;
		protected string bodytemprature = null;
		protected string catheteruseofmorethan24 = null;
		/// <summary>
		/// The three Int32 key fields start at 0 and INHOSID at string.Empty, so a new entity
		/// carries the key ("", 0, 0, 0) until it is set.
		/// </summary>
		protected int childno = 0;
		/// <summary>
		/// Every non-key string field starts as null, so an unassigned column reads back as null
		/// rather than as an empty string.
		/// </summary>
		protected string chills = null;
		protected string consultationresults = null;
		protected int currentinhosmark = 0;
		protected string daysusedantimicrobialdrugs90 = null;
		protected string hospitalacquiredpneumonia = null;
		protected string infecteddoctoropiion = null;
		protected string infectedoctor = null;
		protected string inhosid = string.Empty;
		protected string leukocyte = null;
		protected string longortemp = null;
		protected string microorganismdoctor = null;
		protected string microorganismdoctoropinion = null;
		protected string neutrophil = null;
		protected DateTime operatedate = DateTime.MinValue;
		protected string operatorid = null;
		protected string otherspecified = null;
		protected int parentno = 0;
		protected string pathogendetection = null;
		protected string pathogendetectionresults = null;
		protected string pharmacist = null;
		protected string pharmacistopinion = null;
		protected string prophysicians1 = null;
		protected string prophysicians10pinion = null;
		protected string prophysicians2 = null;
		protected string prophysicians20pinion = null;
		protected string summarycomments = null;
		protected string susceptibilitytesting = null;
		protected string userofreason = null;
		
		public CAntimicrobialdrugsuseapplyData()
		{
			
		}
		
		/// <summary>
		/// Adds no rule of its own: the result is whatever EntityBase.Validate decides, so none of
		/// the 32 columns declared here gets a check in this class.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Matches the first TableMap argument and the table argument of every ColumnMap, so all of
		/// them change together on a rename.
		/// </summary>
		public override string ToString()
		{
			return "C_ANTIMICROBIALDRUGSUSEAPPLY";
		}
		
		/// <summary>
		/// APPLYDATE and OPERATEDATE are the only columns with length argument 10, and the only
		/// DateTime columns in the class.
		/// </summary>
		[ColumnMap("APPLYDATE", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.DateTime, false, "", 10)]
		public DateTime Applydate
		{
			get
			{
				return this.applydate;
			}
			set
			{
				// DateTime != compares ticks, so setting the same moment again, even with a
				// different DateTimeKind, is not a change.
				if (this.applydate != value)
				{
					this.applydate = value;
					// Only the UnChanged state is promoted to Modified, and any other EditState
					// already set stays as it is. Nothing in this class ever sets the state back
					// to UnChanged.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BODYTEMPRATURE", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Bodytemprature
		{
			get
			{
				return this.bodytemprature;
			}
			set
			{
				// Example: on a loaded entity with _isInitalize false and EditState UnChanged,
				// setting Bodytemprature from null to "A" stores it and marks the entity Modified.
				// Setting "A" again changes nothing.
				if (this.bodytemprature != value)
				{
					this.bodytemprature = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CATHETERUSEOFMORETHAN24", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Catheteruseofmorethan24
		{
			get
			{
				return this.catheteruseofmorethan24;
			}
			set
			{
				if (this.catheteruseofmorethan24 != value)
				{
					this.catheteruseofmorethan24 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CHILDNO is the last key column named in TableMap. Like PARENTNO and CURRENTINHOSMARK, it
		/// is Int32 with length argument 4 and fourth argument false.
		/// </summary>
		[ColumnMap("CHILDNO", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.Int32, false, "", 4)]
		public int Childno
		{
			get
			{
				return this.childno;
			}
			set
			{
				// An int key counts as changed only when the number differs, so assigning 0 to a
				// new entity leaves EditState untouched.
				if (this.childno != value)
				{
					this.childno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHILLS", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Chills
		{
			get
			{
				return this.chills;
			}
			set
			{
				if (this.chills != value)
				{
					this.chills = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONSULTATIONRESULTS", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Consultationresults
		{
			get
			{
				return this.consultationresults;
			}
			set
			{
				if (this.consultationresults != value)
				{
					this.consultationresults = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CURRENTINHOSMARK is the only column here whose fifth ColumnMap argument, a text label,
		/// is not empty.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.Int32, false, "住院标识", 4)]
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
		
		[ColumnMap("DAYSUSEDANTIMICROBIALDRUGS90", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Daysusedantimicrobialdrugs90
		{
			get
			{
				return this.daysusedantimicrobialdrugs90;
			}
			set
			{
				// String != compares contents, so an equal string from another source is no
				// change. Null and "" are different values, so either one replacing the other
				// counts as an edit.
				if (this.daysusedantimicrobialdrugs90 != value)
				{
					this.daysusedantimicrobialdrugs90 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HOSPITALACQUIREDPNEUMONIA", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Hospitalacquiredpneumonia
		{
			get
			{
				return this.hospitalacquiredpneumonia;
			}
			set
			{
				if (this.hospitalacquiredpneumonia != value)
				{
					this.hospitalacquiredpneumonia = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INFECTEDDOCTOROPIION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Infecteddoctoropiion
		{
			get
			{
				return this.infecteddoctoropiion;
			}
			set
			{
				if (this.infecteddoctoropiion != value)
				{
					this.infecteddoctoropiion = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INFECTEDOCTOR", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Infectedoctor
		{
			get
			{
				return this.infectedoctor;
			}
			set
			{
				if (this.infectedoctor != value)
				{
					this.infectedoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// INHOSID is the only string key and the only column in this class with length argument
		/// 12.
		/// </summary>
		[ColumnMap("INHOSID", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, false, "", 12)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				// Because inhosid starts as string.Empty, assigning null to a new entity is a
				// change. Outside initialization, that marks an UnChanged entity Modified.
				if (this.inhosid != value)
				{
					this.inhosid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEUKOCYTE", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Leukocyte
		{
			get
			{
				return this.leukocyte;
			}
			set
			{
				if (this.leukocyte != value)
				{
					this.leukocyte = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LONGORTEMP", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Longortemp
		{
			get
			{
				return this.longortemp;
			}
			set
			{
				// The setter accepts any string, including null and empty; no length or format is
				// checked before storing.
				if (this.longortemp != value)
				{
					this.longortemp = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MICROORGANISMDOCTOR", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Microorganismdoctor
		{
			get
			{
				return this.microorganismdoctor;
			}
			set
			{
				if (this.microorganismdoctor != value)
				{
					this.microorganismdoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MICROORGANISMDOCTOROPINION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Microorganismdoctoropinion
		{
			get
			{
				return this.microorganismdoctoropinion;
			}
			set
			{
				if (this.microorganismdoctoropinion != value)
				{
					this.microorganismdoctoropinion = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NEUTROPHIL", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Neutrophil
		{
			get
			{
				return this.neutrophil;
			}
			set
			{
				if (this.neutrophil != value)
				{
					this.neutrophil = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// OPERATEDATE and APPLYDATE are separate fields, and nothing in this class keeps one in
		/// step with the other.
		/// </summary>
		[ColumnMap("OPERATEDATE", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.DateTime, false, "", 10)]
		public DateTime Operatedate
		{
			get
			{
				return this.operatedate;
			}
			set
			{
				// Assigning DateTime.MinValue to a fresh entity matches the default and is not
				// recorded as a change.
				if (this.operatedate != value)
				{
					this.operatedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
				if (this.operatorid != value)
				{
					this.operatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OTHERSPECIFIED", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Otherspecified
		{
			get
			{
				return this.otherspecified;
			}
			set
			{
				if (this.otherspecified != value)
				{
					this.otherspecified = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The TableMap key order is INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, which differs
		/// from the alphabetical order the fields and properties follow in this class.
		/// </summary>
		[ColumnMap("PARENTNO", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.Int32, false, "", 4)]
		public int Parentno
		{
			get
			{
				return this.parentno;
			}
			set
			{
				if (this.parentno != value)
				{
					// After this assignment a changed key value is held only in the field; the
					// earlier key value is not kept anywhere in this class.
					this.parentno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATHOGENDETECTION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Pathogendetection
		{
			get
			{
				return this.pathogendetection;
			}
			set
			{
				if (this.pathogendetection != value)
				{
					this.pathogendetection = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATHOGENDETECTIONRESULTS", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Pathogendetectionresults
		{
			get
			{
				return this.pathogendetectionresults;
			}
			set
			{
				if (this.pathogendetectionresults != value)
				{
					this.pathogendetectionresults = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHARMACIST", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Pharmacist
		{
			get
			{
				return this.pharmacist;
			}
			set
			{
				if (this.pharmacist != value)
				{
					this.pharmacist = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHARMACISTOPINION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Pharmacistopinion
		{
			get
			{
				return this.pharmacistopinion;
			}
			set
			{
				if (this.pharmacistopinion != value)
				{
					this.pharmacistopinion = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROPHYSICIANS1", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Prophysicians1
		{
			get
			{
				return this.prophysicians1;
			}
			set
			{
				// Once the entity is Modified, later edits to this or any other property leave
				// EditState as Modified, whatever values they set.
				if (this.prophysicians1 != value)
				{
					this.prophysicians1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROPHYSICIANS10PINION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Prophysicians10pinion
		{
			get
			{
				return this.prophysicians10pinion;
			}
			set
			{
				if (this.prophysicians10pinion != value)
				{
					this.prophysicians10pinion = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROPHYSICIANS2", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Prophysicians2
		{
			get
			{
				return this.prophysicians2;
			}
			set
			{
				if (this.prophysicians2 != value)
				{
					this.prophysicians2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROPHYSICIANS20PINION", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Prophysicians20pinion
		{
			get
			{
				return this.prophysicians20pinion;
			}
			set
			{
				if (this.prophysicians20pinion != value)
				{
					this.prophysicians20pinion = value;
					// The state check runs after the field is written, so the new value is stored
					// even when EditState is left alone during initialization.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUMMARYCOMMENTS", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Summarycomments
		{
			get
			{
				return this.summarycomments;
			}
			set
			{
				if (this.summarycomments != value)
				{
					this.summarycomments = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUSCEPTIBILITYTESTING", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Susceptibilitytesting
		{
			get
			{
				return this.susceptibilitytesting;
			}
			set
			{
				if (this.susceptibilitytesting != value)
				{
					// The field is replaced by reference, so the entity holds whatever string
					// instance the caller passed.
					this.susceptibilitytesting = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// USEROFREASON is the last mapped column; together the properties expose all 32 protected
		/// fields, one each.
		/// </summary>
		[ColumnMap("USEROFREASON", "C_ANTIMICROBIALDRUGSUSEAPPLY", DbType.String, true, "", 0)]
		public string Userofreason
		{
			get
			{
				return this.userofreason;
			}
			set
			{
				if (this.userofreason != value)
				{
					this.userofreason = value;
					// As in every setter, both conditions must hold, so while _isInitalize is true
					// EditState is never touched here.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
