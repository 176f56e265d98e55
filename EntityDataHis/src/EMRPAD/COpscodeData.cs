/*
 * Maps one C_OPSCODE row onto an object: TableMap names the table and its key OPSID, and each
 * property carries a ColumnMap. Setters store only a differing value and then, unless _isInitalize
 * is set, move EditState from UnChanged to Modified. Validate and ToString add nothing beyond the
 * base check and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of C_OPSCODE, keyed by OPSID.
    /// </summary>
    [TableMap("C_OPSCODE", "OPSID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class COpscodeData : EntityBase
	{
		/// <summary>
		/// String fields start null except the key opsid, which starts as string.Empty, so Opsid
		/// reads empty rather than null on a new object.
		/// </summary>
		protected string codeno = null;
		protected string customno = null;
		protected string operations = null;
		protected string opsid = string.Empty;
		protected string spellno = null;
		protected string strokeno = null;
		
		public COpscodeData()
		{
			
		}
		
		/// <summary>
		/// No checks are added, so the result is whatever EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Every instance prints the same table name, not its values.
		/// </summary>
		public override string ToString()
		{
			return "C_OPSCODE";
		}
		
		[ColumnMap("CODENO", "C_OPSCODE", DbType.String, true, "代码", 10)]
		public string Codeno
		{
			get
			{
				return this.codeno;
			}
			set
			{
				// String != compares contents, so assigning "A01" over "A01" changes nothing and
				// leaves EditState as it was.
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
		
		[ColumnMap("CUSTOMNO", "C_OPSCODE", DbType.String, true, "自定义码", 10)]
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
		
		[ColumnMap("OPERATIONS", "C_OPSCODE", DbType.String, true, "", 0)]
		public string Operations
		{
			get
			{
				return this.operations;
			}
			set
			{
				if (this.operations != value)
				{
					this.operations = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// OPSID, the key, is the one column here whose fourth ColumnMap argument is false;
		/// changing it still only marks the row Modified, as any other column would.
		/// </summary>
		[ColumnMap("OPSID", "C_OPSCODE", DbType.String, false, "", 0)]
		public string Opsid
		{
			get
			{
				return this.opsid;
			}
			set
			{
				if (this.opsid != value)
				{
					this.opsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPELLNO", "C_OPSCODE", DbType.String, true, "拼音码", 10)]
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
		
		[ColumnMap("STROKENO", "C_OPSCODE", DbType.String, true, "五笔码", 10)]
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
	}
}
