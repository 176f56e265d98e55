/*
 * Holds one row of RS_REPORT_PACS as an EntityBase object whose two key parts both start as
 * string.Empty. All nine properties carry ColumnMap attributes. Each setter stores only a changed
 * value, then moves the base EditState from UnChanged to Modified unless the base _isInitalize
 * flag is set. Equal assignments leave the row unchanged.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of RS_REPORT_PACS, keyed by DIAGNOSEID, APPNO.
    /// </summary>
    [TableMap("RS_REPORT_PACS", "DIAGNOSEID", "APPNO")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class RSReportPacsData : EntityBase
	{
		/// <summary>
		/// Key fields start as string.Empty and other strings as null. AUDITTIME and REPORTTIME
		/// start at DateTime.MinValue, so a fresh object never has a null key part.
		/// </summary>
		protected string appno = string.Empty;
		protected string auditperson = null;
		protected DateTime audittime = DateTime.MinValue;
		protected string checkitem = null;
		protected string checkresult = null;
		protected string diagnoseid = string.Empty;
		protected string inhosdiagnose = null;
		protected string reportoperator = null;
		protected DateTime reporttime = DateTime.MinValue;
		
		public RSReportPacsData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns EntityBase.Validate's result.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, so printing an instance shows RS_REPORT_PACS rather than its
		/// values.
		/// </summary>
		public override string ToString()
		{
			return "RS_REPORT_PACS";
		}
		
		[ColumnMap("APPNO", "RS_REPORT_PACS", DbType.String, false, "", 0)]
		public string Appno
		{
			get
			{
				return this.appno;
			}
			set
			{
				// A change to either key part marks the whole row Modified. The old APPNO is not
				// kept, so the key the row was loaded with is gone once reassigned.
				if (this.appno != value)
				{
					this.appno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AUDITPERSON", "RS_REPORT_PACS", DbType.String, true, "", 0)]
		public string Auditperson
		{
			get
			{
				return this.auditperson;
			}
			set
			{
				if (this.auditperson != value)
				{
					this.auditperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AUDITTIME", "RS_REPORT_PACS", DbType.DateTime, false, "", 10)]
		public DateTime Audittime
		{
			get
			{
				return this.audittime;
			}
			set
			{
				// AUDITTIME is a non-nullable DateTime, so an empty audit time appears as
				// DateTime.MinValue. Assigning MinValue to a fresh object is no change and leaves
				// EditState UnChanged.
				if (this.audittime != value)
				{
					this.audittime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKITEM", "RS_REPORT_PACS", DbType.String, true, "", 10)]
		public string Checkitem
		{
			get
			{
				return this.checkitem;
			}
			set
			{
				if (this.checkitem != value)
				{
					this.checkitem = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKRESULT", "RS_REPORT_PACS", DbType.String, true, "", 0)]
		public string Checkresult
		{
			get
			{
				return this.checkresult;
			}
			set
			{
				// Null and empty strings differ under !=, so changing a null result to empty marks
				// the row Modified.
				if (this.checkresult != value)
				{
					this.checkresult = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "RS_REPORT_PACS", DbType.String, false, "", 20)]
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
					// Same rule as Appno: either key part changing sets Modified, with no record
					// of the previous value.
					this.diagnoseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSDIAGNOSE", "RS_REPORT_PACS", DbType.String, true, "", 0)]
		public string Inhosdiagnose
		{
			get
			{
				return this.inhosdiagnose;
			}
			set
			{
				if (this.inhosdiagnose != value)
				{
					this.inhosdiagnose = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REPORTOPERATOR", "RS_REPORT_PACS", DbType.String, true, "", 0)]
		public string Reportoperator
		{
			get
			{
				return this.reportoperator;
			}
			set
			{
				if (this.reportoperator != value)
				{
					this.reportoperator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REPORTTIME", "RS_REPORT_PACS", DbType.DateTime, false, "", 10)]
		public DateTime Reporttime
		{
			get
			{
				return this.reporttime;
			}
			set
			{
				if (this.reporttime != value)
				{
					this.reporttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
