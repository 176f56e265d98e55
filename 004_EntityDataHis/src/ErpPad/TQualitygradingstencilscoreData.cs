using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of T_QUALITYGRADINGSTENCILSCORE, keyed by STENCILID.
    /// </summary>
    [TableMap("T_QUALITYGRADINGSTENCILSCORE", "STENCILID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TQualitygradingstencilscoreData : EntityBase
	{
		protected string basicrequirements = null;
		protected DateTime createtime = DateTime.MinValue;
		protected string createuser = null;
		protected int projectindex = 0;
		protected string projectname = null;
		protected decimal score = 0;
		protected string scoreid = null;
		protected string stencilid = string.Empty;
		
		public TQualitygradingstencilscoreData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks beyond the base rules.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the same table name as the TableMap attribute.
		/// </summary>
		public override string ToString()
		{
			return "T_QUALITYGRADINGSTENCILSCORE";
		}
		
		[ColumnMap("BASICREQUIREMENTS", "T_QUALITYGRADINGSTENCILSCORE", DbType.String, true, "", 0)]
		public string Basicrequirements
		{
			get
			{
				return this.basicrequirements;
			}
			set
			{
				if (this.basicrequirements != value)
				{
					this.basicrequirements = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATETIME", "T_QUALITYGRADINGSTENCILSCORE", DbType.DateTime, false, "", 10)]
		public DateTime Createtime
		{
			get
			{
				return this.createtime;
			}
			set
			{
				if (this.createtime != value)
				{
					this.createtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATEUSER", "T_QUALITYGRADINGSTENCILSCORE", DbType.String, true, "", 0)]
		public string Createuser
		{
			get
			{
				return this.createuser;
			}
			set
			{
				if (this.createuser != value)
				{
					this.createuser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROJECTINDEX", "T_QUALITYGRADINGSTENCILSCORE", DbType.Int32, false, "", 4)]
		public int Projectindex
		{
			get
			{
				return this.projectindex;
			}
			set
			{
				if (this.projectindex != value)
				{
					this.projectindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROJECTNAME", "T_QUALITYGRADINGSTENCILSCORE", DbType.String, true, "", 0)]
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
		
		[ColumnMap("SCORE", "T_QUALITYGRADINGSTENCILSCORE", DbType.Decimal, false, "", 18)]
		public decimal Score
		{
			get
			{
				return this.score;
			}
			set
			{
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
		
		[ColumnMap("SCOREID", "T_QUALITYGRADINGSTENCILSCORE", DbType.String, true, "", 0)]
		public string Scoreid
		{
			get
			{
				return this.scoreid;
			}
			set
			{
				if (this.scoreid != value)
				{
					this.scoreid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STENCILID", "T_QUALITYGRADINGSTENCILSCORE", DbType.String, false, "", 0)]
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
	}
}
