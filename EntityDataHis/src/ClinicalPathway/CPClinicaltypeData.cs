/*
 * Holds one CP_CLINICALTYPE row as an EntityBase object whose TableMap names a two-part key,
 * CLINICALTYPEID and CLINICALPATHID. Its setters assign only on a real change and then mark an
 * UnChanged entity Modified unless _isInitalize is set; Validate defers to the base and ToString
 * returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// Row of CP_CLINICALTYPE, keyed by CLINICALTYPEID, CLINICALPATHID.
    /// </summary>
    [TableMap("CP_CLINICALTYPE", "CLINICALTYPEID", "CLINICALPATHID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CPClinicaltypeData : EntityBase
	{
		/// <summary>
		/// Both key parts start as empty strings and the other string fields as null;
		/// Clinicalpathid maps the same CLINICALPATHID column name that CPClinicalpathData keys on.
		/// </summary>
		protected string clinicalpathid = string.Empty;
		protected string clinicaltypeid = string.Empty;
		protected string typecontent = null;
		protected int typeindex = 0;
		protected string typename = null;
		
		public CPClinicaltypeData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "CP_CLINICALTYPE";
		}
		
		[ColumnMap("CLINICALPATHID", "CP_CLINICALTYPE", DbType.String, false, "临床路径编号", 30)]
		public string Clinicalpathid
		{
			get
			{
				return this.clinicalpathid;
			}
			set
			{
				if (this.clinicalpathid != value)
				{
					this.clinicalpathid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Although part of the key, CLINICALTYPEID carries 0 as its final ColumnMap number, unlike
		/// the 30 on CLINICALPATHID.
		/// </summary>
		[ColumnMap("CLINICALTYPEID", "CP_CLINICALTYPE", DbType.String, false, "", 0)]
		public string Clinicaltypeid
		{
			get
			{
				return this.clinicaltypeid;
			}
			set
			{
				if (this.clinicaltypeid != value)
				{
					this.clinicaltypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TYPECONTENT", "CP_CLINICALTYPE", DbType.String, true, "", 0)]
		public string Typecontent
		{
			get
			{
				return this.typecontent;
			}
			set
			{
				if (this.typecontent != value)
				{
					this.typecontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TYPEINDEX", "CP_CLINICALTYPE", DbType.Int32, false, "", 4)]
		public int Typeindex
		{
			get
			{
				return this.typeindex;
			}
			set
			{
				// Typeindex is a plain int with no bounds check, so negatives and duplicates
				// between rows are stored as given.
				if (this.typeindex != value)
				{
					this.typeindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TYPENAME", "CP_CLINICALTYPE", DbType.String, true, "", 20)]
		public string Typename
		{
			get
			{
				return this.typename;
			}
			set
			{
				if (this.typename != value)
				{
					this.typename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
