/*
 * Maps one row of the DEATHREGIST table, keyed by INHOSID according to the TableMap attribute,
 * onto an EntityBase subclass with one property per column. The getters return their backing
 * fields as they are. Each setter stores a value only when it differs from the current one, and
 * then moves EditState from UnChanged to Modified unless the inherited _isInitalize flag is set.
 * Every other EditState is left unchanged by the setters, so a caller can read EditState to learn
 * whether a loaded row was edited.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using SystemFramework.NewCommon;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// 死亡证
	/// </summary>
	[Serializable]
	[TableMap("DEATHREGIST", new string[] { "INHOSID" })]
	public class DeathregistData:EntityBase
	{
		#region > 属性定义 <
		// Backing fields for the mapped columns, one per property below. All of them except
		// inhosid start as null, so a new instance reads null for every unset column.
		protected string address = null;
		protected string age = null;
		protected string ccl = null;
		protected string contactaddress = null;
		protected string contactname = null;
		protected string deathaddress = null;
		// The two date columns are nullable DateTime, so a missing date is null rather than
		// DateTime.MinValue.
		protected System.DateTime? deathday = null;
		protected string deathhos = null;
		protected string deathreason1 = null;
		protected string deathreason2 = null;
		protected string deathreason3 = null;
		protected string deathreason4 = null;
		protected string diagaccord = null;
		protected string diagunit = null;
		protected string disease1 = null;
		protected string disease2 = null;
		protected string disease3 = null;
		protected string docter = null;
		protected System.DateTime? filldate = null;
		// The key field starts as string.Empty rather than null. Assigning null to Inhosid on an
		// unchanged instance therefore counts as a change.
		protected string inhosid = string.Empty;
		protected string office = null;
		protected string pid = null;
		protected string reason = null;
		protected string serverprovider = null;
		protected string timeinterval1 = null;
		protected string timeinterval2 = null;
		protected string timeinterval3 = null;
		protected string timeinterval4 = null;
		protected string timeinterval5 = null;
		protected string timeinterval6 = null;
		protected string timeinterval7 = null;
		#endregion

		#region > 构造函数 <
		// Does nothing beyond the base constructor; the field initializers above set the starting
		// values.
		public DeathregistData()
		{
		}
		#endregion

		#region > 验证 <
		// Adds no checks of its own, so the result is whatever EntityBase.Validate returns.
		public override bool Validate()
		{
			bool checkOk = base.Validate();
			return checkOk;
		}
		#endregion

		#region > 表返回 <
		// Returns the table name from the TableMap attribute rather than any field values, so two
		// instances print the same text.
		public override string ToString()
		{
			return "DEATHREGIST";
		}
		#endregion


		#region > 属性集合 <

		/// <summary>
		/// 户籍地址(    50)
		/// <summary>
		[ColumnMap("ADDRESS", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Address
		{
			get
			{
				return this.address;
			}
			set
			{
				// String inequality compares by value, and null differs from "". Setting Address
				// from null to "" counts as a change, while setting "A" again to "A" does nothing.
				if(this.address != value)
				{
					this.address = value;
					// Only the UnChanged state is promoted. An entity in any other state keeps
					// that state, and nothing changes while _isInitalize is true.
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						// The flag only ever goes one way here. Setting a value back to its
						// original does not return the entity to UnChanged.
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 年龄(    10)
		/// <summary>
		[ColumnMap("AGE", "DEATHREGIST", DbType.String, true, "", 10)]
		public string Age
		{
			get
			{
				return this.age;
			}
			set
			{
				// Same guard as Address: assigning the value the field already holds skips both
				// the store and the state change.
				if(this.age != value)
				{
					this.age = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// CCL(    50)
		/// <summary>
		[ColumnMap("CCL", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Ccl
		{
			get
			{
				return this.ccl;
			}
			set
			{
				if(this.ccl != value)
				{
					this.ccl = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 联系地址(    50)
		/// <summary>
		[ColumnMap("CONTACTADDRESS", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Contactaddress
		{
			get
			{
				return this.contactaddress;
			}
			set
			{
				if(this.contactaddress != value)
				{
					this.contactaddress = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 联系名(    50)
		/// <summary>
		[ColumnMap("CONTACTNAME", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Contactname
		{
			get
			{
				return this.contactname;
			}
			set
			{
				if(this.contactname != value)
				{
					this.contactname = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡地址(    50)
		/// <summary>
		[ColumnMap("DEATHADDRESS", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathaddress
		{
			get
			{
				return this.deathaddress;
			}
			set
			{
				if(this.deathaddress != value)
				{
					this.deathaddress = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡日期(    10)
		/// <summary>
		[ColumnMap("DEATHDAY", "DEATHREGIST", DbType.DateTime, true, "", 10)]
		public System.DateTime? Deathday
		{
			get
			{
				return this.deathday;
			}
			set
			{
				// Lifted nullable equality: null == null is true, so no change is made. A date
				// compared with null is false, so it is treated as a change. Two equal dates are
				// true, so no change is made. Assigning the stored date again leaves EditState
				// alone.
				if(!(this.deathday == value))
				{
					this.deathday = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						// A first date on an UnChanged row, such as null to a real date, reaches
						// here and marks the row Modified.
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡医院(    50)
		/// <summary>
		[ColumnMap("DEATHHOS", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathhos
		{
			get
			{
				return this.deathhos;
			}
			set
			{
				if(this.deathhos != value)
				{
					this.deathhos = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡原因1(    50)
		/// <summary>
		[ColumnMap("DEATHREASON1", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathreason1
		{
			get
			{
				return this.deathreason1;
			}
			set
			{
				// Each cause-of-death slot (1 to 4) is a separate column with its own change
				// check, so editing one slot never touches the others.
				if(this.deathreason1 != value)
				{
					this.deathreason1 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡原因2(    50)
		/// <summary>
		[ColumnMap("DEATHREASON2", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathreason2
		{
			get
			{
				return this.deathreason2;
			}
			set
			{
				if(this.deathreason2 != value)
				{
					this.deathreason2 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡原因3(    50)
		/// <summary>
		[ColumnMap("DEATHREASON3", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathreason3
		{
			get
			{
				return this.deathreason3;
			}
			set
			{
				if(this.deathreason3 != value)
				{
					this.deathreason3 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡原因4(    50)
		/// <summary>
		[ColumnMap("DEATHREASON4", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Deathreason4
		{
			get
			{
				return this.deathreason4;
			}
			set
			{
				if(this.deathreason4 != value)
				{
					this.deathreason4 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 临床与病理诊断是否一致(    50)
		/// <summary>
		[ColumnMap("DIAGACCORD", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Diagaccord
		{
			get
			{
				return this.diagaccord;
			}
			set
			{
				if(this.diagaccord != value)
				{
					this.diagaccord = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 参考诊断单位(    50)
		/// <summary>
		[ColumnMap("DIAGUNIT", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Diagunit
		{
			get
			{
				return this.diagunit;
			}
			set
			{
				if(this.diagunit != value)
				{
					this.diagunit = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 疾病1(    50)
		/// <summary>
		[ColumnMap("DISEASE1", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Disease1
		{
			get
			{
				return this.disease1;
			}
			set
			{
				// Disease1 to Disease3 follow the same pattern: independent columns, each tracked
				// on its own.
				if(this.disease1 != value)
				{
					this.disease1 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 疾病2(    50)
		/// <summary>
		[ColumnMap("DISEASE2", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Disease2
		{
			get
			{
				return this.disease2;
			}
			set
			{
				if(this.disease2 != value)
				{
					this.disease2 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 疾病3(    50)
		/// <summary>
		[ColumnMap("DISEASE3", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Disease3
		{
			get
			{
				return this.disease3;
			}
			set
			{
				if(this.disease3 != value)
				{
					this.disease3 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 医生(    50)
		/// <summary>
		[ColumnMap("DOCTER", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Docter
		{
			get
			{
				return this.docter;
			}
			set
			{
				if(this.docter != value)
				{
					this.docter = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 填卡时间(    10)
		/// <summary>
		[ColumnMap("FILLDATE", "DEATHREGIST", DbType.DateTime, true, "", 10)]
		public System.DateTime? Filldate
		{
			get
			{
				return this.filldate;
			}
			set
			{
				// Same lifted comparison as Deathday. Clearing a stored date to null counts as a
				// change, while null to null does not.
				if(!(this.filldate == value))
				{
					this.filldate = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 住院编号(    12)
		/// <summary>
		[ColumnMap("INHOSID", "DEATHREGIST", DbType.String, false, "", 12)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				// Inhosid is the key named in TableMap, and its ColumnMap passes false where every
				// other column passes true. Because the field starts as "", a fresh instance given
				// "" stays untouched, but one given null counts as changed.
				if(this.inhosid != value)
				{
					this.inhosid = value;
					// Changing the key marks the entity Modified like any other column; nothing
					// here stops the key from being edited after loading.
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 科室(    50)
		/// <summary>
		[ColumnMap("OFFICE", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Office
		{
			get
			{
				return this.office;
			}
			set
			{
				if(this.office != value)
				{
					this.office = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 病人ID(    50)
		/// <summary>
		[ColumnMap("PID", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Pid
		{
			get
			{
				return this.pid;
			}
			set
			{
				// Pid is an ordinary mapped column, separate from the Inhosid key, so changing it
				// does not alter how TableMap identifies the row.
				if(this.pid != value)
				{
					this.pid = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡原因(    50)
		/// <summary>
		[ColumnMap("REASON", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				if(this.reason != value)
				{
					this.reason = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 死亡确认人(    50)
		/// <summary>
		[ColumnMap("SERVERPROVIDER", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Serverprovider
		{
			get
			{
				return this.serverprovider;
			}
			set
			{
				if(this.serverprovider != value)
				{
					this.serverprovider = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔1(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL1", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval1
		{
			get
			{
				return this.timeinterval1;
			}
			set
			{
				// The seven time-interval columns are plain strings, not dates or numbers. Any
				// text, including "", is stored as it is and compared by value.
				if(this.timeinterval1 != value)
				{
					this.timeinterval1 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔2(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL2", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval2
		{
			get
			{
				return this.timeinterval2;
			}
			set
			{
				if(this.timeinterval2 != value)
				{
					this.timeinterval2 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔3(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL3", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval3
		{
			get
			{
				return this.timeinterval3;
			}
			set
			{
				if(this.timeinterval3 != value)
				{
					this.timeinterval3 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔4(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL4", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval4
		{
			get
			{
				return this.timeinterval4;
			}
			set
			{
				if(this.timeinterval4 != value)
				{
					this.timeinterval4 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔5(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL5", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval5
		{
			get
			{
				return this.timeinterval5;
			}
			set
			{
				if(this.timeinterval5 != value)
				{
					this.timeinterval5 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔6(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL6", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval6
		{
			get
			{
				return this.timeinterval6;
			}
			set
			{
				if(this.timeinterval6 != value)
				{
					this.timeinterval6 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 时间间隔7(    50)
		/// <summary>
		[ColumnMap("TIMEINTERVAL7", "DEATHREGIST", DbType.String, true, "", 50)]
		public string Timeinterval7
		{
			get
			{
				return this.timeinterval7;
			}
			set
			{
				// The last mapped column uses the same guard, so each of the 31 properties behaves
				// the same way with respect to EditState.
				if(this.timeinterval7 != value)
				{
					this.timeinterval7 = value;
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		#endregion
	}
}
