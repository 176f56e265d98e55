/*
 * Builds a DataSet with two tables: a package record table keyed by an integer PACKAGEID, and a
 * detail table listing the items of each package. Each nested class carries its table's name and
 * its column names, so code writes PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD instead of a
 * literal. BuildDataTables reuses the same table, column and list fields while building both
 * tables, and adds each table to the DataSet in turn.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService
{
	/// <summary>
	/// 住院包字典: 包记录(PRS_PACKAGEDICTIONARY_RECORD)与包明细(PRS_PACKAGEDICTIONARY_DETAIL)。
	/// Each nested class names one table and its columns.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class PackageDictionayData:DataSet
	{
		/// <summary>
		/// 包记录
		/// </summary>
		public class PRS_PACKAGEDICTIONARY_RECORD
		{
			/// <summary>
			/// TableName is also the name given to the DataTable, so
			/// Tables[PRS_PACKAGEDICTIONARY_RECORD.TableName] returns the record table built below.
			/// </summary>
			public const string TableName = "PRS_PACKAGEDICTIONARY_RECORD";
			public const string PACKAGEID_FIELD = "PACKAGEID";
			public const string PACKAGENAME_FIELD = "PACKAGENAME";
			public const string SPECS_FIELD = "SPECS";
			public const string UNIT_FIELD = "UNIT";
			public const string SPELLNO_FIELD = "SPELLNO";
			public const string CODENO_FIELD = "CODENO";
			public const string CUSTOMNO_FIELD = "CUSTOMNO";
			public const string STROKENO_FIELD = "STROKENO";
			public const string PROVIDEPRICE_FIELD = "PROVIDEPRICE";
			public const string DESINFECTIONPRICE_FIELD = "DESINFECTIONPRICE";
			public const string COMMENTARY_FIELD = "COMMENTARY";
			public const string STOPFLAG_FIELD = "STOPFLAG";
			public const string STOPOPERATORID_FIELD = "STOPOPERATORID";
			public const string STOPDATE_FIELD = "STOPDATE";
		}

		/// <summary>
		/// 包明细
		/// </summary>
		public class PRS_PACKAGEDICTIONARY_DETAIL
		{
			public const string TableName = "PRS_PACKAGEDICTIONARY_DETAIL";
			/// <summary>
			/// PACKAGEID here repeats the record key by name and int type. No DataRelation or
			/// ForeignKeyConstraint links the two tables, so a detail row may name a package that
			/// has no record row.
			/// </summary>
			public const string PACKAGEID_FIELD = "PACKAGEID";
			public const string PACKAGEDETAILID_FIELD = "PACKAGEDETAILID";
			public const string LEECHDOMNO_FIELD = "LEECHDOMNO";
			public const string TRADENAME_FIELD = "TRADENAME";
			public const string MATERIALTYPE_FIELD = "MATERIALTYPE";
			public const string SPECS_FIELD = "SPECS";
			public const string PACK_FIELD = "PACK";
			public const string UNIT_FIELD = "UNIT";
			public const string PROVIDEPRICE_FIELD = "PROVIDEPRICE";
			public const string APPENDPRICE_FIELD = "APPENDPRICE";
			public const string AMOUNT_FIELD = "AMOUNT";
		}

		/// <summary>
		/// Working field for BuildDataTables; after the build it refers to the detail table, not
		/// the record table.
		/// </summary>
		private DataTable table;
		/// <summary>
		/// col and list are scratch values used only to assemble the primary key array.
		/// </summary>
		private DataColumn col;
		private ArrayList list;

		public PackageDictionayData():base()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Private serialization constructor: the tables come back from the serialized data, and
		/// BuildDataTables is not called.
		/// </summary>
		private PackageDictionayData(SerializationInfo info, StreamingContext context): base(info, context)
		{}

		private void BuildDataTables()
		{
			//包记录
			table=new DataTable(PRS_PACKAGEDICTIONARY_RECORD.TableName);
			// PACKAGEID is an int and becomes the primary key below, so each package number
			// appears at most once.
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD, typeof(int));//包编号
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PACKAGENAME_FIELD, typeof(string));//包名称
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.SPECS_FIELD, typeof(string));//规格
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.UNIT_FIELD, typeof(string));//单位
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.SPELLNO_FIELD, typeof(string));//拼音码
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.CODENO_FIELD, typeof(string));//编码
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.CUSTOMNO_FIELD, typeof(string));//自定义码
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STROKENO_FIELD, typeof(string));//笔画码
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.PROVIDEPRICE_FIELD, typeof(decimal));//供应价
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.DESINFECTIONPRICE_FIELD, typeof(decimal));//消毒价
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.COMMENTARY_FIELD, typeof(string));//备注
			// STOPFLAG is an int column; STOPOPERATORID and STOPDATE sit beside it with no rule
			// tying them to the flag.
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPFLAG_FIELD, typeof(int));//停用标志
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPOPERATORID_FIELD, typeof(string));//停用人
			table.Columns.Add(PRS_PACKAGEDICTIONARY_RECORD.STOPDATE_FIELD, typeof(DateTime));//停用时间

			// Setting PrimaryKey makes PACKAGEID unique and non-null. Adding a second row with
			// PACKAGEID 7 throws ConstraintException, and Rows.Find(7) returns the single row for
			// that package.
			list=new ArrayList();
			col=table.Columns[PRS_PACKAGEDICTIONARY_RECORD.PACKAGEID_FIELD];
			list.Add(col);
			table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);

			//包明细
			table=new DataTable(PRS_PACKAGEDICTIONARY_DETAIL.TableName);
			// This second table reuses the table field, so the record table stays reachable only
			// through Tables.
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACKAGEID_FIELD, typeof(int));//包编号
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACKAGEDETAILID_FIELD, typeof(string));//明细编号
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.LEECHDOMNO_FIELD, typeof(string));//物资编号
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.TRADENAME_FIELD, typeof(string));//物资名称
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.MATERIALTYPE_FIELD, typeof(string));//物资类型
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.SPECS_FIELD, typeof(string));//规格
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PACK_FIELD, typeof(string));//包装
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.UNIT_FIELD, typeof(string));//单位
			// PROVIDEPRICE, APPENDPRICE and AMOUNT are decimal; no total column exists, so callers
			// compute any sum themselves.
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.PROVIDEPRICE_FIELD, typeof(decimal));//供应价
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.APPENDPRICE_FIELD, typeof(decimal));//附加价
			table.Columns.Add(PRS_PACKAGEDICTIONARY_DETAIL.AMOUNT_FIELD, typeof(decimal));//数量
			// The detail table gets no primary key, so one package may have any number of detail
			// rows, duplicate PACKAGEDETAILID values included.
			this.Tables.Add(table);
		}
	}
}
