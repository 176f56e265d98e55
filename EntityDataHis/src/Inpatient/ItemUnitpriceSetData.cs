/*
 * Builds a serializable DataSet with one table, T_ITEMUNITPRICE_SET, holding ITEMID and FEETYPEID
 * as strings and MEDICAREUNITPRICE as decimal, created by the public constructor through
 * BuildDataTables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	///		Summary description for ItemUnitpriceSetData.
	/// </summary>
	[Serializable, DesignerCategoryAttribute("Code")]
	public class ItemUnitpriceSetData : DataSet
	{
		public const String ITEMID = "ITEMID";
		public const String FEETYPEID = "FEETYPEID";
		public const String MEDICAREUNITPRICE = "MEDICAREUNITPRICE";

		private DataTable table;

		/// <summary>
		/// ItemUnitpriceSetData constructor.
		/// </summary>
		private ItemUnitpriceSetData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		public ItemUnitpriceSetData()
		{
			BuildDataTables();
		}


		private void BuildDataTables()
		{//构建表
			//the definition of table
			this.table = new DataTable("T_ITEMUNITPRICE_SET");
			this.table.Columns.Add(ITEMID,typeof(string));
			this.table.Columns.Add(FEETYPEID,typeof(string));
			this.table.Columns.Add(MEDICAREUNITPRICE,typeof(decimal));
			// No primary key is set, so rows repeating an ITEMID and FEETYPEID pair are accepted
			// and Rows.Find throws a MissingPrimaryKeyException; lookups have to use Select or a
			// DataView instead.
			this.Tables.Add(this.table);
		}
	}
}
