/*
 * Entity for one row of CP_PATHDIC, keyed on DICID through the TableMap attribute, with seven
 * string properties each tied to a column by ColumnMap. Every setter follows the same rule: a
 * changed value is stored, and unless _isInitalize is set, an entity in the UnChanged state moves
 * to Modified.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
	[Serializable]
	[TableMap("CP_PATHDIC", new string[] { "DICID" })]
	public class CPPathdicData : EntityBase
	{
		#region 构造
		public CPPathdicData():base()
		{
			
		}
		#endregion

		#region 校验
		// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
		public override bool Validate()
		{
			return base.Validate();
		}
		#endregion

		#region join
		#endregion

		#region 序列表表

		// Returns the table name rather than any field values, so every instance prints the same
		// text.
		public override string ToString ()
		{
			return "CP_PATHDIC";
		}
		#endregion

		#region 属性
		/// <summary>
		/// 服务项目编号
		/// </summary>
		[ColumnMap("DICID", "CP_PATHDIC", DbType.String, false, "服务项目编号", 30)]
		public string Dicid
		{
			get
			{   
				return this.dicid; 
			}
			set 
			{
				// String inequality compares content, so assigning the same text again does
				// nothing and leaves EditState alone.
				if( this.dicid != value)
				{
					this.dicid = value;
					// Worked case: an UnChanged entity whose Dicid goes from "A" to "B" becomes
					// Modified; setting "B" again changes nothing. Any state other than UnChanged
					// is left as it is, and while _isInitalize is true values are stored without
					// touching EditState.
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 服务项目名称
		/// </summary>
		[ColumnMap("DICNAME", "CP_PATHDIC", DbType.String, false, "服务项目名称", 30)]
		public string Dicname
		{
			get
			{   
				return this.dicname; 
			}
			set 
			{
				if( this.dicname != value)
				{
					this.dicname = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 服务项目类型
		/// </summary>
		[ColumnMap("DICTYPE", "CP_PATHDIC", DbType.String, false, "服务项目类型", 30)]
		public string Dictype
		{
			get
			{   
				return this.dictype; 
			}
			set 
			{
				if( this.dictype != value)
				{
					this.dictype = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 服务项目值
		/// </summary>
		[ColumnMap("DICVALUE", "CP_PATHDIC", DbType.String, false, "服务项目值", 50)]
		public string Dicvalue
		{
			get
			{   
				return this.dicvalue; 
			}
			set 
			{
				if( this.dicvalue != value)
				{
					this.dicvalue = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 扩展类型
		/// </summary>
		[ColumnMap("EXPENTION", "CP_PATHDIC", DbType.String, false, "扩展类型", 30)]
		public string Expention
		{
			get
			{   
				return this.expention; 
			}
			set 
			{
				if( this.expention != value)
				{
					this.expention = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 服务项目父级编号
		/// </summary>
		[ColumnMap("PARENTID", "CP_PATHDIC", DbType.String, true, "服务项目父级编号", 30)]
		public string Parentid
		{
			get
			{   
				return this.parentid; 
			}
			set 
			{
				if( this.parentid != value)
				{
					this.parentid = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		/// 服务项目拼音码
		/// </summary>
		[ColumnMap("SPELLNO", "CP_PATHDIC", DbType.String, false, "服务项目拼音码", 30)]
		public string Spellno
		{
			get
			{   
				return this.spellno; 
			}
			set 
			{
				if( this.spellno != value)
				{
					this.spellno = value;
					if (!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		#region 属性变量

		// The backing fields are protected, so a derived type can write them directly, which skips
		// the setters and leaves EditState unchanged.
		protected string dicid = string.Empty;
		protected string dicname = string.Empty;
		protected string dictype = string.Empty;
		protected string dicvalue = string.Empty;
		// Starts empty like the other fields, so an untouched Expention reads as "" rather than
		// null.
		protected string expention = string.Empty;
		protected string parentid = string.Empty;
		protected string spellno = string.Empty;
		#endregion

		#endregion
	}
}
