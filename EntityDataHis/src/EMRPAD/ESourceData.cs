/*
 * Maps one E_SOURCE row, keyed by the pair GRADEID and PADNAMEID, onto an EntityBase object whose
 * properties are bound to columns by ColumnMapAttribute. Each setter writes only a changed value.
 * It then moves EditState from UnChanged to Modified unless _isInitalize is set. Validate only
 * forwards to the base check, and ToString returns the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
	[TableMapAttribute("E_SOURCE", new string[]{"GRADEID","PADNAMEID"})]
	[Serializable]
	public class ESourceData : EntityBase
	{

		public ESourceData():base()
		{
		}

		public override bool Validate()
		{
			bool isValidate = base.Validate();
			return isValidate;
		}

		public override string ToString()
		{
			return "E_SOURCE";
		}

		// Unset fields keep these defaults: empty strings for both key parts and the grader,
		// DateTime.MinValue for the grade time, and 0 for the score.
		protected string gradeid = string.Empty;
		protected string grader = string.Empty;
		protected DateTime gradetime = DateTime.MinValue;
		protected string padnameid = string.Empty;
		protected int source = 0;
		/// <summary>
		/// 评分项ID
		/// </summary>
		[ColumnMapAttribute("GRADEID", "E_SOURCE", DbType.String, false, "评分项ID", 10)]
		public string Gradeid{
			get{return gradeid;}
			set
            {
				if (this.gradeid != value)
                {
					this.gradeid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 评分人
		/// </summary>
		[ColumnMapAttribute("GRADER", "E_SOURCE", DbType.String, false, "评分人", 30)]
		public string Grader{
			get{return grader;}
			set
            {
				if (this.grader != value)
                {
					this.grader = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 评分时间
		/// </summary>
		[ColumnMapAttribute("GRADETIME", "E_SOURCE", DbType.DateTime, false, "评分时间", 10)]
		public DateTime Gradetime{
			get{return gradetime;}
			set
            {
				// DateTime inequality compares only ticks, so assigning the same instant with a
				// different Kind counts as no change and leaves EditState alone.
				if (this.gradetime != value)
                {
					this.gradetime = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 病历ID
		/// </summary>
		[ColumnMapAttribute("PADNAMEID", "E_SOURCE", DbType.String, false, "病历ID", 10)]
		public string Padnameid{
			get{return padnameid;}
			set
            {
				if (this.padnameid != value)
                {
					this.padnameid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 所得分数
		/// </summary>
		[ColumnMapAttribute("SOURCE", "E_SOURCE", DbType.Int32, false, "所得分数", 4)]
		public int Source{
			get{return source;}
			set
            {
				// Source is a plain int. Setting it from the default 0 to 0 leaves the state
				// untouched, while 0 to 85 marks an UnChanged entity Modified.
				if (this.source != value)
                {
					this.source = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
	}
}
