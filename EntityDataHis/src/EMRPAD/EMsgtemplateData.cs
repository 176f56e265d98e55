/*
 * Maps one E_MSGTEMPLATE row, keyed by TEMPLATEID, onto an EntityBase object, with each column
 * bound to a property by ColumnMapAttribute. Every setter stores a value only when it differs from
 * the current one. It then marks the entity Modified if it was UnChanged and _isInitalize is not
 * set. Validate and ToString only return the base check and the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
	[TableMapAttribute("E_MSGTEMPLATE", new string[]{"TEMPLATEID"})]
	[Serializable]
	public class EMsgtemplateData : EntityBase
	{

		public EMsgtemplateData():base()
		{
		}

		public override bool Validate()
		{
			bool isValidate = base.Validate();
			return isValidate;
		}

		public override string ToString()
		{
			return "E_MSGTEMPLATE";
		}

		// All columns except TEMPLATEID start as null; the key starts as an empty string, and its
		// ColumnMapAttribute is the only one here whose fourth argument is false.
		protected string codeno = null;
		protected string content = null;
		protected string ower = null;
		protected string spellno = null;
		protected string strokeno = null;
		protected string templateid = string.Empty;
		[ColumnMapAttribute("CODENO", "E_MSGTEMPLATE", DbType.String, true, "", 10)]
		public string Codeno{
			get{return codeno;}
			set
            {
				// Assigning an equal value does nothing. For example, with EditState UnChanged,
				// setting Codeno from "A" to "A" keeps UnChanged, and "A" to "B" gives Modified.
				// Setting it back to "A" leaves it Modified, because no setter ever reverts the
				// state.
				if (this.codeno != value)
                {
					this.codeno = value;

					// While _isInitalize is set, the value is stored without touching EditState,
					// and states other than UnChanged are kept as they are.
					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("CONTENT", "E_MSGTEMPLATE", DbType.String, true, "", 300)]
		public string Content{
			get{return content;}
			set
            {
				if (this.content != value)
                {
					this.content = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("OWER", "E_MSGTEMPLATE", DbType.String, true, "", 10)]
		public string Ower{
			get{return ower;}
			set
            {
				if (this.ower != value)
                {
					this.ower = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("SPELLNO", "E_MSGTEMPLATE", DbType.String, true, "", 10)]
		public string Spellno{
			get{return spellno;}
			set
            {
				if (this.spellno != value)
                {
					this.spellno = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("STROKENO", "E_MSGTEMPLATE", DbType.String, true, "", 10)]
		public string Strokeno{
			get{return strokeno;}
			set
            {
				if (this.strokeno != value)
                {
					this.strokeno = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("TEMPLATEID", "E_MSGTEMPLATE", DbType.String, false, "", 20)]
		public string Templateid{
			get{return templateid;}
			set
            {
				if (this.templateid != value)
                {
					this.templateid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
	}
}
