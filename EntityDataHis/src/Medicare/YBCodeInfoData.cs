/*
 * Maps a row of YB_CODE_INFO onto an EntityBase subclass keyed by MEDICARETYPE, CLASSCODE and CODE
 * together. Each property setter stores a differing value and, outside initialisation, promotes
 * EditState from UnChanged to Modified, leaving other states alone. Validate only returns the base
 * result, and ToString yields the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	[TableMap("YB_CODE_INFO", "MEDICARETYPE", "CLASSCODE", "CODE")]
	[Serializable]
	public class YBCodeInfoData : EntityBase
	{
		/// <summary>
		/// The key fields start at 0 or an empty string and the name fields at null, so a new
		/// entity already has a complete, if blank, composite key.
		/// </summary>
		protected int medicaretype = 0;
		protected string classcode = string.Empty;
		protected string classname = null;
		protected string code = string.Empty;
		protected string codename = null;
		
		public YBCodeInfoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "YB_CODE_INFO";
		}
		
		/// <summary>
		/// Declared DbType.Int32 to match the int property; the fourth ColumnMap argument is false
		/// on all three key columns and true on CLASSNAME and CODENAME.
		/// </summary>
		[ColumnMap("MEDICARETYPE", "YB_CODE_INFO", DbType.Int32, false, "", 0)]
		public int Medicaretype
		{
			get
			{
				return this.medicaretype;
			}
			set
			{
				// Because the field starts at 0, setting 0 on a fresh entity is no change and
				// leaves EditState untouched.
				if (this.medicaretype != value)
				{
					this.medicaretype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLASSCODE", "YB_CODE_INFO", DbType.String, false, "", 0)]
		public string Classcode
		{
			get
			{
				return this.classcode;
			}
			set
			{
				if (this.classcode != value)
				{
					this.classcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLASSNAME", "YB_CODE_INFO", DbType.String, true, "", 0)]
		public string Classname
		{
			get
			{
				return this.classname;
			}
			set
			{
				if (this.classname != value)
				{
					this.classname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CODE", "YB_CODE_INFO", DbType.String, false, "", 0)]
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				if (this.code != value)
				{
					this.code = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CODENAME", "YB_CODE_INFO", DbType.String, true, "", 0)]
		public string Codename
		{
			get
			{
				return this.codename;
			}
			set
			{
				if (this.codename != value)
				{
					this.codename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
