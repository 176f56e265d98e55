/*
 * Holds one E_PADIDIOGRAPH row keyed by USERID, with a binary picture column, an int column, an
 * operator id and a DateTime. Each setter stores the new value if it differs from the current one.
 * It then moves an UnChanged EditState to Modified unless _isInitalize is true.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_PADIDIOGRAPH, keyed by USERID.
    /// </summary>
    [TableMap("E_PADIDIOGRAPH", "USERID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadidiographData : EntityBase
	{
		/// <summary>
		/// The setter keeps the caller's array reference as is, so later changes the caller makes
		/// to that array show through this property.
		/// </summary>
		protected byte[] idiographpicture = null;
		protected int isenabled = 0;
		protected DateTime operadate = DateTime.MinValue;
		protected string operatorid = null;
		protected string userid = string.Empty;
		
		public EPadidiographData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_PADIDIOGRAPH";
		}
		
		[ColumnMap("IDIOGRAPHPICTURE", "E_PADIDIOGRAPH", DbType.Binary, true, "", 0)]
		public byte[] Idiographpicture
		{
			get
			{
				return this.idiographpicture;
			}
			set
			{
				// For byte[], != compares references, not contents. A new array with identical
				// bytes still marks the entity Modified, while editing the stored array in place
				// leaves EditState unchanged.
				if (this.idiographpicture != value)
				{
					this.idiographpicture = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isenabled is an int, and nothing here limits it to two values.
		/// </summary>
		[ColumnMap("ISENABLED", "E_PADIDIOGRAPH", DbType.Int32, false, "", 4)]
		public int Isenabled
		{
			get
			{
				return this.isenabled;
			}
			set
			{
				if (this.isenabled != value)
				{
					this.isenabled = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Operadate holds DateTime.MinValue until a value is assigned.
		/// </summary>
		[ColumnMap("OPERADATE", "E_PADIDIOGRAPH", DbType.DateTime, false, "", 10)]
		public DateTime Operadate
		{
			get
			{
				return this.operadate;
			}
			set
			{
				if (this.operadate != value)
				{
					this.operadate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "E_PADIDIOGRAPH", DbType.String, true, "", 0)]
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
		
		[ColumnMap("USERID", "E_PADIDIOGRAPH", DbType.String, false, "", 0)]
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
	}
}
