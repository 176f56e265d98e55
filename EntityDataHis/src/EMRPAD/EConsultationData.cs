/*
 * Entity for the E_CONSULTATION table, with one property per column. Each column setter stores a
 * changed value and, when the entity is not initializing and its EditState is UnChanged, sets
 * EditState to Modified so the base class records the edit. TableMap names CURRENTINHOSMARK,
 * DOCTORID, INHOSID and PADRECORDNO as its key columns. A second group of auto-properties maps
 * columns from other tables and does not touch EditState.
 */
using System;
using SystemFramework.NewCommon;
namespace EntityData.His.EMRPAD
{
	#region E_CONSULTATION数据体

	/// <summary>
	/// E_CONSULTATION数据体
	/// </summary>
	[Serializable,TableMap("E_CONSULTATION",new string[] { "CURRENTINHOSMARK", "DOCTORID", "INHOSID", "PADRECORDNO" })]
	public class EConsultationData : EntityBase 	{
		#region 属性字段
		 protected string caseid = string.Empty;
		 protected int currentinhosmark = 0;
		 protected string doctorid = string.Empty;
		 protected string inhosid = string.Empty;
		 protected string padrecordno = string.Empty;
		 // Starts at a fixed parsed date rather than DateTime.MinValue. Assigning that same date
		 // later does not mark the entity Modified.
		 protected DateTime consultationdate = DateTime.Parse("1983-09-27 00:00:00");
		 // Starts null, while the other string fields start empty. Its ColumnMap is the only one
		 // passing true as the fourth argument.
		 protected string memo = null;

		[ColumnMap("CASEID","E_CONSULTATION",System.Data.DbType.String,false,"病案号",20)]
		public string Caseid
		{
			get { return this.caseid; }
			set
			{
				// Comparing first means re-assigning an equal value leaves EditState alone, so a
				// round-trip copy doesn't flag a save.
				if(caseid != value)
				{
					caseid = value;
					// _isInitalize suppresses tracking while values are being filled in. Only an
					// UnChanged entity moves to Modified; any other EditState is kept as it is.
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("CURRENTINHOSMARK","E_CONSULTATION",System.Data.DbType.Int32,false,"住院标识",4)]
		public int Currentinhosmark
		{
			get { return this.currentinhosmark; }
			set
			{
				if(currentinhosmark != value)
				{
					currentinhosmark = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("DOCTORID","E_CONSULTATION",System.Data.DbType.String,false,"医师ID",20)]
		public string Doctorid
		{
			get { return this.doctorid; }
			set
			{
				if(doctorid != value)
				{
					doctorid = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("INHOSID","E_CONSULTATION",System.Data.DbType.String,false,"住院号",20)]
		public string Inhosid
		{
			get { return this.inhosid; }
			set
			{
				if(inhosid != value)
				{
					inhosid = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("PADRECORDNO","E_CONSULTATION",System.Data.DbType.String,false,"病历号",20)]
		public string Padrecordno
		{
			get { return this.padrecordno; }
			set
			{
				if(padrecordno != value)
				{
					padrecordno = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("CONSULTATIONDATE","E_CONSULTATION",System.Data.DbType.String,false,"会诊日期",10)]
		public DateTime Consultationdate
		{
			get { return this.consultationdate; }
			set
			{
				if(consultationdate != value)
				{
					consultationdate = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("MEMO","E_CONSULTATION",System.Data.DbType.String,true,"说明",200)]
		public string Memo
		{
			get { return this.memo; }
			set
			{
				if(memo != value)
				{
					memo = value;
					if (!_isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		#endregion
		#region Common属性

		// These auto-properties have no backing field and no EditState update. Setting them never
		// marks the entity changed.
		[ColumnMap("PATIENTNAME","T_PATIENT_INFO","患者姓名")]
		public string Patientname { get; set; }

		[ColumnMap("CHARGEDOCTORID","H_INHOS_RECORD","主治医师ID")]
		public string Chargedoctorid { get; set; }

		[ColumnMap("USERNAME","T_USERS","姓名")]
		public string Username { get; set; }

		[ColumnMap("SEX","T_USERS","性别")]
		public string Sex { get; set; }

		[ColumnMap("VESTDEPT","T_USERS","所属部门")]
		public string Vestdept { get; set; }
		#endregion

		#region 构造函数
		public EConsultationData()
		{
		}
		#endregion

		#region 基类方法重载
		// Adds no checks of its own and returns the base result unchanged.
		public override bool Validate()
		{
			bool result = base.Validate();

			return result;
		}
		// Returns the table name, the same one given to TableMap.
		public override string ToString()
		{
			return "E_CONSULTATION";
		}
		#endregion
	}
	#endregion
}
