/*
 * Holds one T_OFFICEATTACH table with two string columns, OFFICEID and OPERATORID, inside a
 * serializable DataSet. No primary key is set, so the same pair may appear in several rows and
 * Rows.Find cannot be used.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OFFICEATTACH table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OfficeAttachData : DataSet
	{
		#region T_OFFICEATTACH
		public const string T_OFFICEATTACH_OFFICEID = "OFFICEID";
		public const string T_OFFICEATTACH_OPERATORID = "OPERATORID";
		#endregion

		DataTable table = null;

		public OfficeAttachData()
		{
			BuildDataTables();
		}

		protected OfficeAttachData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Callers pass this table name to Tables[...] to reach these rows.
			table = new DataTable("T_OFFICEATTACH");
			table.Columns.Add(T_OFFICEATTACH_OFFICEID, typeof(string));
			table.Columns.Add(T_OFFICEATTACH_OPERATORID, typeof(string));
			Tables.Add(table);
		}
	}
}
