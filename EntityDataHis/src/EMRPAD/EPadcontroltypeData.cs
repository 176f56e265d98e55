/*
 * Holds one E_PADCONTROLTYPE row, keyed by a string id, with several optional string columns and
 * one int column. Each setter stores a value only when it differs from the current one. It then
 * marks an UnChanged entity as Modified unless _isInitalize is true. Validate returns whatever
 * EntityBase.Validate returns, and ToString gives the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_PADCONTROLTYPE, keyed by PADCONTROLID.
    /// </summary>
    [TableMap("E_PADCONTROLTYPE", "PADCONTROLID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadcontroltypeData : EntityBase
	{
		/// <summary>
		/// padcontrolid, the key, starts as string.Empty; the other strings start as null and
		/// padcontroltime starts at zero.
		/// </summary>
		protected string padcontrolid = string.Empty;
		protected string padcontrolobject = null;
		protected int padcontroltime = 0;
		protected string padcontroltype = null;
		protected string padcontrolunit = null;
		protected string padnameid = null;
		protected string remark = null;
		
		public EPadcontroltypeData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_PADCONTROLTYPE";
		}
		
		/// <summary>
		/// The key column is written through an ordinary setter, so editing it marks the entity
		/// Modified like any other column.
		/// </summary>
		[ColumnMap("PADCONTROLID", "E_PADCONTROLTYPE", DbType.String, false, "", 0)]
		public string Padcontrolid
		{
			get
			{
				return this.padcontrolid;
			}
			set
			{
				if (this.padcontrolid != value)
				{
					this.padcontrolid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLOBJECT", "E_PADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontrolobject
		{
			get
			{
				return this.padcontrolobject;
			}
			set
			{
				if (this.padcontrolobject != value)
				{
					this.padcontrolobject = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Padcontroltime is a plain int with no range check, so zero and negative values are
		/// stored exactly as given.
		/// </summary>
		[ColumnMap("PADCONTROLTIME", "E_PADCONTROLTYPE", DbType.Int32, false, "", 4)]
		public int Padcontroltime
		{
			get
			{
				return this.padcontroltime;
			}
			set
			{
				if (this.padcontroltime != value)
				{
					this.padcontroltime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLTYPE", "E_PADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontroltype
		{
			get
			{
				return this.padcontroltype;
			}
			set
			{
				if (this.padcontroltype != value)
				{
					this.padcontroltype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLUNIT", "E_PADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontrolunit
		{
			get
			{
				return this.padcontrolunit;
			}
			set
			{
				if (this.padcontrolunit != value)
				{
					this.padcontrolunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PADNAMEID and REMARK are the only columns here with non-empty description text and a
		/// nonzero last argument (20 and 50). The setters check the string against neither of them.
		/// </summary>
		[ColumnMap("PADNAMEID", "E_PADCONTROLTYPE", DbType.String, true, "病历名称编号", 20)]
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
		
		[ColumnMap("REMARK", "E_PADCONTROLTYPE", DbType.String, true, "备注", 50)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				// Writing null over null, or equal text over equal text, changes nothing and
				// leaves EditState as it was.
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
	}
}
