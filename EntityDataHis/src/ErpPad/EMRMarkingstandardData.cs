/*
 * Holds one EMR_MARKINGSTANDARD row as an EntityBase subclass whose identity, per TableMap, is the
 * pair STANDARDID and STENCILID. Each property keeps its value in a protected backing field. A
 * setter acts only when the new value differs from the stored one, and then moves EditState from
 * UnChanged to Modified unless _isInitalize is set. Nine of the ten properties carry a ColumnMap
 * giving column name, DbType and size; Projectname has none. Validate adds no checks to the base,
 * and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of EMR_MARKINGSTANDARD, keyed by STANDARDID, STENCILID.
    /// </summary>
    [TableMap("EMR_MARKINGSTANDARD", "STANDARDID", "STENCILID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EMRMarkingstandardData : EntityBase
	{
		/// <summary>
		/// Numeric fields start at 0 and optional text fields at null; only the two key fields
		/// below start as string.Empty.
		/// </summary>
		protected string content = null;
		protected int isindividualveto = 0;
		protected string projectname = null;
		protected decimal score = 0;
		protected string scoreexplain = null;
		protected string scoreunits = null;
		/// <summary>
		/// First key part; starting at string.Empty rather than null means a fresh instance never
		/// returns null for either key property.
		/// </summary>
		protected string standardid = string.Empty;
		protected int standardindex = 0;
		protected string stencilid = string.Empty;
		protected string vetotype = null;
		
		public EMRMarkingstandardData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, the same text as the first TableMap argument, not anything
			// built from the row's values.
			return "EMR_MARKINGSTANDARD";
		}
		
		[ColumnMap("CONTENT", "EMR_MARKINGSTANDARD", DbType.String, true, "", 400)]
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				// Strings compare by content, so assigning equal text leaves both the field and
				// EditState untouched; null versus an empty string does count as a change.
				if (this.content != value)
				{
					this.content = value;
					// Only UnChanged is promoted to Modified, and never while _isInitalize is set;
					// an entity already in any other state keeps that state.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISINDIVIDUALVETO", "EMR_MARKINGSTANDARD", DbType.Int32, false, "", 4)]
		public int Isindividualveto
		{
			get
			{
				return this.isindividualveto;
			}
			set
			{
				if (this.isindividualveto != value)
				{
					this.isindividualveto = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike every other property in this class, Projectname has no ColumnMap attribute, yet
		/// its setter still marks the entity Modified.
		/// </summary>
		public string Projectname
		{
			get
			{
				return this.projectname;
			}
			set
			{
				if (this.projectname != value)
				{
					this.projectname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SCORE", "EMR_MARKINGSTANDARD", DbType.Decimal, false, "", 18)]
		public decimal Score
		{
			get
			{
				return this.score;
			}
			set
			{
				// Decimal equality ignores scale: with score 5.0, assigning 5.00 compares equal,
				// so the field keeps 5.0 and EditState does not move.
				if (this.score != value)
				{
					this.score = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SCOREEXPLAIN", "EMR_MARKINGSTANDARD", DbType.String, true, "", 0)]
		public string Scoreexplain
		{
			get
			{
				return this.scoreexplain;
			}
			set
			{
				if (this.scoreexplain != value)
				{
					this.scoreexplain = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SCOREUNITS", "EMR_MARKINGSTANDARD", DbType.String, true, "", 0)]
		public string Scoreunits
		{
			get
			{
				return this.scoreunits;
			}
			set
			{
				if (this.scoreunits != value)
				{
					this.scoreunits = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Changing either key part on an UnChanged entity marks it Modified exactly like an
		/// ordinary column.
		/// </summary>
		[ColumnMap("STANDARDID", "EMR_MARKINGSTANDARD", DbType.String, false, "", 0)]
		public string Standardid
		{
			get
			{
				return this.standardid;
			}
			set
			{
				if (this.standardid != value)
				{
					this.standardid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STANDARDINDEX", "EMR_MARKINGSTANDARD", DbType.Int32, false, "", 4)]
		public int Standardindex
		{
			get
			{
				return this.standardindex;
			}
			set
			{
				if (this.standardindex != value)
				{
					this.standardindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STENCILID", "EMR_MARKINGSTANDARD", DbType.String, false, "", 0)]
		public string Stencilid
		{
			get
			{
				return this.stencilid;
			}
			set
			{
				if (this.stencilid != value)
				{
					this.stencilid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VETOTYPE", "EMR_MARKINGSTANDARD", DbType.String, true, "", 0)]
		public string Vetotype
		{
			get
			{
				return this.vetotype;
			}
			set
			{
				if (this.vetotype != value)
				{
					this.vetotype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
