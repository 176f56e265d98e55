/*
 * Defines a DataSet with one table, C_LTATTMEDORDEXEC, of eleven columns whose names are the
 * public constants. The public constructor calls BuildDataTables to add the columns and a
 * six-column composite primary key. The private serialization constructor leaves restoration of
 * schema and rows to the DataSet base, so the table is not built twice.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// LTAttMedOrdExecData
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class LTAttMedOrdExecData : DataSet
	{
		public const string C_LTATTMEDORDEXEC_PARENTNO = "PARENTNO";
		public const string C_LTATTMEDORDEXEC_ATTACHNO = "ATTACHNO";
		public const string C_LTATTMEDORDEXEC_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string C_LTATTMEDORDEXEC_EXECTYPE = "EXECTYPE";
		public const string C_LTATTMEDORDEXEC_EXECDATE = "EXECDATE";
		public const string C_LTATTMEDORDEXEC_EXECTIMES = "EXECTIMES";
		public const string C_LTATTMEDORDEXEC_INHOSID = "INHOSID";
		public const string C_LTATTMEDORDEXEC_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_LTATTMEDORDEXEC_OPERATORID = "OPERATORID";
		public const string C_LTATTMEDORDEXEC_DIAGNOSEID = "DIAGNOSEID";
		public const string C_LTATTMEDORDEXEC_INVALIDMARK = "INVALIDMARK";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private LTAttMedOrdExecData(SerializationInfo info, StreamingContext context):base(info,context)
		{

		}
		/// <summary>
		/// Constructor
		/// </summary>
		public LTAttMedOrdExecData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("C_LTATTMEDORDEXEC");

			// PARENTNO, ATTACHNO, EXECTIMES, CURRENTINHOSMARK and INVALIDMARK are Int32 and
			// EXECDATE is DateTime; the rest are strings.
			table.Columns.Add(C_LTATTMEDORDEXEC_PARENTNO,typeof(Int32));
			table.Columns.Add(C_LTATTMEDORDEXEC_ATTACHNO,typeof(Int32));
			table.Columns.Add(C_LTATTMEDORDEXEC_DETAILACCOUNTID,typeof(string));
			table.Columns.Add(C_LTATTMEDORDEXEC_EXECTYPE,typeof(string));
			table.Columns.Add(C_LTATTMEDORDEXEC_EXECDATE,typeof(DateTime));
			table.Columns.Add(C_LTATTMEDORDEXEC_EXECTIMES,typeof(Int32));
			table.Columns.Add(C_LTATTMEDORDEXEC_INHOSID,typeof(string));
			table.Columns.Add(C_LTATTMEDORDEXEC_CURRENTINHOSMARK,typeof(Int32));
			table.Columns.Add(C_LTATTMEDORDEXEC_OPERATORID,typeof(string));
			table.Columns.Add(C_LTATTMEDORDEXEC_DIAGNOSEID,typeof(string));
			table.Columns.Add(C_LTATTMEDORDEXEC_INVALIDMARK,typeof(Int32));

			// The key is composite, in this order: PARENTNO, ATTACHNO, EXECTIMES, INHOSID,
			// CURRENTINHOSMARK, DETAILACCOUNTID. Rows.Find needs an object[] in that same order,
			// and none of the six may be DBNull. EXECDATE, OPERATORID, DIAGNOSEID and INVALIDMARK
			// are outside the key, so two rows that differ only in those columns collide.
			list = new ArrayList();
			col = table.Columns[C_LTATTMEDORDEXEC_PARENTNO];
			list.Add(col);
			col = table.Columns[C_LTATTMEDORDEXEC_ATTACHNO];
			list.Add(col);
			col = table.Columns[C_LTATTMEDORDEXEC_EXECTIMES];
			list.Add(col);
			col = table.Columns[C_LTATTMEDORDEXEC_INHOSID];
			list.Add(col);
			col = table.Columns[C_LTATTMEDORDEXEC_CURRENTINHOSMARK];
			list.Add(col);
			col = table.Columns[C_LTATTMEDORDEXEC_DETAILACCOUNTID];
			list.Add(col);

			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}
	}
}
