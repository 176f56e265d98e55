/*
 * Holds one row of the DR_CHILDBIRTHBABYCHECKLIST table as an entity object: TableMap names the
 * table and key, and each property's ColumnMap names its column and DbType. EditState and the
 * _isInitalize flag live in EntityBase. Every setter stores a value only when it differs from the
 * current one, then moves EditState from UnChanged to Modified unless _isInitalize is set.
 * Assignments made while that flag is on therefore leave the object's state untouched.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// Row of DR_CHILDBIRTHBABYCHECKLIST, keyed by CHECKID.
    /// </summary>
    [TableMap("DR_CHILDBIRTHBABYCHECKLIST", "CHECKID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class DRChildbirthbabychecklistData : EntityBase
	{
		/// <summary>
		/// Defaults are DateTime.MinValue for the date, 0 for each score and for Checkminutes, and
		/// null for strings except checkid, which starts empty. Writing a default back into a fresh
		/// object, such as 0 into Heartrate, is skipped and does not mark it Modified.
		/// </summary>
		protected DateTime annaldate = DateTime.MinValue;
		protected string annalman = null;
		protected int breathing = 0;
		protected string checkid = string.Empty;
		protected int checkminutes = 0;
		protected string childbirthid = null;
		protected int heartrate = 0;
		protected int muscletension = 0;
		protected int skincolor = 0;
		protected int stimulationreactions = 0;
		protected int totalscore = 0;
		
		public DRChildbirthbabychecklistData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks, so score ranges and the key are validated only as far as
		/// EntityBase.Validate does.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not field values, so every row prints the same text.
		/// </summary>
		public override string ToString()
		{
			return "DR_CHILDBIRTHBABYCHECKLIST";
		}
		
		[ColumnMap("ANNALDATE", "DR_CHILDBIRTHBABYCHECKLIST", DbType.DateTime, false, "", 10)]
		public DateTime Annaldate
		{
			get
			{
				return this.annaldate;
			}
			set
			{
				if (this.annaldate != value)
				{
					this.annaldate = value;
					// Only UnChanged moves to Modified; any other EditState is kept. Example: a
					// loaded row, with the flag cleared, gets a new Annaldate and becomes
					// Modified; a second edit keeps it Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ANNALMAN", "DR_CHILDBIRTHBABYCHECKLIST", DbType.String, true, "", 0)]
		public string Annalman
		{
			get
			{
				return this.annalman;
			}
			set
			{
				if (this.annalman != value)
				{
					this.annalman = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BREATHING", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Breathing
		{
			get
			{
				return this.breathing;
			}
			set
			{
				if (this.breathing != value)
				{
					this.breathing = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CHECKID is the key in TableMap and the only string column here with false as the fourth
		/// ColumnMap argument. Its setter still marks the object Modified like any other.
		/// </summary>
		[ColumnMap("CHECKID", "DR_CHILDBIRTHBABYCHECKLIST", DbType.String, false, "", 20)]
		public string Checkid
		{
			get
			{
				return this.checkid;
			}
			set
			{
				if (this.checkid != value)
				{
					this.checkid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKMINUTES", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Checkminutes
		{
			get
			{
				return this.checkminutes;
			}
			set
			{
				if (this.checkminutes != value)
				{
					this.checkminutes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHILDBIRTHID", "DR_CHILDBIRTHBABYCHECKLIST", DbType.String, true, "", 0)]
		public string Childbirthid
		{
			get
			{
				return this.childbirthid;
			}
			set
			{
				if (this.childbirthid != value)
				{
					this.childbirthid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEARTRATE", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Heartrate
		{
			get
			{
				return this.heartrate;
			}
			set
			{
				if (this.heartrate != value)
				{
					this.heartrate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MUSCLETENSION", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Muscletension
		{
			get
			{
				return this.muscletension;
			}
			set
			{
				if (this.muscletension != value)
				{
					this.muscletension = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SKINCOLOR", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Skincolor
		{
			get
			{
				return this.skincolor;
			}
			set
			{
				if (this.skincolor != value)
				{
					this.skincolor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STIMULATIONREACTIONS", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Stimulationreactions
		{
			get
			{
				return this.stimulationreactions;
			}
			set
			{
				if (this.stimulationreactions != value)
				{
					this.stimulationreactions = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Totalscore is stored as given: nothing here sums the five part scores. After changing
		/// one, a caller must set Totalscore itself if the two should agree; part scores of 2, 2,
		/// 1, 2 and 2 do not turn it into 9.
		/// </summary>
		[ColumnMap("TOTALSCORE", "DR_CHILDBIRTHBABYCHECKLIST", DbType.Int32, false, "", 4)]
		public int Totalscore
		{
			get
			{
				return this.totalscore;
			}
			set
			{
				if (this.totalscore != value)
				{
					this.totalscore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
