/*
 * Maps one row of T_USERCERT_INFO onto an EntityBase subclass, with attributes giving the table,
 * its key column CERTSN, and each column's DbType and size. Every property setter stores a value
 * only when it differs from the current one. If _isInitalize is false and EditState is UnChanged,
 * the setter moves EditState to Modified; any other state is left as it is. Validate adds no
 * checks of its own, and ToString returns the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.ErpPad
{
	/// <summary>
	/// 用户证书信息表的实体类
	/// </summary>
	[Serializable]
	[TableMapAttribute("T_USERCERT_INFO", new string[] { "CERTSN" })]
	public class TUsercertInfoData : EntityBase
	{
		/// <summary>
		/// TUsercertInfo构造函数
		/// </summary>
		public TUsercertInfoData() : base()
		{

		}

		/// <summary>
		/// 校验
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// Only the base class check runs; no field of this entity is validated here.
			return base.Validate();
		}

		/// <summary>
		/// 数据表名称
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// This literal repeats the name in TableMapAttribute, so a table rename has to change
			// both.
			return "T_USERCERT_INFO";
		}
	
		// CAPIC and CERTINFO are mapped with size 1048576, while the other string columns are 12
		// to 50; string fields start as empty string, not null.
		protected string capic=string.Empty;
		/// <summary>
		/// 是字段 CAPIC 的属性
		/// </summary>
		[ColumnMapAttribute("CAPIC","T_USERCERT_INFO", DbType.String, false, "", 1048576)]
		public string Capic 
		{
			get 
			{ 
				return capic;
			}
			set 
			{ 
				// String != compares by value, so assigning identical text is a no-op that leaves
				// EditState untouched; assigning null over the default empty string counts as a
				// change.
				if (capic != value)
				{
					capic = value;
					// While _isInitalize is true, values are stored without marking the entity as
					// edited; the same guarded pattern repeats in every setter below.
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		protected string certid=string.Empty;
		/// <summary>
		/// 是字段 CERTID 的属性
		/// </summary>
		[ColumnMapAttribute("CERTID","T_USERCERT_INFO", DbType.String, false, "", 50)]
		public string Certid 
		{
			get 
			{ 
				return certid;
			}
			set 
			{ 
				if (certid != value)
				{
					certid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		protected string certinfo=string.Empty;
		/// <summary>
		/// 是字段 CERTINFO 的属性
		/// </summary>
		[ColumnMapAttribute("CERTINFO","T_USERCERT_INFO", DbType.String, false, "", 1048576)]
		public string Certinfo 
		{
			get 
			{ 
				return certinfo;
			}
			set 
			{ 
				if (certinfo != value)
				{
					certinfo = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		// CERTSN is the key named in TableMapAttribute, so changing it on a loaded entity changes
		// the value that identifies its row.
		protected string certsn=string.Empty;
		/// <summary>
		/// 是字段 CERTSN 的属性
		/// </summary>
		[ColumnMapAttribute("CERTSN","T_USERCERT_INFO", DbType.String, false, "", 50)]
		public string Certsn 
		{
			get 
			{ 
				return certsn;
			}
			set 
			{ 
				if (certsn != value)
				{
					certsn = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		protected string codeno=string.Empty;
		/// <summary>
		/// 是字段 CODENO 的属性
		/// </summary>
		[ColumnMapAttribute("CODENO","T_USERCERT_INFO", DbType.String, false, "", 20)]
		public string Codeno 
		{
			get 
			{ 
				return codeno;
			}
			set 
			{ 
				if (codeno != value)
				{
					codeno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		// The default is DateTime.MinValue rather than null, because DateTime is a value type; the
		// setter's != comparison is on the full date and time.
		protected DateTime registtime=System.DateTime.MinValue;
		/// <summary>
		/// 是字段 REGISTTIME 的属性
		/// </summary>
		[ColumnMapAttribute("REGISTTIME","T_USERCERT_INFO", DbType.DateTime, false, "", 10)]
		public DateTime Registtime 
		{
			get 
			{ 
				return registtime;
			}
			set 
			{ 
				if (registtime != value)
				{
					registtime = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		protected string regoperatorid=string.Empty;
		/// <summary>
		/// 是字段 REGOPERATORID 的属性
		/// </summary>
		[ColumnMapAttribute("REGOPERATORID","T_USERCERT_INFO", DbType.String, false, "", 12)]
		public string Regoperatorid 
		{
			get 
			{ 
				return regoperatorid;
			}
			set 
			{ 
				if (regoperatorid != value)
				{
					regoperatorid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

		// Status defaults to 0 and is mapped as DbType.Int32 with size 4.
		protected int status=0;
		/// <summary>
		/// 是字段 STATUS 的属性
		/// </summary>
		[ColumnMapAttribute("STATUS","T_USERCERT_INFO", DbType.Int32, false, "", 4)]
		public int Status 
		{
			get 
			{ 
				return status;
			}
			set 
			{ 
				if (status != value)
				{
					status = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
					{
						this.EditState=EntityState.Modified;
					}
				}
			}
		}

	}
}
