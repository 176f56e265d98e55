/*
 * Holds one row of CP_DISCHARGESTANDARD as an EntityBase entity whose key, per TableMap, is the
 * pair CLINICALPATHID and DSNUMBER. Each setter stores a value only when it differs from the
 * current one. Unless _isInitalize is true, it then moves an UnChanged entity to Modified.
 * Validate and ToString add nothing beyond passing through the base check and returning the table
 * name.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
	/// <summary>
	/// CPDischargestandardData:继承EntityBase,小实现了实体CPDischargestandardData类的基本功能;
	/// 以及相关内部类的接口。
	/// </summary>
	[Serializable]
	[TableMap("CP_DISCHARGESTANDARD",new string[]{"CLINICALPATHID","DSNUMBER"})]
	public class CPDischargestandardData : EntityBase
	{
		#region Private Variables
		
		/// <summary>
		/// 临床路径编号,必填字段
		/// </summary>
		protected string clinicalpathid = string.Empty;
		
		/// <summary>
		/// 内容,必填字段
		/// </summary>
		protected string content = string.Empty;
		
		/// <summary>
		/// 序号,必填字段
		/// </summary>
		protected int dsnumber = 0;

        // Unlike the other fields, this one has no initializer and starts null, so assigning an
        // empty string to a fresh entity counts as a change.
        protected string outhostype;


        #endregion
		
		/// <summary>
		/// CPDischargestandardData的构造函数
		/// </summary>
		public CPDischargestandardData()
		{
		}
		
		/// <summary>
		/// 验证数据的有效性，如验证成功通过返回True否则返回False
		/// </summary>
		public override bool Validate()
		{
			bool success=base.Validate();
			return success;
		}
		
		
		
		public override string ToString()
		{
			// Returns the table name rather than any of the row's values.
			return "CP_DISCHARGESTANDARD";
		}
		
		#region Public Properties
		
		/// <summary>
		/// 临床路径编号映射
		/// </summary>
		[ColumnMapAttribute("CLINICALPATHID","CP_DISCHARGESTANDARD",DbType.String,false,"临床路径编号",30)]
		public string Clinicalpathid
		{
			get
			{
				return this.clinicalpathid;
			}
			set
			{
				// Clinicalpathid starts as an empty string, so assigning null to a fresh entity
				// marks it Modified.
				if(this.clinicalpathid != value)
				{
					this.clinicalpathid = value;
					if (!this._isInitalize&&this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}

		}
		/// <summary>
		/// 内容映射
		/// </summary>
		[ColumnMapAttribute("CONTENT","CP_DISCHARGESTANDARD",DbType.String,false,"内容",100)]
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				if(this.content != value)
				{
					this.content = value;
					if (!this._isInitalize&&this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}

		}
		/// <summary>
		/// 序号映射
		/// </summary>
		[ColumnMapAttribute("DSNUMBER","CP_DISCHARGESTANDARD",DbType.Int32,false,"序号",4)]
		public int Dsnumber
		{
			get
			{
				return this.dsnumber;
			}
			set
			{
				// Dsnumber is a plain int starting at 0, so it can never be null, and assigning 0
				// to a fresh entity is not a change. It is half of the key named by TableMap, and
				// changing it is tracked like any other column.
				if(this.dsnumber != value)
				{
					this.dsnumber = value;
					if (!this._isInitalize&&this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}

		}
        /// <summary>
        /// 出院类型映射
        /// </summary>
        [ColumnMapAttribute("OUTHOSTYPE", "CP_DISCHARGESTANDARD", DbType.String, false, "出院类型", 50)]
        public string OutHosType
        {
            get
            {
                return this.outhostype;
            }
            set
            {
                if (this.outhostype != value)
                {
                    this.outhostype = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
                }
            }

        }
		#endregion
	}
}
