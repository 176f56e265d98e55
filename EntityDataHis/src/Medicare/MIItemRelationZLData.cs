/*
 * Defines a DataSet with one table, I_ITEMRELATIONZL, laid out like the I_ITEMRELATIONJB set but
 * with an int MEDICARETYPE column first and an int CLINICTYPE column last. The parameterless
 * constructor builds it. No primary key is set, so repeated rows are allowed.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the I_ITEMRELATIONZL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIItemRelationZLData : DataSet
	{
		#region I_ITEMRELATIONZL
		public const string I_ITEMRELATIONZL_MEDICARETYPE = "MEDICARETYPE";
		public const string I_ITEMRELATIONZL_ITEMIDHIS = "ITEMIDHIS";
		public const string I_ITEMRELATIONZL_ITEMIDMED = "ITEMIDMED";
		public const string I_ITEMRELATIONZL_OPID = "OPID";
		public const string I_ITEMRELATIONZL_IMPORTDT = "IMPORTDT";
		public const string I_ITEMRELATIONZL_TRANDT = "TRANDT";
		public const string I_ITEMRELATIONZL_PRE1 = "PRE1";
		public const string I_ITEMRELATIONZL_PRE2 = "PRE2";
		public const string I_ITEMRELATIONZL_PRE3 = "PRE3";
		public const string I_ITEMRELATIONZL_CLINICTYPE = "CLINICTYPE";
		#endregion

		DataTable table = null;

		public MIItemRelationZLData()
		{
			BuildDataTables();
		}

		protected MIItemRelationZLData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_ITEMRELATIONZL");
			// Int-typed: a value such as "2" is converted to 2 when stored, while text that does
			// not parse as an integer is rejected with an exception when the row field is set.
			table.Columns.Add(I_ITEMRELATIONZL_MEDICARETYPE, typeof(int));
			table.Columns.Add(I_ITEMRELATIONZL_ITEMIDHIS, typeof(string));
			table.Columns.Add(I_ITEMRELATIONZL_ITEMIDMED, typeof(string));
			table.Columns.Add(I_ITEMRELATIONZL_OPID, typeof(string));
			table.Columns.Add(I_ITEMRELATIONZL_IMPORTDT, typeof(DateTime));
			table.Columns.Add(I_ITEMRELATIONZL_TRANDT, typeof(DateTime));
			table.Columns.Add(I_ITEMRELATIONZL_PRE1, typeof(string));
			table.Columns.Add(I_ITEMRELATIONZL_PRE2, typeof(string));
			table.Columns.Add(I_ITEMRELATIONZL_PRE3, typeof(string));
			// Added last, so it sits at column index 9. Code that reads by position rather than by
			// name depends on this order.
			table.Columns.Add(I_ITEMRELATIONZL_CLINICTYPE, typeof(int));
			Tables.Add(table);
		}
	}
}
