/*
 * Holds one row of the M_TEND_OBSTETRICS table as an EntityBase-derived object keyed by TENDID.
 * All twenty mapped columns, TENDTYPE included, are typed DbType.String and backed by string
 * fields, so values are kept as given with no parsing or range check here. Every setter compares
 * the new value with the stored one and stores it only when it differs. It then promotes EditState
 * from UnChanged to Modified unless the base flag _isInitalize is set, which lets values be filled
 * in without flagging the row.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	[TableMap("M_TEND_OBSTETRICS", "TENDID")]
	[Serializable]
	public class MTendObstetricsData : EntityBase
	{
		/// <summary>
		/// The key starts as an empty string and every other field as null, so a fresh instance has
		/// Tendid "" and all readings null.
		/// </summary>
		protected string tendid = string.Empty;
		protected string tenddetailid = null;
		protected string tendtype = null;
		/// <summary>
		/// An empty string is a value distinct from null, so assigning "" to any of these fields on
		/// a fresh instance counts as a change.
		/// </summary>
		protected string palaceend = null;
		protected string utreustexture = null;
		protected string limb = null;
		protected string lactation = null;
		protected string lochianormal = null;
		protected string lochia = null;
		protected string fetalheart = null;
		protected string fetalmovement = null;
		protected string contractionsdegree = null;
		protected string contractionsintermittent = null;
		protected string contractionscontinued = null;
		protected string cervix = null;
		protected string vaginawatercolor = null;
		protected string vaginawatermeasure = null;
		protected string vaginableedingcolor = null;
		protected string vaginableedingmeasure = null;
		protected string perinealwound = null;
		
		public MTendObstetricsData()
		{
			
		}
		
		/// <summary>
		/// Adds nothing to the base check, so an instance whose Tendid is still empty passes
		/// exactly when EntityBase.Validate does.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, the same string named in TableMap, regardless of field
			// values.
			return "M_TEND_OBSTETRICS";
		}
		
		/// <summary>
		/// Mapped with false as the fourth argument, unlike every other column here, matching the
		/// key named in TableMap.
		/// </summary>
		[ColumnMap("TENDID", "M_TEND_OBSTETRICS", DbType.String, false, "", 0)]
		public string Tendid
		{
			get
			{
				return this.tendid;
			}
			set
			{
				if (this.tendid != value)
				{
					this.tendid = value;
					// The value is stored before the state test, so a change made during the
					// _isInitalize phase is kept but leaves EditState as it was.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDDETAILID", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Tenddetailid
		{
			get
			{
				return this.tenddetailid;
			}
			set
			{
				if (this.tenddetailid != value)
				{
					this.tenddetailid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// In this table TENDTYPE is a string column, so values compare as text: "1" and "01"
		/// differ and count as a change.
		/// </summary>
		[ColumnMap("TENDTYPE", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Tendtype
		{
			get
			{
				return this.tendtype;
			}
			set
			{
				if (this.tendtype != value)
				{
					this.tendtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PALACEEND", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Palaceend
		{
			get
			{
				return this.palaceend;
			}
			set
			{
				// Assigning the current value again causes no store and no state change; only an
				// assignment that differs can promote EditState.
				if (this.palaceend != value)
				{
					this.palaceend = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UTREUSTEXTURE", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Utreustexture
		{
			get
			{
				return this.utreustexture;
			}
			set
			{
				if (this.utreustexture != value)
				{
					this.utreustexture = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LIMB", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Limb
		{
			get
			{
				return this.limb;
			}
			set
			{
				if (this.limb != value)
				{
					this.limb = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LACTATION", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Lactation
		{
			get
			{
				return this.lactation;
			}
			set
			{
				if (this.lactation != value)
				{
					this.lactation = value;
					// If EditState holds anything other than UnChanged, the new value is still
					// stored but the state is left alone, so this setter never overrides an
					// earlier state.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LOCHIANORMAL", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Lochianormal
		{
			get
			{
				return this.lochianormal;
			}
			set
			{
				if (this.lochianormal != value)
				{
					this.lochianormal = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LOCHIA", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Lochia
		{
			get
			{
				return this.lochia;
			}
			set
			{
				if (this.lochia != value)
				{
					this.lochia = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FETALHEART", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Fetalheart
		{
			get
			{
				return this.fetalheart;
			}
			set
			{
				// Example: with "140" stored, assigning "140 " with a trailing space is a change,
				// because strings compare character by character.
				if (this.fetalheart != value)
				{
					this.fetalheart = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FETALMOVEMENT", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Fetalmovement
		{
			get
			{
				return this.fetalmovement;
			}
			set
			{
				if (this.fetalmovement != value)
				{
					this.fetalmovement = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTRACTIONSDEGREE", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Contractionsdegree
		{
			get
			{
				return this.contractionsdegree;
			}
			set
			{
				if (this.contractionsdegree != value)
				{
					this.contractionsdegree = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTRACTIONSINTERMITTENT", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Contractionsintermittent
		{
			get
			{
				return this.contractionsintermittent;
			}
			set
			{
				if (this.contractionsintermittent != value)
				{
					this.contractionsintermittent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTRACTIONSCONTINUED", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Contractionscontinued
		{
			get
			{
				return this.contractionscontinued;
			}
			set
			{
				// Replacing null with "" stores the empty string and marks an UnChanged entity
				// Modified, since the two are not equal.
				if (this.contractionscontinued != value)
				{
					this.contractionscontinued = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CERVIX", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Cervix
		{
			get
			{
				return this.cervix;
			}
			set
			{
				if (this.cervix != value)
				{
					this.cervix = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VAGINAWATERCOLOR", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Vaginawatercolor
		{
			get
			{
				return this.vaginawatercolor;
			}
			set
			{
				if (this.vaginawatercolor != value)
				{
					this.vaginawatercolor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VAGINAWATERMEASURE", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Vaginawatermeasure
		{
			get
			{
				return this.vaginawatermeasure;
			}
			set
			{
				if (this.vaginawatermeasure != value)
				{
					this.vaginawatermeasure = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VAGINABLEEDINGCOLOR", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Vaginableedingcolor
		{
			get
			{
				return this.vaginableedingcolor;
			}
			set
			{
				if (this.vaginableedingcolor != value)
				{
					this.vaginableedingcolor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VAGINABLEEDINGMEASURE", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Vaginableedingmeasure
		{
			get
			{
				return this.vaginableedingmeasure;
			}
			set
			{
				if (this.vaginableedingmeasure != value)
				{
					this.vaginableedingmeasure = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the last mapped column. Like the rest except TENDID, it has true as the fourth
		/// argument.
		/// </summary>
		[ColumnMap("PERINEALWOUND", "M_TEND_OBSTETRICS", DbType.String, true, "", 0)]
		public string Perinealwound
		{
			get
			{
				return this.perinealwound;
			}
			set
			{
				if (this.perinealwound != value)
				{
					// Assigning null to clear a stored value is a change and marks an UnChanged
					// entity Modified, the same as any new text.
					this.perinealwound = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
