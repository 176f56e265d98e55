using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService
{
	/// <summary>
	/// Typed DataSet for a package dictionary entry: the PRS_PACKAGEDICTIONARY_RECORD table and its
	/// PRS_PACKAGEDICTIONARY_DETAIL lines. Each nested class names its table and columns.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PackageDictionayData : DataSet
	{
		public class PRS_PACKAGEDICTIONARY_RECORD
		{
			public const string TableName = "PRS_PACKAGEDICTIONARY_RECORD";
			public const string PACKAGEID_FIELD = "PACKAGEID";
			public const string PACKAGENAME_FIELD = "PACKAGENAME";
			public const string PROVIDEPRICE_FIELD = "PROVIDEPRICE";
			public const string SPECS_FIELD = "SPECS";
			public const string UNIT_FIELD = "UNIT";
			public const string SPELLNO_FIELD = "SPELLNO";
			public const string CODENO_FIELD = "CODENO";
			public const string CUSTOMNO_FIELD = "CUSTOMNO";
			public const string STROKENO_FIELD = "STROKENO";
			public const string STOPFLAG_FIELD = "STOPFLAG";
			public const string COMMENTARY_FIELD = "COMMENTARY";
			public const string DESINFECTIONPRICE_FIELD = "DESINFECTIONPRICE";
			public const string STOPOPERATORID_FIELD = "STOPOPERATORID";
			public const string STOPDATE_FIELD = "STOPDATE";
		}

		public class PRS_PACKAGEDICTIONARY_DETAIL
		{
			public const string TableName = "PRS_PACKAGEDICTIONARY_DETAIL";
			public const string AMOUNT_FIELD = "AMOUNT";
			public const string LEECHDOMNO_FIELD = "LEECHDOMNO";
			public const string PACKAGEID_FIELD = "PACKAGEID";
			public const string PACKAGEDETAILID_FIELD = "PACKAGEDETAILID";
			public const string MATERIALTYPE_FIELD = "MATERIALTYPE";
			public const string SPECS_FIELD = "SPECS";
			public const string UNIT_FIELD = "UNIT";
			public const string PROVIDEPRICE_FIELD = "PROVIDEPRICE";
			public const string APPENDPRICE_FIELD = "APPENDPRICE";
			public const string PACK_FIELD = "PACK";
		}

		DataTable table = null;

		public PackageDictionayData()
		{
			BuildDataTables();
		}

		protected PackageDictionayData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable(PRS_PACKAGEDICTIONARY_RECORD.TableName);
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD, typeof(int));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PACKAGENAME_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PROVIDEPRICE_FIELD, typeof(decimal));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.SPECS_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.UNIT_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.SPELLNO_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.CODENO_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.CUSTOMNO_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STROKENO_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPFLAG_FIELD, typeof(int));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.COMMENTARY_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.DESINFECTIONPRICE_FIELD, typeof(decimal));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPOPERATORID_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPDATE_FIELD, typeof(DateTime));
			Tables.Add(table);
			table = new DataTable(PRS_PACKAGEDICTIONARY_DETAIL.TableName);
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.AMOUNT_FIELD, typeof(decimal));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.LEECHDOMNO_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACKAGEID_FIELD, typeof(int));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACKAGEDETAILID_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.MATERIALTYPE_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.SPECS_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.UNIT_FIELD, typeof(string));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PROVIDEPRICE_FIELD, typeof(decimal));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.APPENDPRICE_FIELD, typeof(decimal));
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACK_FIELD, typeof(string));
			Tables.Add(table);
		}
	}
}
