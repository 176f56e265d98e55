/*
 * Holds one T_USERS row keyed by USERID. TableMap and ColumnMap give the mapper the table, key,
 * column names and DbTypes for string, Int32, Decimal, DateTime and Binary columns. Every setter
 * writes only on a real change and, unless the inherited _isInitalize flag is set, promotes an
 * UnChanged EditState to Modified. Office, Operatorid and Technicalpost have no ColumnMap but
 * track changes the same way.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of T_USERS, keyed by USERID.
    /// </summary>
    [TableMap("T_USERS", "USERID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TUsersData : EntityBase
	{
		/// <summary>
		/// Numeric fields start at 0 and the non-nullable Birthday and Stopdate at
		/// DateTime.MinValue, so a new object that never sets them still reports MinValue.
		/// </summary>
		protected int bespeaklimitno = 0;
		protected DateTime birthday = DateTime.MinValue;
		protected string codeno = null;
		protected string customno = null;
		protected string diploma = null;
		protected string duty = null;
		protected decimal examinemoney = 0;
		protected string examinename = null;
		protected string laborageno = null;
		protected string nation = null;
		protected string office = null;
		protected string officeid = null;
		protected string operatorid = null;
		/// <summary>
		/// photo holds the caller's byte array itself, not a copy: the setter stores the reference
		/// and the getter returns it.
		/// </summary>
		protected byte[] photo = null;
		protected decimal pledgemoney = 0;
		protected int prescriptionright = 0;
		protected int registerlimitno = 0;
		protected string role = null;
		protected string sex = null;
		protected string spellno = null;
		protected DateTime stopdate = DateTime.MinValue;
		protected int stopflag = 0;
		protected string stopoperator = null;
		protected string strokeno = null;
		protected string technicalpost = null;
		/// <summary>
		/// userid is the key field and starts as an empty string; every other string field starts
		/// as null.
		/// </summary>
		protected string userid = string.Empty;
		protected string username = null;
		protected string vestdept = null;
		protected string workkind = null;
		
		public TUsersData()
		{
			
		}
		
		/// <summary>
		/// Defers entirely to EntityBase, so no rule about these columns is enforced here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns only the table name, not the user's identity or any field value.
		/// </summary>
		public override string ToString()
		{
			return "T_USERS";
		}
		
		/// <summary>
		/// BESPEAKLIMITNO and REGISTERLIMITNO are non-nullable Int32 columns whose fields start at
		/// 0, so assigning 0 to a fresh object is not a change.
		/// </summary>
		[ColumnMap("BESPEAKLIMITNO", "T_USERS", DbType.Int32, false, "", 4)]
		public int Bespeaklimitno
		{
			get
			{
				return this.bespeaklimitno;
			}
			set
			{
				if (this.bespeaklimitno != value)
				{
					this.bespeaklimitno = value;
					// While _isInitalize is set, assignments only fill the field; once it is
					// clear, the first change moves UnChanged to Modified, and the state stays
					// there even if the value is set back.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DateTime uses value equality, so setting the same instant again does nothing, and
		/// setting DateTime.MinValue on a new object is likewise no change.
		/// </summary>
		[ColumnMap("BIRTHDAY", "T_USERS", DbType.DateTime, false, "", 10)]
		public DateTime Birthday
		{
			get
			{
				return this.birthday;
			}
			set
			{
				if (this.birthday != value)
				{
					this.birthday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CODENO, CUSTOMNO, SPELLNO and STROKENO each carry a caption text in their ColumnMap and
		/// share the same final argument of 10.
		/// </summary>
		[ColumnMap("CODENO", "T_USERS", DbType.String, true, "代码", 10)]
		public string Codeno
		{
			get
			{
				return this.codeno;
			}
			set
			{
				if (this.codeno != value)
				{
					this.codeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMNO", "T_USERS", DbType.String, true, "自定义码", 10)]
		public string Customno
		{
			get
			{
				return this.customno;
			}
			set
			{
				if (this.customno != value)
				{
					this.customno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIPLOMA", "T_USERS", DbType.String, true, "", 0)]
		public string Diploma
		{
			get
			{
				return this.diploma;
			}
			set
			{
				if (this.diploma != value)
				{
					this.diploma = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DUTY", "T_USERS", DbType.String, true, "", 0)]
		public string Duty
		{
			get
			{
				return this.duty;
			}
			set
			{
				if (this.duty != value)
				{
					this.duty = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Decimal comparison is by numeric value, so 1.0m and 1.00m compare equal; assigning one
		/// over the other neither marks the row Modified nor replaces the stored value.
		/// </summary>
		[ColumnMap("EXAMINEMONEY", "T_USERS", DbType.Decimal, false, "", 18)]
		public decimal Examinemoney
		{
			get
			{
				return this.examinemoney;
			}
			set
			{
				if (this.examinemoney != value)
				{
					this.examinemoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXAMINENAME", "T_USERS", DbType.String, true, "", 0)]
		public string Examinename
		{
			get
			{
				return this.examinename;
			}
			set
			{
				if (this.examinename != value)
				{
					this.examinename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LABORAGENO", "T_USERS", DbType.String, true, "", 0)]
		public string Laborageno
		{
			get
			{
				return this.laborageno;
			}
			set
			{
				if (this.laborageno != value)
				{
					this.laborageno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NATION", "T_USERS", DbType.String, true, "", 0)]
		public string Nation
		{
			get
			{
				return this.nation;
			}
			set
			{
				if (this.nation != value)
				{
					this.nation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Office has no ColumnMap, unlike Officeid just below, which maps to OFFICEID.
		/// </summary>
		public string Office
		{
			get
			{
				return this.office;
			}
			set
			{
				if (this.office != value)
				{
					this.office = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICEID", "T_USERS", DbType.String, true, "科室ID", 20)]
		public string Officeid
		{
			get
			{
				return this.officeid;
			}
			set
			{
				if (this.officeid != value)
				{
					this.officeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Operatorid carries no ColumnMap, so on this type it is not declared as a column.
		/// </summary>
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
		
		/// <summary>
		/// For byte[], != compares references: a new array with the same bytes marks the row
		/// Modified, while editing the stored array in place leaves EditState unchanged.
		/// </summary>
		[ColumnMap("PHOTO", "T_USERS", DbType.Binary, true, "", 0)]
		public byte[] Photo
		{
			get
			{
				return this.photo;
			}
			set
			{
				if (this.photo != value)
				{
					this.photo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PLEDGEMONEY follows the same decimal rule as EXAMINEMONEY: a value equal in number but
		/// different in scale is not a change.
		/// </summary>
		[ColumnMap("PLEDGEMONEY", "T_USERS", DbType.Decimal, false, "", 18)]
		public decimal Pledgemoney
		{
			get
			{
				return this.pledgemoney;
			}
			set
			{
				if (this.pledgemoney != value)
				{
					this.pledgemoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PRESCRIPTIONRIGHT is a non-nullable Int32 whose field starts at 0.
		/// </summary>
		[ColumnMap("PRESCRIPTIONRIGHT", "T_USERS", DbType.Int32, false, "", 4)]
		public int Prescriptionright
		{
			get
			{
				return this.prescriptionright;
			}
			set
			{
				if (this.prescriptionright != value)
				{
					this.prescriptionright = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTERLIMITNO", "T_USERS", DbType.Int32, false, "", 4)]
		public int Registerlimitno
		{
			get
			{
				return this.registerlimitno;
			}
			set
			{
				if (this.registerlimitno != value)
				{
					this.registerlimitno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// ROLE is a nullable string column of its own on this table.
		/// </summary>
		[ColumnMap("ROLE", "T_USERS", DbType.String, true, "", 0)]
		public string Role
		{
			get
			{
				return this.role;
			}
			set
			{
				if (this.role != value)
				{
					this.role = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// SEX is a nullable string column; null and an empty string compare unequal, so switching
		/// between them counts as a change.
		/// </summary>
		[ColumnMap("SEX", "T_USERS", DbType.String, true, "", 6)]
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
		
		[ColumnMap("SPELLNO", "T_USERS", DbType.String, true, "拼音码", 10)]
		public string Spellno
		{
			get
			{
				return this.spellno;
			}
			set
			{
				if (this.spellno != value)
				{
					this.spellno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Stopdate, Stopflag and Stopoperator are independent columns; no setter here updates one
		/// when another changes.
		/// </summary>
		[ColumnMap("STOPDATE", "T_USERS", DbType.DateTime, false, "", 10)]
		public DateTime Stopdate
		{
			get
			{
				return this.stopdate;
			}
			set
			{
				if (this.stopdate != value)
				{
					this.stopdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPFLAG", "T_USERS", DbType.Int32, false, "", 4)]
		public int Stopflag
		{
			get
			{
				return this.stopflag;
			}
			set
			{
				if (this.stopflag != value)
				{
					this.stopflag = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPOPERATOR", "T_USERS", DbType.String, true, "", 20)]
		public string Stopoperator
		{
			get
			{
				return this.stopoperator;
			}
			set
			{
				if (this.stopoperator != value)
				{
					this.stopoperator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STROKENO", "T_USERS", DbType.String, true, "五笔码", 10)]
		public string Strokeno
		{
			get
			{
				return this.strokeno;
			}
			set
			{
				if (this.strokeno != value)
				{
					this.strokeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Technicalpost declares no column on this type.
		/// </summary>
		public string Technicalpost
		{
			get
			{
				return this.technicalpost;
			}
			set
			{
				if (this.technicalpost != value)
				{
					this.technicalpost = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// USERID is the key named in TableMap; changing it on an UnChanged row marks the row
		/// Modified, and the previous key value is overwritten.
		/// </summary>
		[ColumnMap("USERID", "T_USERS", DbType.String, false, "", 0)]
		public string Userid
		{
			get
			{
				return this.userid;
			}
			set
			{
				if (this.userid != value)
				{
					this.userid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USERNAME", "T_USERS", DbType.String, true, "", 0)]
		public string Username
		{
			get
			{
				return this.username;
			}
			set
			{
				if (this.username != value)
				{
					this.username = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VESTDEPT", "T_USERS", DbType.String, true, "", 0)]
		public string Vestdept
		{
			get
			{
				return this.vestdept;
			}
			set
			{
				if (this.vestdept != value)
				{
					this.vestdept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// WORKKIND is mapped here with a caption text, whereas the Workkind property of the
		/// operator entity has no ColumnMap.
		/// </summary>
		[ColumnMap("WORKKIND", "T_USERS", DbType.String, true, "工作性质", 40)]
		public string Workkind
		{
			get
			{
				return this.workkind;
			}
			set
			{
				if (this.workkind != value)
				{
					this.workkind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
