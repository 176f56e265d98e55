/*
 * Maps one row of T_GOODSBARCODE onto an EntityBase subclass: each protected field backs a
 * property whose ColumnMap attribute names the column, its DbType and its size. Every setter
 * follows one pattern. It stores the new value only when it differs, then moves EditState from
 * UnChanged to Modified unless the inherited _isInitalize flag is set. This lets code fill the
 * object while that flag is on without marking it edited. ToString returns the table name, and
 * Validate returns the base result unchanged.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// 1.T_GoodsBarcode的实体类 继承于SystemFramework.NewCommon.EntityBase类用于存储T_GoodsBarcode表的相关信息
	/// </summary>
    [Serializable, SystemFramework.NewCommon.TableMap("T_GOODSBARCODE", new string[] { "BARCODERECORDID" })]
	public class GoodsBarcodeData:SystemFramework.NewCommon.EntityBase
	{

		#region  Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
		public GoodsBarcodeData() : base()
		{
		}
		#endregion


        #region  Private Member Variables


		// The fields whose ColumnMap passes false start as String.Empty; those whose ColumnMap
		// passes true start as null.
		protected string goodsno = String.Empty;

		protected string barcode = String.Empty;

		// Nullable int and DateTime fields use null for "not set", so a new object has no count,
		// print time, invalid flag or invalid time.
		protected int? barcodenum = null;

		protected string printoperator = null;

		protected DateTime? printtime = null;

		protected int? isinvalid = null;

		protected DateTime? invalidtime = null;

		protected string barcoderecordid = String.Empty;

		protected string supplierno = String.Empty;

        #endregion

        #region Property

        /// <summary>
        /// 返回表名
        /// </summary>
        public override string ToString()
        {
            // Returns the same table name given in the TableMap attribute, not any row data, so
            // logging an instance prints only the table name.
            return "T_GOODSBARCODE";
        }

		/// <summary>
		///	 药品编号(表列名:GOODSNO  数据类型:char(20) )
		/// </summary>
		[ColumnMap( "GOODSNO","T_GOODSBARCODE",DbType.String,false,"",20)]
		public string Goodsno
		{
			get  {   return goodsno;   }
			set 
			{
				// Comparing before assigning makes writing the current value again a no-op:
				// setting Goodsno to the string it already holds leaves EditState untouched.
				if (this.goodsno!= value)
				{
					goodsno = value;
					// Only UnChanged moves to Modified, so any other state is kept as it is. While
					// _isInitalize is true, the value still changes but the object is not marked.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	条形码(表列名:BARCODE  数据类型:char(40) )
		/// </summary>
		[ColumnMap( "BARCODE","T_GOODSBARCODE",DbType.String,false,"",40)]
		public string Barcode
		{
			get  {   return barcode;   }
			set 
			{
				if (this.barcode!= value)
				{
					barcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	条形码数量(表列名:BARCODENUM  数据类型:int(4) )
		/// </summary>
		[ColumnMap( "BARCODENUM","T_GOODSBARCODE",DbType.Int32,true,"",4)]
		public int?  Barcodenum
		{
			get  {   return barcodenum;   }
			set 
			{
				// For int? the != test is null-aware: changing null to 5 counts as a change and
				// can mark the entity, while null to null or 5 to 5 does not.
				if (this.barcodenum!= value)
				{
					barcodenum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	打印操作员(表列名:PRINTOPERATOR  数据类型:char(20) )
		/// </summary>
		[ColumnMap( "PRINTOPERATOR","T_GOODSBARCODE",DbType.String,true,"",20)]
		public string Printoperator
		{
			get  {   return printoperator;   }
			set 
			{
				if (this.printoperator!= value)
				{
					printoperator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	打印时间(表列名:PRINTTIME  数据类型:datetime(10) )
		/// </summary>
		[ColumnMap( "PRINTTIME","T_GOODSBARCODE",DbType.DateTime,true,"",10)]
		public DateTime?  Printtime
		{
			get  {   return printtime;   }
			set 
			{
				if (this.printtime!= value)
				{
					printtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	是否无效(表列名:ISINVALID  数据类型:int(4) )
		/// </summary>
		[ColumnMap( "ISINVALID","T_GOODSBARCODE",DbType.Int32,true,"",4)]
		public int?  Isinvalid
		{
			get  {   return isinvalid;   }
			set 
			{
				if (this.isinvalid!= value)
				{
					isinvalid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	失效时间(表列名:INVALIDTIME  数据类型:datetime(10) )
		/// </summary>
		[ColumnMap( "INVALIDTIME","T_GOODSBARCODE",DbType.DateTime,true,"",10)]
		public DateTime?  Invalidtime
		{
			get  {   return invalidtime;   }
			set 
			{
				if (this.invalidtime!= value)
				{
					invalidtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	条码流水号(表列名:BARCODERECORDID  数据类型:char(36) )
		/// </summary>
		[ColumnMap( "BARCODERECORDID","T_GOODSBARCODE",DbType.String,false,"",36)]
		public string Barcoderecordid
		{
			get  {   return barcoderecordid;   }
			set 
			{
				// BARCODERECORDID is the one column named in the TableMap attribute's array, yet
				// its setter marks the entity Modified in the same way as every other property.
				if (this.barcoderecordid!= value)
				{
					barcoderecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}

		/// <summary>
		///	供应商编码(表列名:SUPPLIERNO  数据类型:char(50) )
		/// </summary>
		[ColumnMap( "SUPPLIERNO","T_GOODSBARCODE",DbType.String,false,"",50)]
		public string SupplierNO
		{
			get  {   return supplierno;   }
			set 
			{
				if (this.supplierno!= value)
				{
					supplierno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				   
				}
			}
		}


        #endregion


        #region 重载

        /// <summary>
        /// T_GoodsBarcode验证函数
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Adds no checks of its own, so the result is whatever the base Validate reports.
            bool success = base.Validate();

            return success;
        }
        #endregion
	}
}
