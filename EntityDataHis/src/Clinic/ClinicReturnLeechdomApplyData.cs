/*
 * An EntityBase row object for D_CLINICRETURNLEECHDOMAPPLY, whose TableMap and ColumnMap
 * attributes describe the table, its four-part key and each mapped column to the surrounding
 * framework. Every property setter follows one pattern. It stores a changed value and, when the
 * object is not initializing and its EditState is UnChanged, moves it to Modified, so only edits
 * made outside initialization flag the row. Assigning a property its current value does nothing.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Clinic
{
    /// <summary>
    /// Row of D_CLINICRETURNLEECHDOMAPPLY, keyed by APPLYID, DETAILACCOUNTID, LEECHDOMNO, SERIALNO.
    /// </summary>
    [TableMap("D_CLINICRETURNLEECHDOMAPPLY", "APPLYID", "DETAILACCOUNTID", "LEECHDOMNO", "SERIALNO")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ClinicReturnLeechdomApplyData : EntityBase
	{
		/// <summary>
		/// The key fields applyid, detailaccountid and leechdomno start as empty strings and
		/// serialno starts at 0, while the optional strings start as null. The fourth ColumnMap
		/// argument below is false for exactly the fields that cannot start as null and true for
		/// those that start as null.
		/// </summary>
		protected string applyid = string.Empty;
		protected string clinicrecipeid = null;
		protected string detailaccountid = string.Empty;
		protected string diagnoseID = null;
		protected int existingamount = 0;
		protected string leechdomno = string.Empty;
		/// <summary>
		/// Starts at DateTime.MinValue because a DateTime field cannot hold null; a new object
		/// keeps that value until Operatedate is set.
		/// </summary>
		protected DateTime operatedate = DateTime.MinValue;
		protected string operatorid = null;
		protected int sendLeechdomMark = 0;
		protected int serialno = 0;
		
		public ClinicReturnLeechdomApplyData()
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
			// Returns the table name rather than any field values, so every instance prints the
			// same text.
			return "D_CLINICRETURNLEECHDOMAPPLY";
		}
		
		[ColumnMap("APPLYID", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, false, "", 0)]
		public string Applyid
		{
			get
			{
				return this.applyid;
			}
			set
			{
				// String != compares contents, so assigning an equal string from another source
				// does not mark the row. Null and an empty string count as different, so replacing
				// "" with null does mark it.
				if (this.applyid != value)
				{
					this.applyid = value;
					// Example: Applyid is changed on an object whose EditState is UnChanged, and
					// the object becomes Modified; a second change leaves it Modified. An object
					// in any other state keeps that state, and while _isInitalize is true the
					// value is stored without touching EditState.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLINICRECIPEID", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, true, "", 20)]
		public string Clinicrecipeid
		{
			get
			{
				return this.clinicrecipeid;
			}
			set
			{
				if (this.clinicrecipeid != value)
				{
					this.clinicrecipeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DETAILACCOUNTID", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, false, "", 0)]
		public string Detailaccountid
		{
			get
			{
				return this.detailaccountid;
			}
			set
			{
				if (this.detailaccountid != value)
				{
					this.detailaccountid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, true, "", 20)]
		public string DiagnoseID
		{
			get
			{
				return this.diagnoseID;
			}
			set
			{
				if (this.diagnoseID != value)
				{
					this.diagnoseID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXISTINGAMOUNT", "D_CLINICRETURNLEECHDOMAPPLY", DbType.Int32, false, "", 4)]
		public int Existingamount
		{
			get
			{
				return this.existingamount;
			}
			set
			{
				if (this.existingamount != value)
				{
					this.existingamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEECHDOMNO", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, false, "", 20)]
		public string Leechdomno
		{
			get
			{
				return this.leechdomno;
			}
			set
			{
				if (this.leechdomno != value)
				{
					this.leechdomno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATEDATE", "D_CLINICRETURNLEECHDOMAPPLY", DbType.DateTime, false, "", 10)]
		public DateTime Operatedate
		{
			get
			{
				return this.operatedate;
			}
			set
			{
				if (this.operatedate != value)
				{
					this.operatedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "D_CLINICRETURNLEECHDOMAPPLY", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
				if (this.operatorid != value)
				{
					this.operatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the other properties, SendLeechdomMark has no ColumnMap attribute, yet its setter
		/// still moves an UnChanged object to Modified.
		/// </summary>
		public int SendLeechdomMark
		{
			get
			{
				return this.sendLeechdomMark;
			}
			set
			{
				if (this.sendLeechdomMark != value)
				{
					this.sendLeechdomMark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SERIALNO", "D_CLINICRETURNLEECHDOMAPPLY", DbType.Int32, false, "", 4)]
		public int Serialno
		{
			get
			{
				return this.serialno;
			}
			set
			{
				if (this.serialno != value)
				{
					this.serialno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
