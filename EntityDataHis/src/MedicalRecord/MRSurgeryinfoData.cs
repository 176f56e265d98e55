/*
 * Carries one MR_SURGERYINFO row as a serializable entity whose key has two columns, BASEINFOID
 * and ID, as listed in TableMap. The surgery details are all bound as strings, including the date,
 * so no parsing or date checks happen here. Each setter skips values equal to the stored one,
 * stores different ones, and switches EditState from UnChanged to Modified unless _isInitalize is
 * true.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalRecord
{
	/// <summary>
	/// Both key columns are given to TableMap, and both of their ColumnMap entries below pass false
	/// as the fourth argument.
	/// </summary>
	[TableMap("MR_SURGERYINFO", "BASEINFOID", "ID")]
	[Serializable]
	public class MRSurgeryinfoData : EntityBase
	{
		/// <summary>
		/// Surgerydate is a string mapped as DbType.String, so whatever text is assigned is kept as
		/// is.
		/// </summary>
		protected string surgerydate = null;
		protected string level = null;
		protected string name = null;
		protected string doctor = null;
		protected string firstassistant = null;
		/// <summary>
		/// The string key part starts as string.Empty, the other strings as null.
		/// </summary>
		protected string baseinfoid = string.Empty;
		/// <summary>
		/// The numeric key part is a plain int and starts at 0, so unlike the other fields it can
		/// never be null.
		/// </summary>
		protected int id = 0;
		protected string surgerycode = null;
		protected string secondassistant = null;
		protected string heallevel = null;
		protected string anesthesia = null;
		protected string anesthesiadoctor = null;
		
		public MRSurgeryinfoData()
		{
			
		}
		
		public override bool Validate()
		{
			// Only EntityBase.Validate runs; neither key part is checked here.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "MR_SURGERYINFO";
		}
		
		[ColumnMap("SURGERYDATE", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Surgerydate
		{
			get
			{
				return this.surgerydate;
			}
			set
			{
				if (this.surgerydate != value)
				{
					this.surgerydate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEVEL", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Level
		{
			get
			{
				return this.level;
			}
			set
			{
				if (this.level != value)
				{
					this.level = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NAME", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				if (this.name != value)
				{
					this.name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DOCTOR", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Doctor
		{
			get
			{
				return this.doctor;
			}
			set
			{
				if (this.doctor != value)
				{
					this.doctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIRSTASSISTANT", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Firstassistant
		{
			get
			{
				return this.firstassistant;
			}
			set
			{
				if (this.firstassistant != value)
				{
					this.firstassistant = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BASEINFOID", "MR_SURGERYINFO", DbType.String, false, "", 0)]
		public string Baseinfoid
		{
			get
			{
				return this.baseinfoid;
			}
			set
			{
				// Changing Baseinfoid alters half of the composite key and is recorded through
				// EditState like any other column.
				if (this.baseinfoid != value)
				{
					this.baseinfoid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ID", "MR_SURGERYINFO", DbType.Int32, false, "", 0)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Because the int field starts at 0, assigning 0 to a fresh instance is ignored;
				// assigning 3 stores it and marks the entity Modified if it was UnChanged.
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
		
		[ColumnMap("SURGERYCODE", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Surgerycode
		{
			get
			{
				return this.surgerycode;
			}
			set
			{
				if (this.surgerycode != value)
				{
					this.surgerycode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SECONDASSISTANT", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Secondassistant
		{
			get
			{
				return this.secondassistant;
			}
			set
			{
				if (this.secondassistant != value)
				{
					this.secondassistant = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEALLEVEL", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Heallevel
		{
			get
			{
				return this.heallevel;
			}
			set
			{
				if (this.heallevel != value)
				{
					this.heallevel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ANESTHESIA", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Anesthesia
		{
			get
			{
				return this.anesthesia;
			}
			set
			{
				if (this.anesthesia != value)
				{
					this.anesthesia = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ANESTHESIADOCTOR", "MR_SURGERYINFO", DbType.String, true, "", 0)]
		public string Anesthesiadoctor
		{
			get
			{
				return this.anesthesiadoctor;
			}
			set
			{
				// With _isInitalize false and EditState UnChanged, the first differing value
				// switches it to Modified; later edits leave it as it is.
				if (this.anesthesiadoctor != value)
				{
					this.anesthesiadoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
