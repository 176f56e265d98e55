/*
 * Builds a DataSet with one T_LEECHDOM_DOSAGE table of ten columns, named by the public constants
 * and keyed on DOSAGENO. The public constructor runs BuildDataTables once. The serialization
 * constructor relies on the DataSet base to restore the tables and never calls it. The fields
 * table, col and list only carry values between the build steps.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace EntityData.His.Common
{
	[Serializable, DesignerCategoryAttribute("Code")]
	public class  LeechdomDosAgeData : DataSet
	{
		public const String T_LEECHDOM_DOSAGE_DOSAGENO = "DOSAGENO";
		public const String T_LEECHDOM_DOSAGE_LEECHDOMDOSAGE = "LEECHDOMDOSAGE";
		public const String T_LEECHDOM_DOSAGE_SPELLNO = "SPELLNO";
		public const String T_LEECHDOM_DOSAGE_ENHANCERATIO = "ENHANCERATIO";
		public const String T_LEECHDOM_DOSAGE_CODENO = "CODENO";
		public const String T_LEECHDOM_DOSAGE_CUSTOMNO = "CUSTOMNO";
		public const String T_LEECHDOM_DOSAGE_STROKENO = "STROKENO";
		public const String T_LEECHDOM_DOSAGE_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const String T_LEECHDOM_DOSAGE_LEECHDOMPURPOSE = "LEECHDOMPURPOSE";
		public const String T_LEECHDOM_DOSAGE_ISSPLIT = "ISSPLIT";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public  LeechdomDosAgeData()
		{
			 BuildDataTables();
		}

		private  LeechdomDosAgeData(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_LEECHDOM_DOSAGE");

			table.Columns.Add(T_LEECHDOM_DOSAGE_DOSAGENO, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_LEECHDOMDOSAGE, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_SPELLNO, typeof(String));
			// ENHANCERATIO is the only Decimal column and ISSPLIT the only Int32; every other
			// column, including the key, holds strings.
			table.Columns.Add(T_LEECHDOM_DOSAGE_ENHANCERATIO, typeof(Decimal));
			table.Columns.Add(T_LEECHDOM_DOSAGE_CODENO, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_CUSTOMNO, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_STROKENO, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_LEECHDOMCLASS, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_LEECHDOMPURPOSE, typeof(String));
			table.Columns.Add(T_LEECHDOM_DOSAGE_ISSPLIT, typeof(Int32));

			list = new ArrayList();

			col = table.Columns[T_LEECHDOM_DOSAGE_DOSAGENO];
			list.Add(col);

			// With DOSAGENO as the key, an added row with a duplicate or null DOSAGENO throws
			// instead of being stored.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	}
}
