/*
 * An entity for one DR_FIRSTVISITRECORD row, keyed by BIRTHREGISTRATION in its TableMap attribute.
 * Its typed fields are exposed through properties whose ColumnMap attributes give the column name,
 * the table, a DbType and further arguments. Every setter follows one pattern: it does nothing
 * when the new value equals the stored one. Otherwise it stores the value, and sets EditState to
 * Modified only when _isInitalize is false and EditState is UnChanged. Getters return the field as
 * stored.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
	[Serializable]
	[TableMap("DR_FIRSTVISITRECORD", new string[] {"BIRTHREGISTRATION"})]
	public class DRFirstvisitrecordData : EntityBase
	{
		#region Fileds
		// Numeric fields start at zero and DateTime fields at DateTime.MinValue. A getter alone
		// cannot tell an unset value from a stored zero or minimum.
		protected decimal animalheat = new decimal(0);
		// String fields whose ColumnMap passes true start as null, and those passing false start
		// as string.Empty. Setting "" on a null field, or null on an empty one, counts as a
		// change.
		protected string anuscuntinspect = null;
		protected string birthregistration = string.Empty;
		protected string bloodpressure = string.Empty;
		protected string caul = null;
		protected string cervical = null;
		protected string cervicaldilatation = null;
		protected DateTime contractiontime = DateTime.MinValue;
		protected int fetalheart = 0;
		protected string fetalposition = null;
		protected int fetalweight = 0;
		protected string fetalyieldfrequency = string.Empty;
		protected DateTime firstvisittime = DateTime.MinValue;
		protected string presentationheight = null;
		protected string presentationpart = null;
		protected int pulse = 0;
		protected DateTime ruptureofmembranestime = DateTime.MinValue;
		protected string scrutator = string.Empty;
		protected string uterinecontraction = string.Empty;
		// This field maps to the lowercase column name atTimes, while the other columns use
		// uppercase names.
		protected int atTimes = 0;
		#endregion
		#region Constructors
		public DRFirstvisitrecordData() : base() {}
		#endregion
		#region Methods
		public override bool Validate()
		{
			// No checks are added here, so the result is whatever base.Validate returns.
			bool blRet = base.Validate();

			return blRet;
		}
		public override string ToString()
		{
			// Returns the table name, the same one given in the TableMap attribute, rather than
			// any field values.
			return "DR_FIRSTVISITRECORD";
		}
		/// <summary>
		/// AtTimes
		/// </summary>
		[ColumnMap("atTimes", "DR_FIRSTVISITRECORD", DbType.Int32, false, "孕次", 4)]
		public int AtTimes
		{
			set
			{
				// Worked case: take an UnChanged entity with _isInitalize false. Setting AtTimes
				// from 0 to 2 stores 2 and makes EditState Modified. Setting 2 again skips the
				// whole block and leaves EditState untouched.
				if (atTimes != value)
				{
					atTimes = value;
					// While _isInitalize is true, values are stored without marking the entity as
					// modified.
					if (!_isInitalize)
					{
						// Only UnChanged is promoted. An entity already in another EditState keeps
						// it, so a later assignment never overwrites that state.
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return atTimes;
			}
		}
		/// <summary>
		/// Animalheat
		/// </summary>
		[ColumnMap("ANIMALHEAT", "DR_FIRSTVISITRECORD", DbType.Decimal, false, "体温", 4)]
		public decimal Animalheat
		{
			set
			{
				// Decimal comparison is by numeric value, so 36.5 and 36.50 are equal and
				// assigning one over the other changes nothing.
				if (animalheat != value)
				{
					animalheat = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return animalheat;
			}
		}
		/// <summary>
		/// Anuscuntinspect
		/// </summary>
		[ColumnMap("ANUSCUNTINSPECT", "DR_FIRSTVISITRECORD", DbType.String, true, "肛阴查", 12)]
		public string Anuscuntinspect
		{
			set
			{
				// String != compares contents, so assigning an equal but separate string instance
				// is not a change.
				if (anuscuntinspect != value)
				{
					anuscuntinspect = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return anuscuntinspect;
			}
		}
		/// <summary>
		/// Birthregistration
		/// </summary>
		[ColumnMap("BIRTHREGISTRATION", "DR_FIRSTVISITRECORD", DbType.String, false, "分娩登记号", 20)]
		public string Birthregistration
		{
			set
			{
				// The key column is tracked like the others: changing it on an UnChanged entity
				// sets EditState to Modified.
				if (birthregistration != value)
				{
					birthregistration = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return birthregistration;
			}
		}
		/// <summary>
		/// Bloodpressure
		/// </summary>
		[ColumnMap("BLOODPRESSURE", "DR_FIRSTVISITRECORD", DbType.String, false, "血压", 12)]
		public string Bloodpressure
		{
			set
			{
				if (bloodpressure != value)
				{
					bloodpressure = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return bloodpressure;
			}
		}
		/// <summary>
		/// Caul
		/// </summary>
		[ColumnMap("CAUL", "DR_FIRSTVISITRECORD", DbType.String, true, "胎膜", 12)]
		public string Caul
		{
			set
			{
				if (caul != value)
				{
					caul = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return caul;
			}
		}
		/// <summary>
		/// Cervical
		/// </summary>
		[ColumnMap("CERVICAL", "DR_FIRSTVISITRECORD", DbType.String, true, "宫颈", 12)]
		public string Cervical
		{
			set
			{
				if (cervical != value)
				{
					cervical = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return cervical;
			}
		}
		/// <summary>
		/// Cervicaldilatation
		/// </summary>
		[ColumnMap("CERVICALDILATATION", "DR_FIRSTVISITRECORD", DbType.String, true, "宫口", 12)]
		public string Cervicaldilatation
		{
			set
			{
				if (cervicaldilatation != value)
				{
					cervicaldilatation = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return cervicaldilatation;
			}
		}
		/// <summary>
		/// Contractiontime
		/// </summary>
		[ColumnMap("CONTRACTIONTIME", "DR_FIRSTVISITRECORD", DbType.DateTime, false, "宫缩时间", 10)]
		public DateTime Contractiontime
		{
			set
			{
				// DateTime equality compares ticks only, so the same clock time with a different
				// Kind is not treated as a change.
				if (contractiontime != value)
				{
					contractiontime = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return contractiontime;
			}
		}
		/// <summary>
		/// Fetalheart
		/// </summary>
		[ColumnMap("FETALHEART", "DR_FIRSTVISITRECORD", DbType.Int32, false, "胎心", 4)]
		public int Fetalheart
		{
			set
			{
				// Int32 fields compare by value, and they start at 0, so assigning 0 to a fresh
				// entity changes nothing.
				if (fetalheart != value)
				{
					fetalheart = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return fetalheart;
			}
		}
		/// <summary>
		/// Fetalposition
		/// </summary>
		[ColumnMap("FETALPOSITION", "DR_FIRSTVISITRECORD", DbType.String, true, "胎位", 12)]
		public string Fetalposition
		{
			set
			{
				if (fetalposition != value)
				{
					fetalposition = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return fetalposition;
			}
		}
		/// <summary>
		/// Fetalweight
		/// </summary>
		[ColumnMap("FETALWEIGHT", "DR_FIRSTVISITRECORD", DbType.Int32, false, "胎儿大小", 4)]
		public int Fetalweight
		{
			set
			{
				if (fetalweight != value)
				{
					fetalweight = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return fetalweight;
			}
		}
		/// <summary>
		/// Fetalyieldfrequency
		/// </summary>
		[ColumnMap("FETALYIELDFREQUENCY", "DR_FIRSTVISITRECORD", DbType.String, false, "胎产次", 12)]
		public string Fetalyieldfrequency
		{
			set
			{
				if (fetalyieldfrequency != value)
				{
					fetalyieldfrequency = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return fetalyieldfrequency;
			}
		}
		/// <summary>
		/// Firstvisittime
		/// </summary>
		[ColumnMap("FIRSTVISITTIME", "DR_FIRSTVISITRECORD", DbType.DateTime, false, "初诊时间", 10)]
		public DateTime Firstvisittime
		{
			set
			{
				// A fresh entity holds DateTime.MinValue here, so assigning DateTime.MinValue
				// leaves EditState as it is.
				if (firstvisittime != value)
				{
					firstvisittime = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return firstvisittime;
			}
		}
		/// <summary>
		/// Presentationheight
		/// </summary>
		[ColumnMap("PRESENTATIONHEIGHT", "DR_FIRSTVISITRECORD", DbType.String, true, "先露高低", 12)]
		public string Presentationheight
		{
			set
			{
				if (presentationheight != value)
				{
					presentationheight = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return presentationheight;
			}
		}
		/// <summary>
		/// Presentationpart
		/// </summary>
		[ColumnMap("PRESENTATIONPART", "DR_FIRSTVISITRECORD", DbType.String, true, "先露部", 12)]
		public string Presentationpart
		{
			set
			{
				// Presentationpart starts as null, so until it is set the getter returns null
				// rather than an empty string.
				if (presentationpart != value)
				{
					presentationpart = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return presentationpart;
			}
		}
		/// <summary>
		/// Pulse
		/// </summary>
		[ColumnMap("PULSE", "DR_FIRSTVISITRECORD", DbType.Int32, false, "脉搏", 4)]
		public int Pulse
		{
			set
			{
				// Same pattern: setting Pulse from 0 to 80 on an UnChanged entity gives Modified,
				// and a later change from 80 to 90 keeps Modified.
				if (pulse != value)
				{
					pulse = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return pulse;
			}
		}
		/// <summary>
		/// Ruptureofmembranestime
		/// </summary>
		[ColumnMap("RUPTUREOFMEMBRANESTIME", "DR_FIRSTVISITRECORD", DbType.DateTime, false, "破水时间", 10)]
		public DateTime Ruptureofmembranestime
		{
			set
			{
				// Ruptureofmembranestime also starts at DateTime.MinValue, and the getter returns
				// that value until a different time is assigned.
				if (ruptureofmembranestime != value)
				{
					ruptureofmembranestime = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return ruptureofmembranestime;
			}
		}
		/// <summary>
		/// Scrutator
		/// </summary>
		[ColumnMap("SCRUTATOR", "DR_FIRSTVISITRECORD", DbType.String, false, "检查者", 16)]
		public string Scrutator
		{
			set
			{
				// Scrutator starts as string.Empty, so assigning null counts as a change, and the
				// getter returns null afterwards.
				if (scrutator != value)
				{
					scrutator = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return scrutator;
			}
		}
		/// <summary>
		/// Uterinecontraction
		/// </summary>
		[ColumnMap("UTERINECONTRACTION", "DR_FIRSTVISITRECORD", DbType.String, false, "宫缩强度", 12)]
		public string Uterinecontraction
		{
			set
			{
				if (uterinecontraction != value)
				{
					// The new value is stored before the state check, so it is kept even when
					// EditState is left unchanged.
					uterinecontraction = value;
					if (!_isInitalize)
					{
						if (base.EditState == EntityState.UnChanged)
						{
							base.EditState = EntityState.Modified;
						}
					}
				}
			}
			get
			{
				return uterinecontraction;
			}
		}
		#endregion
	}
}
