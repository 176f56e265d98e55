// 此文件由代码自动生成。
// 不要编辑!!

using System;
using System.Data;
using SystemFramework;
using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// TableMap binds the entity to table YBMTFEEDETAIL with MTFEEDETAILNO as its sole key column;
	/// every property below repeats that table name in its own ColumnMap.
	/// </summary>
	[Serializable]
    [TableMap("YBMTFEEDETAIL", new string[] {"MTFEEDETAILNO"})]
    public class YBMTFeeDetailData : SystemFramework.NewCommon.EntityBase{
        
		// Does nothing itself, so each field keeps its declared default: null for every nullable
		// value and every string except mtfeedetailno.
		public YBMTFeeDetailData()
		{
		}
		
		#region members
		
		protected String feetype = null;
		
		protected int? recordmake = default(int?) ;
		
		// The key field starts as String.Empty rather than null. MTFEEDETAILNO is also the only
		// column whose fourth ColumnMap argument is false.
		protected String mtfeedetailno = String.Empty;
		
		protected String mtapplyno = null;
		
		protected String diagnoseid = null;
		
		protected decimal? thetotalmoney = default(decimal?) ;
		
		protected decimal? theselfmoney = default(decimal?) ;
		
		protected int? diagnoseno = default(int?) ;
		
		protected String lastoperatorid = null;
		
		protected DateTime? lastoperatertime = default(DateTime?) ;
		
		protected decimal? theselfcopemoney = default(decimal?) ;
		
		protected int? feemake = default(int?) ;
		
		protected String invoiceid = null;
		
		protected String item1 = null;
		
		protected String item2 = null;
		
		
		#endregion

		#region object methods

		/// <summary>
        /// 验证当前对象中属性值是否符合数据库要求
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Adds no checks of its own and returns the result of base.Validate unchanged.
            bool flag = base.Validate();

            return flag;
        }
        /// <summary>
        /// 获取当前对象对应的表名
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the mapped table name, not a description of the row, so string output of an
            // instance shows only "YBMTFEEDETAIL".
            return "YBMTFEEDETAIL";
        }
		#endregion
		
		#region Properties
		
		// Each property follows the same pattern: a ColumnMap giving the column, table, DbType and
		// further arguments, and a setter that stores the value only when it differs from the
		// current one.
		[ColumnMap("FEETYPE","YBMTFEEDETAIL", DbType.String,true, "",20)]
		public String Feetype
		{
			get{ return feetype; }
			set 
			{
				// Because of this guard, assigning the current value again changes nothing and
				// leaves EditState as it is. For strings the comparison is by value.
				if (feetype != value) 
				{
					feetype = value;
					// The state moves only from UnChanged to Modified. While _isInitalize is true,
					// or when the entity is in any other state, the field is updated but EditState
					// stays the same.
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// For int? the != test also covers null: null to 5 counts as a change, and null to null
		// does not.
		[ColumnMap("RECORDMAKE","YBMTFEEDETAIL", DbType.Int32,true, "",4)]
		public int? Recordmake
		{
			get{ return recordmake; }
			set 
			{
				if (recordmake != value) 
				{
					recordmake = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// Although it is the key, this setter behaves like the others: changing it on an unchanged
		// entity marks the entity Modified.
		[ColumnMap("MTFEEDETAILNO","YBMTFEEDETAIL", DbType.String,false, "",36)]
		public String Mtfeedetailno
		{
			get{ return mtfeedetailno; }
			set 
			{
				if (mtfeedetailno != value) 
				{
					mtfeedetailno = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("MTAPPLYNO","YBMTFEEDETAIL", DbType.String,true, "",36)]
		public String Mtapplyno
		{
			get{ return mtapplyno; }
			set 
			{
				if (mtapplyno != value) 
				{
					mtapplyno = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("DIAGNOSEID","YBMTFEEDETAIL", DbType.String,true, "",20)]
		public String Diagnoseid
		{
			get{ return diagnoseid; }
			set 
			{
				if (diagnoseid != value) 
				{
					diagnoseid = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// The money columns THETOTALMONEY, THESELFMONEY and THESELFCOPEMONEY are all mapped as
		// DbType.Decimal, with decimal? fields that start as null.
		[ColumnMap("THETOTALMONEY","YBMTFEEDETAIL", DbType.Decimal,true, "",18)]
		public decimal? Thetotalmoney
		{
			get{ return thetotalmoney; }
			set 
			{
				if (thetotalmoney != value) 
				{
					thetotalmoney = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("THESELFMONEY","YBMTFEEDETAIL", DbType.Decimal,true, "",18)]
		public decimal? Theselfmoney
		{
			get{ return theselfmoney; }
			set 
			{
				if (theselfmoney != value) 
				{
					theselfmoney = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("DIAGNOSENO","YBMTFEEDETAIL", DbType.Int32,true, "",4)]
		public int? Diagnoseno
		{
			get{ return diagnoseno; }
			set 
			{
				if (diagnoseno != value) 
				{
					diagnoseno = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("LASTOPERATORID","YBMTFEEDETAIL", DbType.String,true, "",12)]
		public String Lastoperatorid
		{
			get{ return lastoperatorid; }
			set 
			{
				if (lastoperatorid != value) 
				{
					lastoperatorid = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// DateTime? comparison is exact, so a value that differs only in milliseconds still counts
		// as a change.
		[ColumnMap("LASTOPERATERTIME","YBMTFEEDETAIL", DbType.DateTime,true, "",10)]
		public DateTime? Lastoperatertime
		{
			get{ return lastoperatertime; }
			set 
			{
				if (lastoperatertime != value) 
				{
					lastoperatertime = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("THESELFCOPEMONEY","YBMTFEEDETAIL", DbType.Decimal,true, "",18)]
		public decimal? Theselfcopemoney
		{
			get{ return theselfcopemoney; }
			set 
			{
				if (theselfcopemoney != value) 
				{
					theselfcopemoney = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// FEEMAKE, like RECORDMAKE and DIAGNOSENO, is mapped as DbType.Int32 and held as int?.
		[ColumnMap("FEEMAKE","YBMTFEEDETAIL", DbType.Int32,true, "",4)]
		public int? Feemake
		{
			get{ return feemake; }
			set 
			{
				if (feemake != value) 
				{
					feemake = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// The property is named InvoiceID, unlike the Pascal-cased names of the other properties,
		// but it maps to column INVOICEID in the same way.
		[ColumnMap("INVOICEID","YBMTFEEDETAIL", DbType.String,true, "",12)]
		public String InvoiceID
		{
			get{ return invoiceid; }
			set 
			{
				if (invoiceid != value) 
				{
					invoiceid = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		[ColumnMap("ITEM1","YBMTFEEDETAIL", DbType.String,true, "",12)]
		public String Item1
		{
			get{ return item1; }
			set 
			{
				if (item1 != value) 
				{
					item1 = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		// Last mapped column. A new column needs a field, a ColumnMap attribute and the same
		// guarded setter, or edits to it will not mark the entity Modified.
		[ColumnMap("ITEM2","YBMTFEEDETAIL", DbType.String,true, "",12)]
		public String Item2
		{
			get{ return item2; }
			set 
			{
				if (item2 != value) 
				{
					item2 = value;
					if( !this._isInitalize && base.EditState == EntityState.UnChanged)
							base.EditState = EntityState.Modified;
				}
			}
		}
		
		
		
		#endregion
	}
}
