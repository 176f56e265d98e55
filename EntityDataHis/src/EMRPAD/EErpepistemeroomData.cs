/*
 * Maps one row of E_ERPEPISTEMEROOM, keyed by EPISTEMEID, onto an object with one property per
 * column and a ColumnMap describing each. Values pass straight through protected fields, and the
 * only logic is in the setters. They store a differing value and, outside initialization, move
 * EditState from UnChanged to Modified. Validate defers wholly to EntityBase, and ToString yields
 * the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_ERPEPISTEMEROOM, keyed by EPISTEMEID.
    /// </summary>
    [TableMap("E_ERPEPISTEMEROOM", "EPISTEMEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EErpepistemeroomData : EntityBase
	{
		/// <summary>
		/// Defaults are DateTime.MinValue for dates, 0 for ints and null for strings, except the
		/// key epistemeid, which starts as string.Empty.
		/// </summary>
		protected DateTime auditingdate = DateTime.MinValue;
		protected string auditingoperatorid = null;
		protected string codeno = null;
		protected string content = null;
		/// <summary>
		/// The fields createOperatorID, createTime, officeID, projectType and the temp fields use
		/// mixed case, but their properties still map to upper-case column names through ColumnMap.
		/// </summary>
		protected string createOperatorID = null;
		protected DateTime createTime = DateTime.MinValue;
		protected string customno = null;
		protected string epistemeid = string.Empty;
		protected int isauditing = 0;
		protected int isstop = 0;
		protected int leavel = 0;
		protected string nodename = null;
		protected string officeID = null;
		protected string parentnodeid = null;
		protected string projectType = null;
		protected string spellno = null;
		protected string strokeno = null;
		protected string tempName = null;
		protected string tempPath = null;
		protected string tempType = null;
		protected DateTime updateTime = DateTime.MinValue;
		
		public EErpepistemeroomData()
		{
			
		}
		
		/// <summary>
		/// The result is EntityBase.Validate's unchanged; no column is checked here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Any list or log built on ToString shows the same text for every instance.
		/// </summary>
		public override string ToString()
		{
			return "E_ERPEPISTEMEROOM";
		}
		
		/// <summary>
		/// Auditingdate, CreateTime and UpdateTime are plain stored values: nothing in this class
		/// stamps them, and an unassigned one stays at DateTime.MinValue.
		/// </summary>
		[ColumnMap("AUDITINGDATE", "E_ERPEPISTEMEROOM", DbType.DateTime, false, "", 10)]
		public DateTime Auditingdate
		{
			get
			{
				return this.auditingdate;
			}
			set
			{
				if (this.auditingdate != value)
				{
					this.auditingdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AUDITINGOPERATORID", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string Auditingoperatorid
		{
			get
			{
				return this.auditingoperatorid;
			}
			set
			{
				if (this.auditingoperatorid != value)
				{
					this.auditingoperatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CODENO", "E_ERPEPISTEMEROOM", DbType.String, true, "代码", 10)]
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
		
		/// <summary>
		/// CONTENT is declared with length 400, the largest in this class; the setter enforces no
		/// length and stores longer strings as given.
		/// </summary>
		[ColumnMap("CONTENT", "E_ERPEPISTEMEROOM", DbType.String, true, "", 400)]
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
		
		/// <summary>
		/// The column is CREATOPERATORID, which is not the property name CreateOperatorID in upper
		/// case, so the ColumnMap value rather than the property name gives the column.
		/// </summary>
		[ColumnMap("CREATOPERATORID", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string CreateOperatorID
		{
			get
			{
				return this.createOperatorID;
			}
			set
			{
				if (this.createOperatorID != value)
				{
					this.createOperatorID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATETIME", "E_ERPEPISTEMEROOM", DbType.DateTime, false, "", 10)]
		public DateTime CreateTime
		{
			get
			{
				return this.createTime;
			}
			set
			{
				if (this.createTime != value)
				{
					this.createTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMNO", "E_ERPEPISTEMEROOM", DbType.String, true, "自定义码", 10)]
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
		
		/// <summary>
		/// EPISTEMEID is the only key; its flag is false, its length is 0, and its field starts as
		/// string.Empty.
		/// </summary>
		[ColumnMap("EPISTEMEID", "E_ERPEPISTEMEROOM", DbType.String, false, "", 0)]
		public string Epistemeid
		{
			get
			{
				return this.epistemeid;
			}
			set
			{
				if (this.epistemeid != value)
				{
					this.epistemeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISAUDITING", "E_ERPEPISTEMEROOM", DbType.Int32, false, "", 4)]
		public int Isauditing
		{
			get
			{
				return this.isauditing;
			}
			set
			{
				// Setting Isauditing does not stamp Auditingdate or Auditingoperatorid; those
				// change only when they are assigned themselves.
				if (this.isauditing != value)
				{
					this.isauditing = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISSTOP", "E_ERPEPISTEMEROOM", DbType.Int32, false, "", 4)]
		public int Isstop
		{
			get
			{
				return this.isstop;
			}
			set
			{
				if (this.isstop != value)
				{
					// Isstop is an int, so values other than 0 and 1 are stored as given and count
					// as changes.
					this.isstop = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEAVEL", "E_ERPEPISTEMEROOM", DbType.Int32, false, "", 4)]
		public int Leavel
		{
			get
			{
				return this.leavel;
			}
			set
			{
				if (this.leavel != value)
				{
					this.leavel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NODENAME", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string Nodename
		{
			get
			{
				return this.nodename;
			}
			set
			{
				if (this.nodename != value)
				{
					this.nodename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Apart from CODENO, CUSTOMNO, SPELLNO and STROKENO, OFFICEID is the only labelled column
		/// in this class, and the only one with length 20.
		/// </summary>
		[ColumnMap("OFFICEID", "E_ERPEPISTEMEROOM", DbType.String, true, "科室ID", 20)]
		public string OfficeID
		{
			get
			{
				return this.officeID;
			}
			set
			{
				if (this.officeID != value)
				{
					this.officeID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PARENTNODEID", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string Parentnodeid
		{
			get
			{
				return this.parentnodeid;
			}
			set
			{
				// Parentnodeid and Leavel are stored as given; no setter here checks them against
				// Epistemeid or against each other.
				if (this.parentnodeid != value)
				{
					this.parentnodeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROJECTTYPE", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string ProjectType
		{
			get
			{
				return this.projectType;
			}
			set
			{
				if (this.projectType != value)
				{
					this.projectType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Spellno and Strokeno are not derived from Nodename or Content, so each changes only when
		/// it is assigned itself.
		/// </summary>
		[ColumnMap("SPELLNO", "E_ERPEPISTEMEROOM", DbType.String, true, "拼音码", 10)]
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
		
		[ColumnMap("STROKENO", "E_ERPEPISTEMEROOM", DbType.String, true, "五笔码", 10)]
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
		
		[ColumnMap("TEMPNAME", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string TempName
		{
			get
			{
				return this.tempName;
			}
			set
			{
				if (this.tempName != value)
				{
					this.tempName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEMPPATH", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string TempPath
		{
			get
			{
				return this.tempPath;
			}
			set
			{
				if (this.tempPath != value)
				{
					this.tempPath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEMPTYPE", "E_ERPEPISTEMEROOM", DbType.String, true, "", 0)]
		public string TempType
		{
			get
			{
				return this.tempType;
			}
			set
			{
				if (this.tempType != value)
				{
					this.tempType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UPDATETIME", "E_ERPEPISTEMEROOM", DbType.DateTime, false, "", 10)]
		public DateTime UpdateTime
		{
			get
			{
				return this.updateTime;
			}
			set
			{
				// As with every setter here, assigning an equal UpdateTime leaves EditState
				// unchanged, so reassigning the same timestamp does not by itself mark the row
				// Modified.
				if (this.updateTime != value)
				{
					this.updateTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
