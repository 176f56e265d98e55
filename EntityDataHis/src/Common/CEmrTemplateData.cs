/*
 * Holds one row of the C_EMRTEMPLATE table as a typed object, keyed by TEMPLATEID, and tracks
 * edits through the EditState it inherits. Each property wraps a protected field, and every setter
 * stores a value only when it differs and switches EditState from UnChanged to Modified only when
 * _isInitalize is false. Fourteen of the sixteen properties carry a ColumnMap attribute;
 * DoctorName and OfficeName carry none, though their setters still mark the row as modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of C_EMRTEMPLATE, keyed by TEMPLATEID.
    /// </summary>
    [TableMap("C_EMRTEMPLATE", "TEMPLATEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CEmrTemplateData : EntityBase
	{
		/// <summary>
		/// Before loading, every string field is null except the key, and operateTime is
		/// DateTime.MinValue.
		/// </summary>
		protected string caseinChief = null;
		protected string codeNo = null;
		protected string doctorName = null;
		protected string eMRContent = null;
		protected string notice = null;
		protected string officeName = null;
		protected DateTime operateTime = DateTime.MinValue;
		/// <summary>
		/// The @ prefix lets the C# keyword operator serve as a field name; it is exposed as the
		/// Operator property mapped to the OPERATOR column.
		/// </summary>
		protected string @operator = null;
		protected string ownerDoctor = null;
		protected string ownerOffice = null;
		protected string physical = null;
		protected string spellNo = null;
		/// <summary>
		/// The key starts as string.Empty, so a new entity's key is empty rather than null until it
		/// is assigned.
		/// </summary>
		protected string templateID = string.Empty;
		protected string templateName = null;
		protected string templateType = null;
		protected string wuBi = null;
		
		public CEmrTemplateData()
		{
			
		}
		
		/// <summary>
		/// Delegates entirely to EntityBase.Validate; no template-specific rules are checked here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any of the template's content.
		/// </summary>
		public override string ToString()
		{
			return "C_EMRTEMPLATE";
		}
		
		/// <summary>
		/// Here the fourth ColumnMap argument is false only for the key TEMPLATEID and the DateTime
		/// column OPERATETIME, and true for every other string column.
		/// </summary>
		[ColumnMap("CASEINCHIEF", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string CaseinChief
		{
			get
			{
				return this.caseinChief;
			}
			set
			{
				if (this.caseinChief != value)
				{
					this.caseinChief = value;
					// Example: on a loaded template whose CaseinChief is null, setting "x" stores
					// it and moves EditState from UnChanged to Modified; setting "x" again does
					// nothing, and a state other than UnChanged is kept.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CODENO", "C_EMRTEMPLATE", DbType.String, true, "代码", 10)]
		public string CodeNo
		{
			get
			{
				return this.codeNo;
			}
			set
			{
				if (this.codeNo != value)
				{
					this.codeNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the mapped properties, DoctorName has no ColumnMap attribute, so no column is
		/// tied to it by attribute, yet a new value still goes through the same change check and
		/// can mark the row Modified.
		/// </summary>
		public string DoctorName
		{
			get
			{
				return this.doctorName;
			}
			set
			{
				if (this.doctorName != value)
				{
					this.doctorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EMRCONTENT", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string EMRContent
		{
			get
			{
				return this.eMRContent;
			}
			set
			{
				if (this.eMRContent != value)
				{
					this.eMRContent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOTICE", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string Notice
		{
			get
			{
				return this.notice;
			}
			set
			{
				if (this.notice != value)
				{
					this.notice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like DoctorName, OfficeName has no ColumnMap attribute, but setting a new value still
		/// flips an unchanged row that is not initializing to Modified.
		/// </summary>
		public string OfficeName
		{
			get
			{
				return this.officeName;
			}
			set
			{
				if (this.officeName != value)
				{
					this.officeName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATETIME", "C_EMRTEMPLATE", DbType.DateTime, false, "", 10)]
		public DateTime OperateTime
		{
			get
			{
				return this.operateTime;
			}
			set
			{
				if (this.operateTime != value)
				{
					this.operateTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATOR", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string Operator
		{
			get
			{
				return this.@operator;
			}
			set
			{
				if (this.@operator != value)
				{
					this.@operator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OWNERDOCTOR", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string OwnerDoctor
		{
			get
			{
				return this.ownerDoctor;
			}
			set
			{
				if (this.ownerDoctor != value)
				{
					this.ownerDoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OWNEROFFICE", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string OwnerOffice
		{
			get
			{
				return this.ownerOffice;
			}
			set
			{
				if (this.ownerOffice != value)
				{
					this.ownerOffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHYSICAL", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string Physical
		{
			get
			{
				return this.physical;
			}
			set
			{
				if (this.physical != value)
				{
					this.physical = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPELLNO", "C_EMRTEMPLATE", DbType.String, true, "拼音码", 10)]
		public string SpellNo
		{
			get
			{
				return this.spellNo;
			}
			set
			{
				if (this.spellNo != value)
				{
					this.spellNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// TemplateID is the key named in TableMap, and it is set through the same setter path, so
		/// changing it on a loaded row marks the row Modified.
		/// </summary>
		[ColumnMap("TEMPLATEID", "C_EMRTEMPLATE", DbType.String, false, "模板代码ID", 10)]
		public string TemplateID
		{
			get
			{
				return this.templateID;
			}
			set
			{
				if (this.templateID != value)
				{
					this.templateID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEMPLATENAME", "C_EMRTEMPLATE", DbType.String, true, "模板名称", 50)]
		public string TemplateName
		{
			get
			{
				return this.templateName;
			}
			set
			{
				if (this.templateName != value)
				{
					this.templateName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEMPLATETYPE", "C_EMRTEMPLATE", DbType.String, true, "模板类型", 20)]
		public string TemplateType
		{
			get
			{
				return this.templateType;
			}
			set
			{
				if (this.templateType != value)
				{
					this.templateType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("WUBI", "C_EMRTEMPLATE", DbType.String, true, "", 0)]
		public string WuBi
		{
			get
			{
				return this.wuBi;
			}
			set
			{
				if (this.wuBi != value)
				{
					this.wuBi = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
