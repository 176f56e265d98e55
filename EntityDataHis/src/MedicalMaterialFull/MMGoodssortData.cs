/*
 * Maps one row of the MM_GOODSSORT table, keyed by GSID, onto an entity that exposes its string,
 * int and nullable date columns as properties. Each setter ignores a value equal to the current
 * one and stores a new one. After initialization, a change to an unchanged entity also marks it
 * Modified.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// The key list passed to the table attribute holds only GSID, so that column alone identifies
	/// a row.
	/// </summary>
	[Serializable, TableMapAttribute("MM_GOODSSORT", new string[] {"GSID"})] 
	public class MMGoodssortData: EntityBase	
	{
		public MMGoodssortData()
		{
		}
		//验证一下实体对象的属性值是否都合法
		public override bool Validate()
		{
			// Adds no checks of its own, so the result is exactly what the base validation
			// returns.
			bool ret = base.Validate();
			return ret;
		}
		public override string ToString()
		{
			// Returns the table name rather than any field value, so every instance prints the
			// same text.
			return "MM_GOODSSORT";
		}

		/// <summary>
		/// 分类编码
		/// </summary>
		[ColumnMapAttribute("GSID", "MM_GOODSSORT", DbType.String, false, "", 40)]
		public string Gsid
		{
			get
			{
				return gsid;
			}
			set
			{
				// Returning early on an equal value, including null set over null, keeps a no-op
				// assignment from changing EditState.
				if (gsid == value)	{	return;	}
				gsid = value;
				// Only an UnChanged entity flips to Modified, and only after initialization; any
				// other state is left as is, so a New, Modified or Deleted entity keeps its state.
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 分类名称
		/// </summary>
		[ColumnMapAttribute("GSNAME", "MM_GOODSSORT", DbType.String, true, "", 100)]
		public string Gsname
		{
			get
			{
				return gsname;
			}
			set
			{
				if (gsname == value)	{	return;	}
				gsname = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 拼音码
		/// </summary>
		[ColumnMapAttribute("SPEELNO", "MM_GOODSSORT", DbType.String, true, "", 20)]
		public string Speelno
		{
			get
			{
				return speelno;
			}
			set
			{
				if (speelno == value)	{	return;	}
				speelno = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 部首码
		/// </summary>
		[ColumnMapAttribute("STROKENO", "MM_GOODSSORT", DbType.String, true, "", 20)]
		public string Strokeno
		{
			get
			{
				return strokeno;
			}
			set
			{
				if (strokeno == value)	{	return;	}
				strokeno = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 自定义码
		/// </summary>
		[ColumnMapAttribute("CUSTOMNO", "MM_GOODSSORT", DbType.String, true, "", 20)]
		public string Customno
		{
			get
			{
				return customno;
			}
			set
			{
				if (customno == value)	{	return;	}
				customno = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 是否停用{1:停用;2:启用}
		/// </summary>
		[ColumnMapAttribute("ISDISABLE", "MM_GOODSSORT", DbType.Int32, false, "", 4)]
		public int Isdisable
		{
			get
			{
				return isdisable;
			}
			set
			{
				// Per the summary, 1 means disabled and 2 enabled; no range check is made, so any
				// int is stored.
				if (isdisable == value)	{	return;	}
				isdisable = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 停用时间
		/// </summary>
		[ColumnMapAttribute("DISABLETIME", "MM_GOODSSORT", DbType.DateTime, true, "", 10)]
		public DateTime? Disabletime
		{
			get
			{
				return disabletime;
			}
			set
			{
				// Comparison of the nullable value treats two nulls as equal and a null as
				// different from any date.
				if (disabletime == value)	{	return;	}
				disabletime = value;
				if ( !_isInitalize && EditState == EntityState.UnChanged)
				{
					EditState = EntityState.Modified;
				}
			}
		}
		
		// gsid starts as an empty string, while the other string fields start as null.
		protected string gsid=string.Empty;
		protected string gsname=null;
		protected string speelno=null;
		protected string strokeno=null;
		protected string customno=null;
		// Until set, isdisable holds 0, which is neither of the two values the summary lists.
		protected int isdisable=0;
		protected DateTime? disabletime=null;
		
	}
}
