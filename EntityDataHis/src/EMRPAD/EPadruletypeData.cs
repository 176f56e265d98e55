/*
 * Holds one E_PADRULETYPE row as an EntityBase whose attributes give the framework mapper the
 * table, its three-part key and each column's name and DbType. Every setter writes its field only
 * when the new value differs. Unless the inherited _isInitalize flag is set, it then moves
 * EditState from UnChanged to Modified, so loading code can fill the object without marking it
 * while later edits are tracked.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_PADRULETYPE, keyed by ELEMENTNAME, PADRULETYPEID, PADTYPEID.
    /// </summary>
    [TableMap("E_PADRULETYPE", "ELEMENTNAME", "PADRULETYPEID", "PADTYPEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadruletypeData : EntityBase
	{
		/// <summary>
		/// The three key fields start as empty strings and keyword as null, so assigning
		/// string.Empty to a key on a fresh object leaves EditState untouched because the values
		/// compare equal.
		/// </summary>
		protected string elementname = string.Empty;
		protected string keyword = null;
		protected string padruletypeid = string.Empty;
		protected string padtypeid = string.Empty;
		
		public EPadruletypeData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_PADRULETYPE";
		}
		
		[ColumnMap("ELEMENTNAME", "E_PADRULETYPE", DbType.String, false, "", 0)]
		public string Elementname
		{
			get
			{
				return this.elementname;
			}
			set
			{
				if (this.elementname != value)
				{
					this.elementname = value;
					// Only UnChanged is promoted; any other EditState is kept, and setting the old
					// value back later does not return the row to UnChanged.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("KEYWORD", "E_PADRULETYPE", DbType.String, true, "关键字", 200)]
		public string Keyword
		{
			get
			{
				return this.keyword;
			}
			set
			{
				if (this.keyword != value)
				{
					this.keyword = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADRULETYPEID", "E_PADRULETYPE", DbType.String, false, "规则类型ID", 10)]
		public string Padruletypeid
		{
			get
			{
				return this.padruletypeid;
			}
			set
			{
				if (this.padruletypeid != value)
				{
					this.padruletypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADTYPEID", "E_PADRULETYPE", DbType.String, false, "病历类型ID", 30)]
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
	}
}
