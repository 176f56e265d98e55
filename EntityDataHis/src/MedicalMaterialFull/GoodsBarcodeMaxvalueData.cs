/*
 * Maps one row of T_GOODSBARCODEMAXVALUE onto an EntityBase subclass, using TableMap and ColumnMap
 * attributes to give the table, key and column details. Each property setter stores only changed
 * values and then marks the entity Modified.
 */
using System;
using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// t_T_GOODSBARCODEMAXVALUE 表映射文件
	/// </summary> 
	[Serializable()]
	[TableMap("T_GOODSBARCODEMAXVALUE", new string[] { "GOODSNOGOODSNO" })]
	public class GoodsBarcodeMaxvalueData:EntityBase
	{
		#region private variables

		protected string goodsnogoodsno = string.Empty;
		protected int? maxvalue = null;

		#endregion

		#region constructor

		public GoodsBarcodeMaxvalueData()
		{
		}

		// Adds no checks of its own; the result is whatever the base validation returns.
		public override bool Validate()
		{
			bool vResult = base.Validate();
			return vResult;
		}

		public override string ToString()
		{
			return "T_GOODSBARCODEMAXVALUE";
		}

		#endregion

		#region Public Properties

		[ColumnMap("GOODSNOGOODSNO", "T_GOODSBARCODEMAXVALUE", System.Data.DbType.String, false, "", 20)]
		public string Goodsnogoodsno
		{
			get { return goodsnogoodsno; }
			set 
			{
				// The early compare means assigning the same text leaves EditState untouched.
				if (goodsnogoodsno != value)
				{
					goodsnogoodsno = value;
					// The state moves only from UnChanged while _isInitalize is false, so setting
					// a value while _isInitalize is set, or on an entity in another state, keeps
					// that state.
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("MAXVALUE", "T_GOODSBARCODEMAXVALUE", System.Data.DbType.Int32, true, "", 4)]
		public int? Maxvalue
		{
			get { return maxvalue; }
			set 
			{
				// The lifted comparison treats null and null as equal. So setting 5 when the field
				// is already 5 changes nothing, while setting 7 over 5 marks an UnChanged entity
				// Modified.
				if (maxvalue != value)
				{
					maxvalue = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}
		#endregion
	}
}
