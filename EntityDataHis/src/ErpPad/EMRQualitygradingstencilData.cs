/*
 * Holds one EMR_QUALITYGRADINGSTENCIL row as an EntityBase subclass keyed by STENCILID alone.
 * Every property stores into a protected field and, on a real change outside initialization, turns
 * an UnChanged EditState into Modified. Only seven of the sixteen properties carry a ColumnMap
 * (Basicrequirements, Createtime, Createuser, Projectindex, Projectname, Score and Stencilid). The
 * other nine hold values with no column attribute but still mark the entity Modified when set.
 * Validate defers entirely to the base, and ToString yields the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of EMR_QUALITYGRADINGSTENCIL, keyed by STENCILID.
    /// </summary>
    [TableMap("EMR_QUALITYGRADINGSTENCIL", "STENCILID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EMRQualitygradingstencilData : EntityBase
	{
		/// <summary>
		/// Text fields default to null, numbers to 0 and createtime to DateTime.MinValue; stencilid
		/// is the one field that starts as string.Empty.
		/// </summary>
		protected string basicrequirements = null;
		protected string content = null;
		/// <summary>
		/// DateTime is a value type, so an unset creation time reads as DateTime.MinValue, and
		/// nothing here tells it apart from a real MinValue.
		/// </summary>
		protected DateTime createtime = DateTime.MinValue;
		protected string createuser = null;
		protected int isindividualveto = 0;
		protected int projectindex = 0;
		protected string projectname = null;
		protected decimal score = 0;
		protected string scoreexplain = null;
		protected decimal scoremark = 0;
		protected string scoreunits = null;
		/// <summary>
		/// Here standardid starts as null and has no ColumnMap, whereas in EMRMarkingstandardData
		/// the same name is a key part starting as string.Empty.
		/// </summary>
		protected string standardid = null;
		protected int standardindex = 0;
		protected string stencilid = string.Empty;
		protected string stencilidmark = null;
		protected string vetotype = null;
		
		public EMRQualitygradingstencilData()
		{
			
		}
		
		/// <summary>
		/// No extra rules are checked; the base result is returned unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name from TableMap, so every instance prints the same text
			// regardless of its values.
			return "EMR_QUALITYGRADINGSTENCIL";
		}
		
		[ColumnMap("BASICREQUIREMENTS", "EMR_QUALITYGRADINGSTENCIL", DbType.String, true, "", 0)]
		public string Basicrequirements
		{
			get
			{
				return this.basicrequirements;
			}
			set
			{
				// The comparison runs before the assignment, so writing the value already held is
				// a no-op and cannot dirty a freshly loaded row.
				if (this.basicrequirements != value)
				{
					this.basicrequirements = value;
					// While _isInitalize is true, values change without touching EditState;
					// afterwards only the UnChanged state is moved, and a state that is already
					// Modified or anything else stays as it is.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Content, unlike Basicrequirements above, has no ColumnMap attribute in this class.
		/// </summary>
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				if (this.content != value)
				{
					this.content = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATETIME", "EMR_QUALITYGRADINGSTENCIL", DbType.DateTime, false, "", 10)]
		public DateTime Createtime
		{
			get
			{
				return this.createtime;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so assigning the same instant
				// tagged Utc over a Local value is treated as no change and the old Kind is kept.
				if (this.createtime != value)
				{
					this.createtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATEUSER", "EMR_QUALITYGRADINGSTENCIL", DbType.String, true, "", 0)]
		public string Createuser
		{
			get
			{
				return this.createuser;
			}
			set
			{
				if (this.createuser != value)
				{
					this.createuser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public int Isindividualveto
		{
			get
			{
				return this.isindividualveto;
			}
			set
			{
				if (this.isindividualveto != value)
				{
					this.isindividualveto = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROJECTINDEX", "EMR_QUALITYGRADINGSTENCIL", DbType.Int32, false, "", 4)]
		public int Projectindex
		{
			get
			{
				return this.projectindex;
			}
			set
			{
				if (this.projectindex != value)
				{
					this.projectindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROJECTNAME", "EMR_QUALITYGRADINGSTENCIL", DbType.String, true, "", 0)]
		public string Projectname
		{
			get
			{
				return this.projectname;
			}
			set
			{
				if (this.projectname != value)
				{
					this.projectname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Score is mapped as Decimal with size 18; assigning 2.50 over 2.5 compares equal and
		/// changes nothing.
		/// </summary>
		[ColumnMap("SCORE", "EMR_QUALITYGRADINGSTENCIL", DbType.Decimal, false, "", 18)]
		public decimal Score
		{
			get
			{
				return this.score;
			}
			set
			{
				if (this.score != value)
				{
					this.score = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Scoreexplain, Scoremark, Scoreunits, Standardid, Standardindex, Stencilidmark and
		/// Vetotype all lack a ColumnMap here, though their setters follow the same change-tracking
		/// rule.
		/// </summary>
		public string Scoreexplain
		{
			get
			{
				return this.scoreexplain;
			}
			set
			{
				if (this.scoreexplain != value)
				{
					this.scoreexplain = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Scoremark is a second decimal next to the mapped Score, but carries no ColumnMap of its
		/// own.
		/// </summary>
		public decimal Scoremark
		{
			get
			{
				return this.scoremark;
			}
			set
			{
				if (this.scoremark != value)
				{
					this.scoremark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Scoreunits
		{
			get
			{
				return this.scoreunits;
			}
			set
			{
				if (this.scoreunits != value)
				{
					this.scoreunits = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Standardid
		{
			get
			{
				return this.standardid;
			}
			set
			{
				if (this.standardid != value)
				{
					this.standardid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public int Standardindex
		{
			get
			{
				return this.standardindex;
			}
			set
			{
				if (this.standardindex != value)
				{
					this.standardindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Sole key column; like other properties, reassigning it on an UnChanged entity marks it
		/// Modified.
		/// </summary>
		[ColumnMap("STENCILID", "EMR_QUALITYGRADINGSTENCIL", DbType.String, false, "", 0)]
		public string Stencilid
		{
			get
			{
				return this.stencilid;
			}
			set
			{
				if (this.stencilid != value)
				{
					this.stencilid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Stencilidmark
		{
			get
			{
				return this.stencilidmark;
			}
			set
			{
				if (this.stencilidmark != value)
				{
					this.stencilidmark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Vetotype
		{
			get
			{
				return this.vetotype;
			}
			set
			{
				if (this.vetotype != value)
				{
					this.vetotype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
