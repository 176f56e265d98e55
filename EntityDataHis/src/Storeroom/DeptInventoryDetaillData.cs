/*
 * Maps one row of T_DEPT_INVENTORY_DETAIL onto an EntityBase subclass; the TableMap attribute
 * names four key columns, BATCHSERIAL, ID, INVENTORYDATE and INVENTORYDEPTID, so a row is
 * identified only by all four together. Each column has a protected field and a ColumnMap-tagged
 * property, and every setter stores a differing value and then moves EditState from UnChanged to
 * Modified unless _isInitalize is set. Prices, stock amounts and MINUSVALUE are Decimal? columns
 * that start null.
 */
namespace EntityData.His.Storeroom
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using SystemFramework.NewCommon;



	
	/// <summary>
	/// 表名: T_DEPT_INVENTORY_DETAIL
	/// DeptInventoryDetaill数据Entity定义
	/// </summary>
	[TableMap("T_DEPT_INVENTORY_DETAIL", new string[]{"BATCHSERIAL","ID","INVENTORYDATE","INVENTORYDEPTID"})]
	[Serializable]
	public class DeptInventoryDetaillData : EntityBase
	{
		// Fields that start null carry true as the fourth ColumnMap argument; the four key fields
		// and Summark start non-null and carry false.
		protected Int32? adjustmark = null;
		protected String batchserial = string.Empty;
		protected Decimal? buyprice = null;
		protected Decimal? existingstorage = null;
		protected Decimal? factstorage = null;
		protected String id = string.Empty;
		// Not nullable, so a fresh entity holds DateTime.MinValue; assigning MinValue to it is no
		// change and does not mark it Modified.
		protected DateTime inventorydate = DateTime.MinValue;
		protected String inventorydeptid = string.Empty;
		protected String leechdomno = null;
		protected Decimal? minusvalue = null;
		protected String putplace = null;
		protected String remark = null;
		protected Decimal? retailprice = null;
		// Summark starts at 0 and is not nullable, yet it is not one of the TableMap key columns.
		protected Int32 summark = 0;
		protected Decimal? wholesaleprice = null;

		// Assigns nothing; each property reads its declared default, and no setter runs, so
		// EditState is left as the base gives it.
		public DeptInventoryDetaillData()
		{
		}
		
		
		// Returns whatever base.Validate() returns, with no check of its own on prices or stock
		// amounts.
		public override bool Validate()
		{
			bool succeed = base.Validate();  
			return succeed;
		}
		
		
		// Returns the mapped table name, never a field value, so it cannot tell two inventory rows
		// apart.
		public override string ToString()
		{
			return "T_DEPT_INVENTORY_DETAIL";
		}


		/// <summary>
		/// 本次调价标志
		/// </summary>
		[ColumnMap("ADJUSTMARK", "T_DEPT_INVENTORY_DETAIL", DbType.Int32, true, "", 4)]
		public Int32? Adjustmark
		{
			get { return this.adjustmark; }
			set
			{
				// Lifted Int32? compare: setting 0 when the field is null counts as a change,
				// while setting null again does nothing.
				if( this.adjustmark != value)
				{
					this.adjustmark = value;
                    // The field is already written when this runs, so during initialization values
                    // are still stored and only the Modified mark is skipped; states other than
                    // UnChanged are never overwritten.
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 药品批号
		/// </summary>
		[ColumnMap("BATCHSERIAL", "T_DEPT_INVENTORY_DETAIL", DbType.String, false, "", 12)]
		public String Batchserial
		{
			get { return this.batchserial; }
			set
			{
				// Batchserial starts as string.Empty, so assigning null is a change but assigning
				// an empty string is not.
				if( this.batchserial != value)
				{
					this.batchserial = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 进价
		/// </summary>
		[ColumnMap("BUYPRICE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Buyprice
		{
			get { return this.buyprice; }
			set
			{
				// Decimal equality compares value, not scale: with buyprice 1.0, assigning 1.00 is
				// equal, leaves the field holding 1.0 and does not mark the entity Modified.
				if( this.buyprice != value)
				{
					this.buyprice = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 现有库存量
		/// </summary>
		[ColumnMap("EXISTINGSTORAGE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Existingstorage
		{
			get { return this.existingstorage; }
			set
			{
				if( this.existingstorage != value)
				{
					this.existingstorage = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 实盘量
		/// </summary>
		[ColumnMap("FACTSTORAGE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Factstorage
		{
			get { return this.factstorage; }
			set
			{
				if( this.factstorage != value)
				{
					this.factstorage = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 记录编号
		/// </summary>
		[ColumnMap("ID", "T_DEPT_INVENTORY_DETAIL", DbType.String, false, "", 20)]
		public String Id
		{
			get { return this.id; }
			set
			{
				if( this.id != value)
				{
					this.id = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 盘点日期
		/// </summary>
		[ColumnMap("INVENTORYDATE", "T_DEPT_INVENTORY_DETAIL", DbType.DateTime, false, "", 10)]
		public DateTime Inventorydate
		{
			get { return this.inventorydate; }
			set
			{
				// DateTime != compares ticks only, so a value with the same ticks but a different
				// Kind counts as equal, and the stored Kind is not replaced.
				if( this.inventorydate != value)
				{
					this.inventorydate = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 盘点单位
		/// </summary>
		[ColumnMap("INVENTORYDEPTID", "T_DEPT_INVENTORY_DETAIL", DbType.String, false, "", 20)]
		public String Inventorydeptid
		{
			get { return this.inventorydeptid; }
			set
			{
				if( this.inventorydeptid != value)
				{
					this.inventorydeptid = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 药品编号
		/// </summary>
		[ColumnMap("LEECHDOMNO", "T_DEPT_INVENTORY_DETAIL", DbType.String, true, "", 20)]
		public String Leechdomno
		{
			get { return this.leechdomno; }
			set
			{
				if( this.leechdomno != value)
				{
					this.leechdomno = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 盘盈/亏金额
		/// </summary>
		[ColumnMap("MINUSVALUE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Minusvalue
		{
			get { return this.minusvalue; }
			set
			{
				// Minusvalue is stored as given; nothing here recomputes it from Existingstorage,
				// Factstorage or any price when those change.
				if( this.minusvalue != value)
				{
					this.minusvalue = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 药品存放位置
		/// </summary>
		[ColumnMap("PUTPLACE", "T_DEPT_INVENTORY_DETAIL", DbType.String, true, "", 20)]
		public String Putplace
		{
			get { return this.putplace; }
			set
			{
				if( this.putplace != value)
				{
					this.putplace = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnMap("REMARK", "T_DEPT_INVENTORY_DETAIL", DbType.String, true, "", 20)]
		public String Remark
		{
			get { return this.remark; }
			set
			{
				// Remark, Putplace and Leechdomno start as null, so setting an empty string on
				// them marks an UnChanged entity Modified.
				if( this.remark != value)
				{
					this.remark = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 零售价
		/// </summary>
		[ColumnMap("RETAILPRICE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Retailprice
		{
			get { return this.retailprice; }
			set
			{
				if( this.retailprice != value)
				{
					this.retailprice = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 汇总标志
		/// </summary>
		[ColumnMap("SUMMARK", "T_DEPT_INVENTORY_DETAIL", DbType.Int32, false, "", 4)]
		public Int32 Summark
		{
			get { return this.summark; }
			set
			{
				// Setting 0 on a fresh entity equals the default and changes nothing, unlike the
				// Decimal? and Int32? columns where 0 differs from null.
				if( this.summark != value)
				{
					this.summark = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 批发价
		/// </summary>
		[ColumnMap("WHOLESALEPRICE", "T_DEPT_INVENTORY_DETAIL", DbType.Decimal, true, "", 18)]
		public Decimal? Wholesaleprice
		{
			get { return this.wholesaleprice; }
			set
			{
				// Clearing a stored wholesale price to null is a change; setting null when it is
				// already null is not.
				if( this.wholesaleprice != value)
				{
					this.wholesaleprice = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
	}
}
