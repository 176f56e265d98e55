/*
 * Defines a DataSet whose public constructor adds one empty DataTable named H_CHANGEHOS with four
 * string columns, each named by a constant so callers index rows without literals. The
 * serialization constructor lets DataSet restore the tables from the stream instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the H_CHANGEHOS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class changeHosmodeData : DataSet
	{
		#region H_CHANGEHOS
		public const string H_CHANGEHOS_CHANGETYPE = "CHANGETYPE";
		public const string H_CHANGEHOS_ID = "ID";
		public const string H_CHANGEHOS_MEDICTYPE = "MEDICTYPE";
		public const string H_CHANGEHOS_STANDARD = "STANDARD";
		#endregion

		DataTable table = null;

		public changeHosmodeData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// BuildDataTables is not called here. Adding H_CHANGEHOS after the base constructor has
		/// restored the tables would clash with the restored table of that name.
		/// </summary>
		protected changeHosmodeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_CHANGEHOS");
			table.Columns.Add(H_CHANGEHOS_CHANGETYPE, typeof(string));
			table.Columns.Add(H_CHANGEHOS_ID, typeof(string));
			table.Columns.Add(H_CHANGEHOS_MEDICTYPE, typeof(string));
			table.Columns.Add(H_CHANGEHOS_STANDARD, typeof(string));
			Tables.Add(table);
		}
	}
}
