/*
 * Builds a DataSet with two tables: T_OFFICESTOCK_PLAN, keyed by APPNO, and
 * T_OFFICELISTSTOCK_PLAN, keyed by APPNO plus APPSMALLNO. Both tables share the APPNO column name,
 * so detail rows are grouped under a header by that value. No DataRelation joins them, so matching
 * details to a header is left to callers. BuildDataTables fills the header table first and then
 * reuses the same scratch fields for the detail table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

namespace EntityData.His.Storeroom
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class OfficeStockPlanData :DataSet
	{
		/// <summary>
		/// Both header and detail APPNO constants equal "APPNO", so either one indexes the APPNO
		/// column of either table.
		/// </summary>
		public const string T_OFFICESTOCK_PLAN_AppNo = "APPNO";
		public const string T_OFFICESTOCK_PLAN_AppOfficeID = "APPOFFICEID";
		public const string T_OFFICESTOCK_PLAN_AppDate = "APPDATE";
		public const string T_OFFICESTOCK_PLAN_OperatorID = "OPERATORID";
		public const string T_OFFICESTOCK_PLAN_AppStatus = "APPSTATUS";
		public const string T_OFFICESTOCK_PLAN_SubMitOfficeID = "SUBMITOFFICEID";
		public const string T_OFFICESTOCK_PLAN_AuditingPersonID = "AUDITINGPERSONID";
		public const string T_OFFICESTOCK_PLAN_AuditingDate = "AUDITINGDATE";
		public const string T_OFFICESTOCK_PLAN_BackCause = "BACKCAUSE";
		public const string T_OFFICESTOCK_PLAN_BackOperatorID = "BACKOPERATORID";
		public const string T_OFFICESTOCK_PLAN_BackDate = "BACKDATE";
		public const string T_OFFICESTOCK_PLAN_IsSummary = "ISSUMMARY";
		public const string T_OFFICESTOCK_PLAN_AppRemark = "APPREMARK";

		public const string T_OFFICELISTSTOCK_PLAN_AppNo = "APPNO";
		public const string T_OFFICELISTSTOCK_PLAN_AppSmallNo = "APPSMALLNO";
		public const string T_OFFICELISTSTOCK_PLAN_LeechdomNo = "LEECHDOMNO";
		public const string T_OFFICELISTSTOCK_PLAN_LeechdomName = "LEECHDOMNAME";
		public const string T_OFFICELISTSTOCK_PLAN_Specs = "SPECS";
		public const string T_OFFICELISTSTOCK_PLAN_Pack = "PACK";
		public const string T_OFFICELISTSTOCK_PLAN_Unit = "UNIT";
		public const string T_OFFICELISTSTOCK_PLAN_WholesalePrice = "WHOLESALEPRICE";
		public const string T_OFFICELISTSTOCK_PLAN_StockAmount = "STOCKAMOUNT";
		public const string T_OFFICELISTSTOCK_PLAN_Bid = "BID";
		public const string T_OFFICELISTSTOCK_PLAN_UseAmount = "USEAMOUNT";
		public const string T_OFFICELISTSTOCK_PLAN_Amount = "AMOUNT";
		public const string T_OFFICELISTSTOCK_PLAN_MONEY = "MONEY";
		public const string T_OFFICELISTSTOCK_PLAN_PRODUCTAREA = "PRODUCTAREA";
		public const string T_OFFICELISTSTOCK_PLAN_CURRENCYNAME = "CURRENCYNAME";
		public const string T_OFFICELISTSTOCK_PLAN_LEECHDOMALIAS = "LEECHDOMALIAS";
		public const string T_OFFICELISTSTOCK_PLAN_DOSAGETYPE = "DOSAGETYPE";
		public const string T_OFFICELISTSTOCK_PLAN_CUSTOMNO = "CUSTOMNO";
		public const string T_OFFICELISTSTOCK_PLAN_SPELLNO = "SPELLNO";
		public const string T_OFFICELISTSTOCK_PLAN_ALIASNO = "ALIASNO";
		public const string T_OFFICELISTSTOCK_PLAN_RetailPrice = "RETAILPRICE";
		
		public const string T_OFFICELISTSTOCK_PLAN_Remark = "REMARK";
		
		/// <summary>
		/// Scratch fields for BuildDataTables. After it finishes, table refers to the detail table,
		/// not the header.
		/// </summary>
		private System.Data.DataTable table;
		private DataColumn col;
		private ArrayList list;

		public OfficeStockPlanData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Schema and rows come from the serialized data. Rebuilding here would collide with the
		/// restored table names.
		/// </summary>
		private OfficeStockPlanData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// The header table must be fully keyed and added before table is reassigned, because the
		/// field then points at the detail table.
		/// </summary>
		private void BuildDataTables()
		{
			#region T_OFFICESTOCK_PLAN
			
			table = new DataTable("T_OFFICESTOCK_PLAN");
			table.Columns.Add("APPNO",typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_AppOfficeID,typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_AppDate,typeof(DateTime));
			table.Columns.Add(T_OFFICESTOCK_PLAN_OperatorID,typeof(string));
			// APPSTATUS and ISSUMMARY are ints, so status flags are stored as numbers, not text.
			table.Columns.Add(T_OFFICESTOCK_PLAN_AppStatus,typeof(int));
			table.Columns.Add(T_OFFICESTOCK_PLAN_SubMitOfficeID,typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_AuditingDate,typeof(DateTime));
			table.Columns.Add(T_OFFICESTOCK_PLAN_AuditingPersonID,typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_BackCause,typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_BackOperatorID,typeof(string));
			table.Columns.Add(T_OFFICESTOCK_PLAN_BackDate ,typeof(DateTime));
			table.Columns.Add("ISSUMMARY",typeof(int));
			table.Columns.Add(T_OFFICESTOCK_PLAN_AppRemark,typeof(string));
			
			

			list = new ArrayList();
			col = table.Columns["APPNO"];
			list.Add(col);
			
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			Tables.Add(table);
			
			#endregion

			#region T_OFFICELISTSTOCK_PLAN
			// Reassigns the shared field. The header table stays reachable through
			// Tables["T_OFFICESTOCK_PLAN"].
			table = new DataTable("T_OFFICELISTSTOCK_PLAN");
			
			table.Columns.Add("APPNO",typeof(string));
			// APPSMALLNO is an int line number that, together with APPNO, identifies one detail
			// line.
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_AppSmallNo,typeof(int));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_LeechdomNo,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_LeechdomName,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Specs,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Pack,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Unit,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_WholesalePrice,typeof(decimal));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_StockAmount,typeof(decimal));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Remark,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Bid,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_UseAmount,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_MONEY,typeof(decimal));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_CURRENCYNAME,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_DOSAGETYPE,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_LEECHDOMALIAS,typeof(string));
			// AMOUNT, USEAMOUNT and RETAILPRICE are strings here, while STOCKAMOUNT,
			// WHOLESALEPRICE and MONEY are decimal, so mixed arithmetic needs parsing.
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_Amount,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_CUSTOMNO,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_PRODUCTAREA,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_RetailPrice,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_SPELLNO,typeof(string));
			table.Columns.Add(T_OFFICELISTSTOCK_PLAN_ALIASNO,typeof(string));
			table.Columns.Add("CHANGERATIO",typeof(int));
			// A new list is required. Reusing the previous one would put the header table's APPNO
			// column into this key, and setting PrimaryKey with a column from another table
			// throws.
			list = new ArrayList();
			col = table.Columns["APPNO"];
			list.Add(col);
			col = table.Columns[T_OFFICELISTSTOCK_PLAN_AppSmallNo];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);
			
			#endregion
		}
	}
}
