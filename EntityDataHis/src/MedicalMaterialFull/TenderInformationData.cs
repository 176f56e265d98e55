/*
 * Represents one T_TENDERINFORMATION row, keyed by TENDERINFONO, that links a supplier, a tender
 * category and a goods id with tender and supply dates, a unit price, a state number and archive
 * details. All of these are plain column-bound properties; each setter stores a value only when it
 * differs from the current one, and then switches EditState from UnChanged to Modified unless
 * _isInitalize is set. The entity does not check how the fields relate to one another, so date
 * order and price range are left to callers or to EntityBase.Validate.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// TENDERINFONO is the key; Supplierno, Tendercategoryno and Goodsid are ordinary nullable
	/// columns here.
	/// </summary>
	[TableMap("T_TENDERINFORMATION", "TENDERINFONO")]
	[Serializable]
	public class TenderInformationData : EntityBase
	{
		/// <summary>
		/// The key defaults to string.Empty; every other field starts null.
		/// </summary>
		protected string tenderinfono = string.Empty;
		protected string supplierno = null;
		protected string tendercategoryno = null;
		protected string goodsid = null;
		/// <summary>
		/// Three separate nullable dates, each compared on its own when set.
		/// </summary>
		protected DateTime? tenderdate = null;
		protected DateTime? supplystartdate = null;
		protected DateTime? supplystopdate = null;
		/// <summary>
		/// Nullable decimal bound as DbType.Decimal, so an unset price stays null rather than 0.
		/// </summary>
		protected decimal? singleprice = null;
		protected int? state = null;
		protected string archiveno = null;
		protected string remarks = null;
		
		public TenderInformationData()
		{
			
		}
		
		/// <summary>
		/// No rule here ties Supplystartdate to Supplystopdate; only the base checks run.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_TENDERINFORMATION";
		}
		
		[ColumnMap("TENDERINFONO", "T_TENDERINFORMATION", DbType.String, false, "", 0)]
		public string Tenderinfono
		{
			get
			{
				return this.tenderinfono;
			}
			set
			{
				if (this.tenderinfono != value)
				{
					this.tenderinfono = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLIERNO", "T_TENDERINFORMATION", DbType.String, true, "", 0)]
		public string Supplierno
		{
			get
			{
				return this.supplierno;
			}
			set
			{
				if (this.supplierno != value)
				{
					this.supplierno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDERCATEGORYNO", "T_TENDERINFORMATION", DbType.String, true, "", 0)]
		public string Tendercategoryno
		{
			get
			{
				return this.tendercategoryno;
			}
			set
			{
				if (this.tendercategoryno != value)
				{
					this.tendercategoryno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GOODSID", "T_TENDERINFORMATION", DbType.String, true, "", 0)]
		public string Goodsid
		{
			get
			{
				return this.goodsid;
			}
			set
			{
				if (this.goodsid != value)
				{
					this.goodsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDERDATE", "T_TENDERINFORMATION", DbType.DateTime, true, "", 0)]
		public DateTime? Tenderdate
		{
			get
			{
				return this.tenderdate;
			}
			set
			{
				if (this.tenderdate != value)
				{
					this.tenderdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLYSTARTDATE", "T_TENDERINFORMATION", DbType.DateTime, true, "", 0)]
		public DateTime? Supplystartdate
		{
			get
			{
				return this.supplystartdate;
			}
			set
			{
				if (this.supplystartdate != value)
				{
					this.supplystartdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLYSTOPDATE", "T_TENDERINFORMATION", DbType.DateTime, true, "", 0)]
		public DateTime? Supplystopdate
		{
			get
			{
				return this.supplystopdate;
			}
			set
			{
				// Setting Supplystopdate earlier than Supplystartdate is accepted and stored like
				// any other change.
				if (this.supplystopdate != value)
				{
					this.supplystopdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SINGLEPRICE", "T_TENDERINFORMATION", DbType.Decimal, true, "", 0)]
		public decimal? Singleprice
		{
			get
			{
				return this.singleprice;
			}
			set
			{
				// Decimal equality ignores trailing zeros: with 12.50m stored, assigning 12.5m
				// compares equal, so 12.50m is kept and EditState stays UnChanged.
				if (this.singleprice != value)
				{
					this.singleprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STATE", "T_TENDERINFORMATION", DbType.Int32, true, "", 0)]
		public int? State
		{
			get
			{
				return this.state;
			}
			set
			{
				// State is a bare nullable int; any value is stored, and going from null to 0
				// counts as a change.
				if (this.state != value)
				{
					this.state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ARCHIVENO", "T_TENDERINFORMATION", DbType.String, true, "", 0)]
		public string Archiveno
		{
			get
			{
				return this.archiveno;
			}
			set
			{
				if (this.archiveno != value)
				{
					this.archiveno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARKS", "T_TENDERINFORMATION", DbType.String, true, "", 0)]
		public string Remarks
		{
			get
			{
				return this.remarks;
			}
			set
			{
				// The last setter shares the same pattern: no state change while _isInitalize is
				// true.
				if (this.remarks != value)
				{
					this.remarks = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
