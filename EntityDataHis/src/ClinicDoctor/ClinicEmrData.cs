/*
 * Builds an ADO.NET DataSet holding one CLINICEMR table of nine columns. The column names are
 * public string constants, so callers can index rows without repeating the literals. The public
 * constructor creates the schema through BuildDataTables. The serialization constructor leaves
 * rebuilding to the DataSet base, so there the schema comes from the stream.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EntityData.His.ClinicDoctor
{
	[Serializable, DesignerCategoryAttribute("Code")]
	public class ClinicEmrData : DataSet
	{
		public const String CLINICEMR_EMRID = "EMRID";
		public const String CLINICEMR_REGISTERID = "REGISTERID";
		public const String CLINICEMR_DIAGNOSEID = "DIAGNOSEID";
		public const String CLINICEMR_EMRFILEPATH = "EMRFILEPATH";
		public const String CLINICEMR_CREATEDOCTORID = "CREATEDOCTORID";
		public const String CLINICEMR_CREATETIME = "CREATETIME";
		public const String CLINICEMR_EMRSTATE = "EMRSTATE";
		public const String CLINICEMR_PADNAME = "PADNAME";
		public const String CLINICEMR_COORDINATORID = "COORDINATORID";

		/// <summary>
		/// These are working references used only by BuildDataTables; afterwards table is the same
		/// object as Tables["CLINICEMR"].
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

	    public ClinicEmrData() : base()
		{
			BuildDataTables();
		}

		private ClinicEmrData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("CLINICEMR");

			table.Columns.Add(CLINICEMR_EMRID, typeof(String));
			table.Columns.Add(CLINICEMR_REGISTERID, typeof(String));
			table.Columns.Add(CLINICEMR_DIAGNOSEID, typeof(String));
			table.Columns.Add(CLINICEMR_EMRFILEPATH, typeof(String));
			table.Columns.Add(CLINICEMR_CREATEDOCTORID, typeof(String));
			table.Columns.Add(CLINICEMR_CREATETIME, typeof(DateTime));
			table.Columns.Add(CLINICEMR_EMRSTATE, typeof(Int32));
			table.Columns.Add(CLINICEMR_PADNAME, typeof(String));
			table.Columns.Add(CLINICEMR_COORDINATORID, typeof(String));

			list = new ArrayList();

			col = table.Columns[CLINICEMR_EMRID];
			list.Add(col);

			// A one-column key on EMRID makes that column unique and non-null, so adding a second
			// row with an existing EMRID throws, and Rows.Find can look rows up by it.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	}
}
