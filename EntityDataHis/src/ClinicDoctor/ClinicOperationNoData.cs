/*
 * Sets up a DataSet holding one table, CLINICOPERATIONNO, with three string columns named by the
 * public constants, so callers index rows by those constants rather than repeating literals.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ClinicDoctor
{
	/// <summary>
	/// Typed DataSet for the CLINICOPERATIONNO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ClinicOperationNoData : DataSet
	{
		#region CLINICOPERATIONNO
		public const string CLINICOPERATIONNO_CURRENTVALUE = "CURRENTVALUE";
		public const string CLINICOPERATIONNO_OPERATIONID = "OPERATIONID";
		public const string CLINICOPERATIONNO_PREFIXMARKER = "PREFIXMARKER";
		#endregion

		DataTable table = null;

		public ClinicOperationNoData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Deserialization lets the DataSet base rebuild tables from the stream and skips
		/// BuildDataTables, so the table field is not assigned on this path.
		/// </summary>
		protected ClinicOperationNoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("CLINICOPERATIONNO");
			table.Columns.Add(CLINICOPERATIONNO_CURRENTVALUE, typeof(string));
			table.Columns.Add(CLINICOPERATIONNO_OPERATIONID, typeof(string));
			table.Columns.Add(CLINICOPERATIONNO_PREFIXMARKER, typeof(string));
			Tables.Add(table);
		}
	}
}
