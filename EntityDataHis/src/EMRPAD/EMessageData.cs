/*
 * Holds one E_MESSAGE row: a string key, several string columns and two DateTime columns. Each
 * setter writes its field only when the new value differs. After such a write, if _isInitalize is
 * false, it turns an UnChanged EditState into Modified. Validate forwards to the base rule, and
 * ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_MESSAGE, keyed by MESSAGEID.
    /// </summary>
    [TableMap("E_MESSAGE", "MESSAGEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EMessageData : EntityBase
	{
		/// <summary>
		/// Most string fields start as null, while the key messageid starts as string.Empty. Both
		/// DateTime fields start at DateTime.MinValue and keep that value until they are set.
		/// </summary>
		protected string content = null;
		protected string fromer = null;
		protected string isreaded = null;
		protected string messageid = string.Empty;
		protected string receiver = null;
		protected string recontent = null;
		protected DateTime resendtime = DateTime.MinValue;
		protected DateTime sendtime = DateTime.MinValue;
		
		public EMessageData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_MESSAGE";
		}
		
		/// <summary>
		/// CONTENT is the only column here whose last ColumnMap argument is 400; the other string
		/// columns pass 0. The setter does not trim or check the text against it.
		/// </summary>
		[ColumnMap("CONTENT", "E_MESSAGE", DbType.String, true, "", 400)]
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
		
		[ColumnMap("FROMER", "E_MESSAGE", DbType.String, true, "", 0)]
		public string Fromer
		{
			get
			{
				return this.fromer;
			}
			set
			{
				if (this.fromer != value)
				{
					this.fromer = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isreaded is typed as a string, not a bool, and the setter accepts any text, including
		/// null.
		/// </summary>
		[ColumnMap("ISREADED", "E_MESSAGE", DbType.String, true, "", 0)]
		public string Isreaded
		{
			get
			{
				return this.isreaded;
			}
			set
			{
				if (this.isreaded != value)
				{
					this.isreaded = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MESSAGEID", "E_MESSAGE", DbType.String, false, "", 0)]
		public string Messageid
		{
			get
			{
				return this.messageid;
			}
			set
			{
				// Changing the key through this setter is tracked like any other column: an
				// UnChanged entity simply becomes Modified.
				if (this.messageid != value)
				{
					this.messageid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECEIVER", "E_MESSAGE", DbType.String, true, "", 0)]
		public string Receiver
		{
			get
			{
				return this.receiver;
			}
			set
			{
				if (this.receiver != value)
				{
					this.receiver = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECONTENT", "E_MESSAGE", DbType.String, true, "", 0)]
		public string Recontent
		{
			get
			{
				return this.recontent;
			}
			set
			{
				if (this.recontent != value)
				{
					this.recontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DateTime != compares ticks, so writing the same instant is ignored. Any different value,
		/// including a return to MinValue, marks the entity Modified.
		/// </summary>
		[ColumnMap("RESENDTIME", "E_MESSAGE", DbType.DateTime, false, "", 10)]
		public DateTime Resendtime
		{
			get
			{
				return this.resendtime;
			}
			set
			{
				if (this.resendtime != value)
				{
					this.resendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SENDTIME", "E_MESSAGE", DbType.DateTime, false, "", 10)]
		public DateTime Sendtime
		{
			get
			{
				return this.sendtime;
			}
			set
			{
				if (this.sendtime != value)
				{
					this.sendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
