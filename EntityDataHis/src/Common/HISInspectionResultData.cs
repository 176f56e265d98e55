/*
 * Holds one inspection result row in memory: each column value sits in a protected field behind a
 * property, and every setter keeps the EditState inherited from EntityBase in step with real
 * changes. A setter ignores a value equal to the stored one. Otherwise it stores the value and,
 * only when _isInitalize is false and EditState is UnChanged, sets EditState to Modified. The two
 * key fields start as string.Empty, the other strings as null and the time as DateTime.MinValue.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of HIS_INSPECTION_RESULT, keyed by INSPECTION_ID, TEST_ITEM_ID.
    /// </summary>
    [TableMap("HIS_INSPECTION_RESULT", "INSPECTION_ID", "TEST_ITEM_ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class HISInspectionResultData : EntityBase
	{
		/// <summary>
		/// DateTime equality compares ticks and ignores Kind, so assigning DateTime.MinValue again
		/// with any Kind is not a change.
		/// </summary>
		protected DateTime check_time = DateTime.MinValue;
		protected string chinese_name = null;
		protected string english_name = null;
		/// <summary>
		/// This key field starts as string.Empty instead of null, so assigning null to it later is
		/// a real change and is stored.
		/// </summary>
		protected string inspection_id = string.Empty;
		protected string original_result = null;
		protected string outpatient_id = null;
		protected string qualitative_result = null;
		protected string quantitative_result = null;
		protected string remark = null;
		protected string test_item_id = string.Empty;
		protected string test_item_reference = null;
		protected string test_item_sort = null;
		protected string test_item_unit = null;
		protected string test_order_name = null;
		
		public HISInspectionResultData()
		{
			
		}
		
		/// <summary>
		/// Returns exactly what the base validation returns; this class adds no rule of its own.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, so every instance prints the same text whatever its values.
		/// </summary>
		public override string ToString()
		{
			return "HIS_INSPECTION_RESULT";
		}
		
		/// <summary>
		/// Carries no ColumnMap attribute, unlike most properties here, though its setter tracks
		/// changes the same way.
		/// </summary>
		public DateTime Check_time
		{
			get
			{
				return this.check_time;
			}
			set
			{
				if (this.check_time != value)
				{
					this.check_time = value;
					// Only the UnChanged-to-Modified step is taken here. With _isInitalize true,
					// or with EditState holding any other state, the field still changes but
					// EditState stays as it was.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHINESE_NAME", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Chinese_name
		{
			get
			{
				return this.chinese_name;
			}
			set
			{
				// String != compares contents, and null differs from "", so setting "" on a field
				// that still holds null is stored as a change.
				if (this.chinese_name != value)
				{
					this.chinese_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ENGLISH_NAME", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string English_name
		{
			get
			{
				return this.english_name;
			}
			set
			{
				if (this.english_name != value)
				{
					this.english_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// First of the two key columns. The fourth ColumnMap argument is false here and on
		/// Test_item_id, and true on every other mapped column in this class.
		/// </summary>
		[ColumnMap("INSPECTION_ID", "HIS_INSPECTION_RESULT", DbType.String, false, "", 0)]
		public string Inspection_id
		{
			get
			{
				return this.inspection_id;
			}
			set
			{
				if (this.inspection_id != value)
				{
					this.inspection_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ORIGINAL_RESULT", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Original_result
		{
			get
			{
				return this.original_result;
			}
			set
			{
				if (this.original_result != value)
				{
					this.original_result = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like Check_time and Test_order_name, this property has no ColumnMap attribute.
		/// </summary>
		public string Outpatient_id
		{
			get
			{
				return this.outpatient_id;
			}
			set
			{
				if (this.outpatient_id != value)
				{
					this.outpatient_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUALITATIVE_RESULT", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Qualitative_result
		{
			get
			{
				return this.qualitative_result;
			}
			set
			{
				if (this.qualitative_result != value)
				{
					this.qualitative_result = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUANTITATIVE_RESULT", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Quantitative_result
		{
			get
			{
				return this.quantitative_result;
			}
			set
			{
				if (this.quantitative_result != value)
				{
					this.quantitative_result = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only column here with a non-empty fifth argument and a last argument other than 0
		/// (50).
		/// </summary>
		[ColumnMap("REMARK", "HIS_INSPECTION_RESULT", DbType.String, true, "备注", 50)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				if (this.remark != value)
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
		/// Second key column. Its setter treats it like any other column, so changing the key of a
		/// loaded row just marks the row Modified.
		/// </summary>
		[ColumnMap("TEST_ITEM_ID", "HIS_INSPECTION_RESULT", DbType.String, false, "", 0)]
		public string Test_item_id
		{
			get
			{
				return this.test_item_id;
			}
			set
			{
				if (this.test_item_id != value)
				{
					this.test_item_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEST_ITEM_REFERENCE", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Test_item_reference
		{
			get
			{
				return this.test_item_reference;
			}
			set
			{
				if (this.test_item_reference != value)
				{
					this.test_item_reference = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEST_ITEM_SORT", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Test_item_sort
		{
			get
			{
				return this.test_item_sort;
			}
			set
			{
				if (this.test_item_sort != value)
				{
					this.test_item_sort = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEST_ITEM_UNIT", "HIS_INSPECTION_RESULT", DbType.String, true, "", 0)]
		public string Test_item_unit
		{
			get
			{
				return this.test_item_unit;
			}
			set
			{
				if (this.test_item_unit != value)
				{
					this.test_item_unit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Test_order_name
		{
			get
			{
				return this.test_order_name;
			}
			set
			{
				if (this.test_order_name != value)
				{
					this.test_order_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
