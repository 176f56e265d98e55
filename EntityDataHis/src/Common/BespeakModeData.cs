/*
 * Builds a DataSet whose single T_BESPEAK_MODE table has seven columns named by the public
 * constants and keyed on BESPEAKMODEID. Only the public constructor runs BuildDataTables;
 * deserialization restores the tables through the DataSet base instead.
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

	public class  BespeakModeData : DataSet
	{
		public const String T_BESPEAK_MODE_BESPEAKMODEID = "BESPEAKMODEID";
		public const String T_BESPEAK_MODE_CODENO = "CODENO";
		public const String T_BESPEAK_MODE_SPELLNO = "SPELLNO";
		public const String T_BESPEAK_MODE_CUSTOMNO = "CUSTOMNO";
		public const String T_BESPEAK_MODE_STROKENO = "STROKENO";
		public const String T_BESPEAK_MODE_BESPEAKMODE = "BESPEAKMODE";
		public const String T_BESPEAK_MODE_BESPEAKMONEY = "BESPEAKMONEY";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public  BespeakModeData()
		{
			 BuildDataTables();
		}

		private  BespeakModeData(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_BESPEAK_MODE");

			// The key column is Decimal, while CODENO, SPELLNO, CUSTOMNO and STROKENO hold
			// strings; BESPEAKMONEY is the only other Decimal column.
			table.Columns.Add(T_BESPEAK_MODE_BESPEAKMODEID, typeof(Decimal));
			table.Columns.Add(T_BESPEAK_MODE_CODENO, typeof(String));
			table.Columns.Add(T_BESPEAK_MODE_SPELLNO, typeof(String));
			table.Columns.Add(T_BESPEAK_MODE_CUSTOMNO, typeof(String));
			table.Columns.Add(T_BESPEAK_MODE_STROKENO, typeof(String));
			table.Columns.Add(T_BESPEAK_MODE_BESPEAKMODE, typeof(String));
			table.Columns.Add(T_BESPEAK_MODE_BESPEAKMONEY, typeof(Decimal));

			list = new ArrayList();

			col = table.Columns[T_BESPEAK_MODE_BESPEAKMODEID];
			list.Add(col);

			// Setting PrimaryKey adds a unique constraint, so two rows with the same BESPEAKMODEID
			// cannot both be added, and a null key is rejected as well.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	}
}
