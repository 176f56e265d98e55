/*
 * Builds a typed DataSet with one table, PRS_PACKAGEMEDICINESTORE, of six columns: PACKAGEID and
 * AMOUNT as int, the rest as strings. The public constructor creates the schema and makes the
 * first four columns one composite primary key, in the order they are listed.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace EntityData.His.ProvideService
{
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class PackageLeechdomData : DataSet
	{
		public const string PRS_PACKAGEMEDICINESTORE_PACKAGEID = "PACKAGEID";
		public const string PRS_PACKAGEMEDICINESTORE_PACKBATCHSERIAL = "PACKBATCHSERIAL";
		public const string PRS_PACKAGEMEDICINESTORE_STOREBATCHSERIAL = "STOREBATCHSERIAL";
		public const string PRS_PACKAGEMEDICINESTORE_LEECHDOMNO = "LEECHDOMNO";
		public const string PRS_PACKAGEMEDICINESTORE_STOREROOMID = "STOREROOMID";
		public const string PRS_PACKAGEMEDICINESTORE_AMOUNT = "AMOUNT";

		DataTable table;
		DataColumn col;
		ArrayList list;

		/// <summary>
		/// Restores tables from serialized data through the DataSet base without running
		/// BuildDataTables.
		/// </summary>
		private PackageLeechdomData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}

		public PackageLeechdomData()
		{
			this.BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("PRS_PACKAGEMEDICINESTORE");

			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_PACKAGEID, typeof(int));
			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_PACKBATCHSERIAL, typeof(string));
			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_STOREBATCHSERIAL, typeof(string));
			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_LEECHDOMNO, typeof(string));
			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_STOREROOMID, typeof(string));
			table.Columns.Add(PRS_PACKAGEMEDICINESTORE_AMOUNT, typeof(int));

			list = new ArrayList();
			col = table.Columns[PRS_PACKAGEMEDICINESTORE_PACKAGEID];
			list.Add(col);
			col = table.Columns[PRS_PACKAGEMEDICINESTORE_PACKBATCHSERIAL];
			list.Add(col);
			col = table.Columns[PRS_PACKAGEMEDICINESTORE_STOREBATCHSERIAL];
			list.Add(col);
			col = table.Columns[PRS_PACKAGEMEDICINESTORE_LEECHDOMNO];
			list.Add(col);
			// Uniqueness applies to all four values together: rows (1, A, B, X) and (1, A, B, Y)
			// may both be added, but repeating a full key throws a ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	} 
}
