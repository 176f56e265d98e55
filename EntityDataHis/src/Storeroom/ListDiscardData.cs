/*
 * Builds a DataSet with two tables. T_DISCARD is a header table keyed on DISCARDNO. T_LIST_DISCARD
 * is a line table keyed on DISCARDNO plus SMALLDISCARDNO. No DataRelation is declared, so the
 * DataSet does not enforce that a line's DISCARDNO exists in the header table, and callers must
 * match rows themselves. The public constructor builds both schemas in order. The serialization
 * constructor restores them through the DataSet base constructor without calling BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// 报废单
	/// </summary>
	[Serializable][DesignerCategory("Code")]
	public class ListDiscardData : DataSet
		{
				// T_DISCARD表名
				public const string T_DISCARD_DiscardNo = "DISCARDNO";
				public const string T_DISCARD_DiscardDeptID = "DISCARDDEPTID";
				public const string T_DISCARD_DiscardDate = "DISCARDDATE";
				public const string T_DISCARD_DiscardCause = "DISCARDCAUSE";
				public const string T_DISCARD_ChargeIdea = "CHARGEIDEA";
				public const string T_DISCARD_AuditingIdea = "AUDITINGIDEA";
				public const string T_DISCARD_ResPrincipal = "RESPRINCIPAL";
				public const string T_DISCARD_Accountent = "ACCOUNTENT";
				public const string T_DISCARD_OperationPrincipal = "OPERATIONPRINCIPAL";
				public const string T_DISCARD_TableMakerID = "TABLEMAKERID";
				public const string T_DISCARD_DiscardTime = "DISCARDTIME";
				public const string T_DISCARD_AuditingPersonID = "AUDITINGPERSONID";
				public const string T_DISCARD_AuditingTime = "AUDITINGTIME";
				public const string T_DISCARD_DiscardState = "DISCARDSTATE";
				public const string T_DISCARD_DiscardMark = "DISCARDMARK";
                /// <summary>
                /// Column ordinals follow the Add calls, not the order of these constants.
                /// DISCARDDEPTNAME is added before DISCARDMARK even though it is declared after it.
                /// </summary>
                public const string T_DISCARD_DiscardDeptName = "DISCARDDEPTNAME";
                public const string T_DISCARD_SumMark = "SUMMARK";
				//T_LIST_DISCARD表名
				public const string T_LIST_DISCARD_DiscardNo = "DISCARDNO";

				/// <summary>
				/// The line constants T_LIST_DISCARD_DiscardNo and T_LIST_DISCARD_DISCARDCAUSE
				/// reuse the header names DISCARDNO and DISCARDCAUSE. Column names only need to be
				/// unique within a table, so they do not clash.
				/// </summary>
				public const string T_LIST_DISCARD_SmallDiscardNo = "SMALLDISCARDNO"; 
				public const string T_LIST_DISCARD_LeechdomNo = "LEECHDOMNO";
				public const string T_LIST_DISCARD_LeechdomName = "LEECHDOMNAME";
				public const string T_LIST_DISCARD_Specs = "SPECS";

				public const string T_LIST_DISCARD_Pack = "PACK";
				public const string T_LIST_DISCARD_Unit = "UNIT";
				public const string T_LIST_DISCARD_ProductArea = "PRODUCTAREA";
				public const string T_LIST_DISCARD_BatchCalculate = "BATCHCALCULATE";
				public const string T_LIST_DISCARD_BatchSerial = "BATCHSERIAL";
				public const string T_LIST_DISCARD_BatchNo = "BATCHNO";

				public const string T_LIST_DISCARD_BuyPrice = "BUYPRICE";
				public const string T_LIST_DISCARD_WholeSalePrice = "WHOLESALEPRICE";
				public const string T_LIST_DISCARD_RetailPrice = "RETAILPRICE";
				public const string T_LIST_DISCARD_PackRetailPrice = "PACKRETAILPRICE";
				public const string T_LIST_DISCARD_DiscardAmount = "DISCARDAMOUNT";
				public const string T_LIST_DISCARD_Money = "MONEY";
				/// <summary>
				/// Despite its prefix, this constant names the BUYMONEY column of T_LIST_DISCARD,
				/// which is added with the other line columns.
				/// </summary>
				public const string T_OUTLIST_STOREROOM_BuyMoney = "BUYMONEY";
				

				public const string T_LIST_DISCARD_StockUnitID = "STOCKUNITID";
				public const string T_LIST_DISCARD_PeriodValidity = "PERIODVALIDITY";

                /// <summary>
                /// The constant name and its text differ: T_LIST_DISCARD_StoreAmount maps to
                /// AMOUNTSHOW. AMOUNTSHOW, AMOUNT and DISCARDAMOUNTSHOW are string columns, while
                /// DISCARDAMOUNT is decimal, so arithmetic on quantities must use DISCARDAMOUNT.
                /// </summary>
                public const string T_LIST_DISCARD_StoreAmount = "AMOUNTSHOW";
                public const string T_LIST_DISCARD_DiscardAmountShow = "DISCARDAMOUNTSHOW";
                public const string T_LIST_DISCARD_Amount = "AMOUNT";
                public const string T_LIST_DISCARD_ChangeRatio = "CHANGERATIO";
                public const string T_LIST_DISCARD_CURRENCYNAME = "CURRENCYNAME";
                public const string T_LIST_DISCARD_DISCARDCAUSE = "DISCARDCAUSE";

                public const string T_LIST_DISCARD_LEECHDOMALIAS = "LEECHDOMALIAS";
                public const string T_LIST_DISCARD_DOSAGETYPE = "DOSAGETYPE";
                public const string T_LIST_DISCARD_BARCODE = "BARCODE";

				/// <summary>
				/// These are scratch fields for BuildDataTables. table is reassigned for the second
				/// table, so it ends up referring to T_LIST_DISCARD.
				/// </summary>
				private DataTable table;
				private DataColumn col;
				private ArrayList list;
         
        public ListDiscardData()
       {  BuildDataTables();}

		/// <summary>
		/// Initializes a new instance of the StoreRoom.ListDiscardData class with the specified SerializationInfo and StreamingContext.
		/// </summary>
        ListDiscardData(SerializationInfo info, StreamingContext context) : base(info, context) {}
        
        private void BuildDataTables()
        {
            // The header table is built and added first, so it is Tables[0].
            table = new DataTable("T_DISCARD");
            
            table.Columns.Add(T_DISCARD_DiscardNo,typeof(string));
            table.Columns.Add(T_DISCARD_DiscardDeptID,typeof(string));
            table.Columns.Add(T_DISCARD_DiscardDate,typeof(System.DateTime));
            table.Columns.Add(T_DISCARD_DiscardCause,typeof(string));
            table.Columns.Add(T_DISCARD_ChargeIdea,typeof(string));
            table.Columns.Add(T_DISCARD_AuditingIdea,typeof(string));
            table.Columns.Add(T_DISCARD_ResPrincipal,typeof(string));
            table.Columns.Add(T_DISCARD_Accountent,typeof(string));
            table.Columns.Add(T_DISCARD_OperationPrincipal,typeof(string));
			table.Columns.Add(T_DISCARD_TableMakerID,typeof(string));
			table.Columns.Add(T_DISCARD_DiscardTime,typeof(System.DateTime));
			table.Columns.Add(T_DISCARD_AuditingPersonID,typeof(string));
			table.Columns.Add(T_DISCARD_AuditingTime,typeof(System.DateTime));
            table.Columns.Add(T_DISCARD_DiscardState,typeof(int));
            table.Columns.Add(T_DISCARD_DiscardDeptName, typeof(string));
            table.Columns.Add(T_DISCARD_DiscardMark,typeof(string));
            // SUMMARK is Int16, so stored values must fit in -32768 to 32767. Storing 40000, for
            // example, throws.
            table.Columns.Add(T_DISCARD_SumMark,typeof(Int16));
            // DISCARDNO alone keys the header, so each header row needs a unique, non-null number.
            list = new ArrayList();
			col = table.Columns[T_DISCARD_DiscardNo];
			list.Add(col);
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            Tables.Add(table);
            // Reassigning table does not affect T_DISCARD, which stays in the DataSet.
            table = new DataTable("T_LIST_DISCARD");
            table.Columns.Add(T_LIST_DISCARD_DiscardNo, typeof(string));
            // SMALLDISCARDNO is the second key column and separates lines under one DISCARDNO. For
            // example, ("D1", 1) and ("D1", 2) can coexist, but a repeated pair throws
            // ConstraintException.
            table.Columns.Add(T_LIST_DISCARD_SmallDiscardNo, typeof(int));
            table.Columns.Add(T_LIST_DISCARD_LeechdomNo, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_LeechdomName, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_Specs, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_Pack, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_Unit, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_ProductArea, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_BatchCalculate, typeof(int));
            table.Columns.Add(T_LIST_DISCARD_BatchSerial, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_BatchNo, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_BuyPrice, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_WholeSalePrice, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_RetailPrice, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_PackRetailPrice, typeof(decimal));
            // DISCARDAMOUNT is decimal, so fractional quantities such as 2.5 can be stored
            // exactly.
            table.Columns.Add(T_LIST_DISCARD_DiscardAmount, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_Money, typeof(decimal));
            table.Columns.Add(T_OUTLIST_STOREROOM_BuyMoney, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_PeriodValidity, typeof(DateTime));

            table.Columns.Add(T_LIST_DISCARD_StoreAmount, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_Amount, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_DiscardAmountShow, typeof(string));
            // CHANGERATIO is decimal, unlike the string quantity columns next to it, so it can
            // take part in arithmetic directly.
            table.Columns.Add(T_LIST_DISCARD_ChangeRatio, typeof(decimal));
            table.Columns.Add(T_LIST_DISCARD_CURRENCYNAME, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_DISCARDCAUSE, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_LEECHDOMALIAS, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_DOSAGETYPE, typeof(string));
            table.Columns.Add(T_LIST_DISCARD_BARCODE, typeof(string));
            // A new list keeps DISCARDNO from the header key out of this table's key until it is
            // added again below.
            list = new ArrayList();
            col = table.Columns[T_LIST_DISCARD_DiscardNo];
            list.Add(col);
            col = table.Columns[T_LIST_DISCARD_SmallDiscardNo];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));

            // T_LIST_DISCARD becomes Tables[1]. Because there is no relation, deleting a header
            // row leaves its lines in place.
            Tables.Add(table);
        }
    }
}
