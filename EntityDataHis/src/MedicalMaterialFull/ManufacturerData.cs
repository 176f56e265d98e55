/*
 * Holds one row of the T_MANUFACTURER table, with MANUFACTURERNO named as the key in the TableMap
 * attribute. Each ColumnMap property keeps its value in a protected field and does its own change
 * tracking. A setter stores a value only when it differs from the current one. It then moves the
 * inherited EditState from UnChanged to Modified, but only while the inherited _isInitalize flag
 * is false. Columns whose ColumnMap flag is false start as an empty string or DateTime.MinValue,
 * and those flagged true start as null.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;
namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// 生产厂家
	/// </summary>
	[Serializable()]
	[TableMap("T_MANUFACTURER",new string[] {"MANUFACTURERNO"})]
	public class ManufacturerData : EntityBase
	{
		#region constructors

		// Does nothing, so every field keeps the default given at its declaration.
		public ManufacturerData()
		{
			
		}
		#endregion

		// Adds no checks of its own, so the result is whatever the base validation returns.
		public override bool Validate()
		{
			bool ret = base.Validate();

			
			return ret;
		}
		// Returns the table name rather than any field values, so two different manufacturers
		// print the same text.
		public override string ToString()
		{
			return "T_MANUFACTURER";
		}
		#region 属性
		// Starts as an empty string, not null, in line with the false flag in its ColumnMap.
		protected string factoryname = string.Empty;
		[ColumnMap("FACTORYNAME", "T_MANUFACTURER", DbType.String, false, "", 100)]
		public string Factoryname
		{
			get { return factoryname; }
			set 
			{
				// Comparing first means that assigning the same value again leaves the state
				// alone. For example, setting "A" when the field already holds "A" keeps
				// UnChanged, while setting "B" from UnChanged gives Modified.
				if (factoryname != value)
				{
					factoryname = value; 
					// Only UnChanged is promoted, so any other state is left as it is. While
					// _isInitalize is true, assignments change the value without flagging the
					// entity.
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// Uses DateTime.MinValue as its unset value because DateTime cannot hold null.
		protected DateTime prolicenseenddate = DateTime.MinValue;
		[ColumnMap("PROLICENSEENDDATE", "T_MANUFACTURER", DbType.DateTime, false, "", 10)]
		public DateTime Prolicenseenddate
		{
			get { return prolicenseenddate; }
			set 
			{
				if (prolicenseenddate != value)
				{
					prolicenseenddate = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string medicaldevicesregno = string.Empty;
		[ColumnMap("MEDICALDEVICESREGNO", "T_MANUFACTURER", DbType.String, false, "", 50)]
		public string Medicaldevicesregno
		{
			get { return medicaldevicesregno; }
			set 
			{
				if (medicaldevicesregno != value)
				{
					medicaldevicesregno = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string medicaldevproregno = string.Empty;
		[ColumnMap("MEDICALDEVPROREGNO", "T_MANUFACTURER", DbType.String, false, "", 50)]
		public string Medicaldevproregno
		{
			get { return medicaldevproregno; }
			set 
			{
				if (medicaldevproregno != value)
				{
					medicaldevproregno = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// This is the key column listed in TableMap, yet changing it is tracked exactly like any
		// other column.
		protected string manufacturerno = string.Empty;
		[ColumnMap("MANUFACTURERNO", "T_MANUFACTURER", DbType.String, false, "", 50)]
		public string Manufacturerno
		{
			get { return manufacturerno; }
			set 
			{
				if (manufacturerno != value)
				{
					manufacturerno = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// This is the first of the fields that start as null. String inequality treats null and ""
		// as different, so setting "" on a fresh entity marks it Modified.
		protected string tel = null;
		[ColumnMap("TEL", "T_MANUFACTURER", DbType.String, true, "", 20)]
		public string Tel
		{
			get { return tel; }
			set 
			{
				if (tel != value)
				{
					tel = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string address = null;
		[ColumnMap("ADDRESS", "T_MANUFACTURER", DbType.String, true, "", 100)]
		public string Address
		{
			get { return address; }
			set 
			{
				if (address != value)
				{
					address = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string fax = null;
		[ColumnMap("FAX", "T_MANUFACTURER", DbType.String, true, "", 20)]
		public string Fax
		{
			get { return fax; }
			set 
			{
				if (fax != value)
				{
					fax = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string contactperson = null;
		[ColumnMap("CONTACTPERSON", "T_MANUFACTURER", DbType.String, true, "", 20)]
		public string Contactperson
		{
			get { return contactperson; }
			set 
			{
				if (contactperson != value)
				{
					contactperson = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string email = null;
		[ColumnMap("EMAIL", "T_MANUFACTURER", DbType.String, true, "", 30)]
		public string Email
		{
			get { return email; }
			set 
			{
				if (email != value)
				{
					email = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// Starts empty like the other false-flagged registration numbers, so an unset value reads
		// as "" rather than null.
		protected string productionlicenseno = string.Empty;
		[ColumnMap("PRODUCTIONLICENSENO", "T_MANUFACTURER", DbType.String, false, "", 50)]
		public string Productionlicenseno
		{
			get { return productionlicenseno; }
			set 
			{
				if (productionlicenseno != value)
				{
					productionlicenseno = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// Like Tel, it starts as null, so reading it before any assignment yields null.
		protected string remarks = null;
		[ColumnMap("REMARKS", "T_MANUFACTURER", DbType.String, true, "", 100)]
		public string Remarks
		{
			get { return remarks; }
			set 
			{
				if (remarks != value)
				{
					remarks = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		protected string spellcode = null;
		[ColumnMap("SPELLCODE", "T_MANUFACTURER", DbType.String, true, "", 30)]
		public string Spellcode
		{
			get { return spellcode; }
			set 
			{
				if (spellcode != value)
				{
					spellcode = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		// Follows the same pattern as Spellcode: it defaults to null, and any differing assignment
		// after initialization marks the entity Modified.
		protected string definecode = null;
		[ColumnMap("DEFINECODE", "T_MANUFACTURER", DbType.String, true, "", 30)]
		public string Definecode
		{
			get { return definecode; }
			set 
			{
				if (definecode != value)
				{
					definecode = value; 
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}
		#endregion
	}
}
