/*
 * Entity for the E_PADTYPE table, keyed by PADNAMEID. Each property is bound to a column through
 * ColumnMap. Every setter follows one pattern: it stores a new value only when it differs from the
 * current one. It then flags the entity as Modified only if it is not in the `_isInitalize` phase
 * and is still UnChanged.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    [TableMap("E_PADTYPE", "PADNAMEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadtypeData : EntityBase
	{
		/// <summary>
		/// Fields marked false in ColumnMap start at 0 or an empty string; those marked true start
		/// at null.
		/// </summary>
		protected int allowmanypad = 0;
		protected string padname = string.Empty;
		protected string padnameid = string.Empty;
		protected int? padnameorder = null;
		protected string padtypeid = string.Empty;
		protected string padwriter = null;
		protected string remark = null;
		protected string type = null;
		
		public EPadtypeData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks of its own; the result is whatever the base Validate returns.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name rather than any field values.
			return "E_PADTYPE";
		}
		
		[ColumnMap("ALLOWMANYPAD", "E_PADTYPE", DbType.Int32, false, "允许多份病历", 4)]
		public int Allowmanypad
		{
			get
			{
				return this.allowmanypad;
			}
			set
			{
				// Assigning an equal value does nothing, so rewriting the same data leaves the
				// edit state alone.
				if (this.allowmanypad != value)
				{
					this.allowmanypad = value;
					// Only UnChanged moves to Modified; any other edit state is kept. While
					// `_isInitalize` is true, assignments change the value without flagging an
					// edit.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADNAME", "E_PADTYPE", DbType.String, false, "病历名称", 50)]
		public string Padname
		{
			get
			{
				return this.padname;
			}
			set
			{
				// String comparison is by value, and null differs from an empty string, so
				// switching between them counts as a change.
				if (this.padname != value)
				{
					this.padname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Primary key column named in TableMap, declared with size 6.
		/// </summary>
		[ColumnMap("PADNAMEID", "E_PADTYPE", DbType.String, false, "病历名称编号", 6)]
		public string Padnameid
		{
			get
			{
				return this.padnameid;
			}
			set
			{
				if (this.padnameid != value)
				{
					this.padnameid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADNAMEORDER", "E_PADTYPE", DbType.Int32, true, "病历名称显示顺序", 4)]
		public int? Padnameorder
		{
			get
			{
				return this.padnameorder;
			}
			set
			{
				// Lifted int? comparison: null to 5 or 5 to null counts as a change, while null to
				// null does not.
				if (this.padnameorder != value)
				{
					this.padnameorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADTYPEID", "E_PADTYPE", DbType.String, false, "病历类型ID", 30)]
		public string Padtypeid
		{
			get
			{
				return this.padtypeid;
			}
			set
			{
				if (this.padtypeid != value)
				{
					this.padtypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADWRITER", "E_PADTYPE", DbType.String, true, "病历书写者", 20)]
		public string Padwriter
		{
			get
			{
				return this.padwriter;
			}
			set
			{
				if (this.padwriter != value)
				{
					this.padwriter = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "E_PADTYPE", DbType.String, true, "备注", 50)]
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
		
		[ColumnMap("TYPE", "E_PADTYPE", DbType.String, true, "类型", 20)]
		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				if (this.type != value)
				{
					this.type = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
