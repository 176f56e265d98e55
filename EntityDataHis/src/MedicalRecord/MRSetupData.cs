/*
 * Holds one MR_SETUP row, keyed by ID, as a serializable entity with a setting name, a group name
 * and a nullable index. Its setters store only differing values and mark the entity Modified when
 * it was UnChanged and not initialising.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalRecord
{
	[TableMap("MR_SETUP", "ID")]
	[Serializable]
	public class MRSetupData : EntityBase
	{
		/// <summary>
		/// The string key starts as string.Empty; the other fields start null.
		/// </summary>
		protected string id = string.Empty;
		protected string setname = null;
		protected string groupname = null;
		protected int? setupindex = null;
		
		public MRSetupData()
		{
			
		}
		
		/// <summary>
		/// Returns the base result unchanged; no checks on Setname or Setupindex are added.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name for every instance.
		/// </summary>
		public override string ToString()
		{
			return "MR_SETUP";
		}
		
		[ColumnMap("ID", "MR_SETUP", DbType.String, false, "", 0)]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				if (this.id != value)
				{
					this.id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SETNAME", "MR_SETUP", DbType.String, true, "", 0)]
		public string Setname
		{
			get
			{
				return this.setname;
			}
			set
			{
				if (this.setname != value)
				{
					this.setname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GROUPNAME", "MR_SETUP", DbType.String, true, "", 0)]
		public string Groupname
		{
			get
			{
				return this.groupname;
			}
			set
			{
				if (this.groupname != value)
				{
					this.groupname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SETUPINDEX", "MR_SETUP", DbType.Int32, true, "", 0)]
		public int? Setupindex
		{
			get
			{
				return this.setupindex;
			}
			set
			{
				// Null and 0 differ for int?, so the first index assigned, even 0, counts as an
				// edit.
				if (this.setupindex != value)
				{
					this.setupindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
