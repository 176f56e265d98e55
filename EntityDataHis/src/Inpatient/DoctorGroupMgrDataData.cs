/*
 * Defines a DataSet holding one D_GROUPDATA table of three columns whose names are public
 * constants. The public constructor builds the table, while the serialization constructor lets
 * DataSet restore tables and leaves the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the D_GROUPDATA table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DoctorGroupMgrDataData : DataSet
	{
		#region D_GROUPDATA
		public const string D_GROUPDATA_BUILDDATE = "BUILDDATE";
		public const string D_GROUPDATA_REM = "REM";
		public const string D_GROUPDATA_ITEMNAME = "ITEMNAME";
		#endregion

		DataTable table = null;

		public DoctorGroupMgrDataData()
		{
			BuildDataTables();
		}

		protected DoctorGroupMgrDataData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("D_GROUPDATA");
			// BUILDDATE is a DateTime and comes first, so row[0] is that date; REM and ITEMNAME
			// are strings.
			table.Columns.Add(D_GROUPDATA_BUILDDATE, typeof(DateTime));
			table.Columns.Add(D_GROUPDATA_REM, typeof(string));
			table.Columns.Add(D_GROUPDATA_ITEMNAME, typeof(string));
			Tables.Add(table);
		}
	}
}
