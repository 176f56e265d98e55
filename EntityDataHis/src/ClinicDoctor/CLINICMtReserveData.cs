/*
 * Holds one CLINIC_MT_RESERVE row keyed by RESERVEID, mapping ids, several DateTime stamps, two
 * int status codes and string details to columns through ColumnMap. All setters share one pattern.
 * A value equal to the stored one is ignored; otherwise it is stored, and unless _isInitalize is
 * set, an UnChanged EditState becomes Modified. No member links the time fields to each other or
 * to the status codes.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of CLINIC_MT_RESERVE, keyed by RESERVEID.
    /// </summary>
    [TableMap("CLINIC_MT_RESERVE", "RESERVEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CLINICMtReserveData : EntityBase
	{
		protected string checkdoctorid = null;
		/// <summary>
		/// Every DateTime field starts at DateTime.MinValue and keeps it until assigned. Nothing
		/// here stops Reserveendtime from preceding Reservestarttime.
		/// </summary>
		protected DateTime checkintimes = DateTime.MinValue;
		/// <summary>
		/// Checkstatus and resstatus are independent int codes starting at 0. This class defines no
		/// values for them and enforces no transitions between them.
		/// </summary>
		protected int checkstatus = 0;
		protected DateTime completiontime = DateTime.MinValue;
		protected string diagnoseid = null;
		protected string examinename = null;
		protected string officeid = null;
		protected string operatorid = null;
		protected string registerid = null;
		protected DateTime reserveendtime = DateTime.MinValue;
		/// <summary>
		/// Backs the RESERVEID key named in TableMap; it starts as string.Empty rather than null,
		/// unlike the other string fields.
		/// </summary>
		protected string reserveid = string.Empty;
		protected DateTime reservestarttime = DateTime.MinValue;
		protected int resstatus = 0;
		/// <summary>
		/// Backs the ResverveType property, whose ColumnMap binds it to the RESERVETYPE column.
		/// </summary>
		protected string resverveType = null;
		protected DateTime suspendtime = DateTime.MinValue;
		
		public CLINICMtReserveData()
		{
			
		}
		
		/// <summary>
		/// Defers entirely to EntityBase.Validate.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not a description of this reservation.
		/// </summary>
		public override string ToString()
		{
			return "CLINIC_MT_RESERVE";
		}
		
		[ColumnMap("CHECKDOCTORID", "CLINIC_MT_RESERVE", DbType.String, true, "", 0)]
		public string Checkdoctorid
		{
			get
			{
				return this.checkdoctorid;
			}
			set
			{
				if (this.checkdoctorid != value)
				{
					this.checkdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKINTIMES", "CLINIC_MT_RESERVE", DbType.DateTime, false, "", 10)]
		public DateTime Checkintimes
		{
			get
			{
				return this.checkintimes;
			}
			set
			{
				// DateTime inequality compares ticks only, so assigning the same instant with a
				// different DateTimeKind counts as no change and does not mark the row Modified.
				if (this.checkintimes != value)
				{
					this.checkintimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKSTATUS", "CLINIC_MT_RESERVE", DbType.Int32, false, "", 4)]
		public int Checkstatus
		{
			get
			{
				return this.checkstatus;
			}
			set
			{
				if (this.checkstatus != value)
				{
					this.checkstatus = value;
					// Like every setter here, this one never demotes a state: once Modified,
					// further edits leave EditState as it is.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPLETIONTIME", "CLINIC_MT_RESERVE", DbType.DateTime, false, "", 10)]
		public DateTime Completiontime
		{
			get
			{
				return this.completiontime;
			}
			set
			{
				if (this.completiontime != value)
				{
					this.completiontime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "CLINIC_MT_RESERVE", DbType.String, true, "", 20)]
		public string Diagnoseid
		{
			get
			{
				return this.diagnoseid;
			}
			set
			{
				if (this.diagnoseid != value)
				{
					this.diagnoseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXAMINENAME", "CLINIC_MT_RESERVE", DbType.String, true, "", 0)]
		public string Examinename
		{
			get
			{
				return this.examinename;
			}
			set
			{
				if (this.examinename != value)
				{
					this.examinename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICEID", "CLINIC_MT_RESERVE", DbType.String, true, "科室ID", 20)]
		public string Officeid
		{
			get
			{
				return this.officeid;
			}
			set
			{
				if (this.officeid != value)
				{
					this.officeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "CLINIC_MT_RESERVE", DbType.String, true, "", 0)]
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
		
		[ColumnMap("REGISTERID", "CLINIC_MT_RESERVE", DbType.String, true, "", 20)]
		public string Registerid
		{
			get
			{
				return this.registerid;
			}
			set
			{
				if (this.registerid != value)
				{
					this.registerid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Reserveendtime is stored independently of Reservestarttime. For example, a start of
		/// 09:00 and an end of 08:00 are both accepted without complaint.
		/// </summary>
		[ColumnMap("RESERVEENDTIME", "CLINIC_MT_RESERVE", DbType.DateTime, false, "", 10)]
		public DateTime Reserveendtime
		{
			get
			{
				return this.reserveendtime;
			}
			set
			{
				if (this.reserveendtime != value)
				{
					this.reserveendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESERVEID", "CLINIC_MT_RESERVE", DbType.String, false, "", 0)]
		public string Reserveid
		{
			get
			{
				return this.reserveid;
			}
			set
			{
				if (this.reserveid != value)
				{
					this.reserveid = value;
					// Changing the key after load only marks the entity Modified like any other
					// column. The old RESERVEID is overwritten and not kept by this class.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESERVESTARTTIME", "CLINIC_MT_RESERVE", DbType.DateTime, false, "", 10)]
		public DateTime Reservestarttime
		{
			get
			{
				return this.reservestarttime;
			}
			set
			{
				if (this.reservestarttime != value)
				{
					this.reservestarttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESSTATUS", "CLINIC_MT_RESERVE", DbType.Int32, false, "", 4)]
		public int Resstatus
		{
			get
			{
				return this.resstatus;
			}
			set
			{
				if (this.resstatus != value)
				{
					this.resstatus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESERVETYPE", "CLINIC_MT_RESERVE", DbType.String, true, "", 0)]
		public string ResverveType
		{
			get
			{
				return this.resverveType;
			}
			set
			{
				if (this.resverveType != value)
				{
					this.resverveType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Suspendtime is separate from Resstatus and Completiontime; setting one does not change
		/// the others.
		/// </summary>
		[ColumnMap("SUSPENDTIME", "CLINIC_MT_RESERVE", DbType.DateTime, false, "", 10)]
		public DateTime Suspendtime
		{
			get
			{
				return this.suspendtime;
			}
			set
			{
				if (this.suspendtime != value)
				{
					this.suspendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
