/*
 * Builds a serializable DataSet holding two empty tables. T_OUT_STOREROOM has fourteen columns and
 * one row per OUTSTORAGENO; T_OUTLIST_STOREROOM has thirty-two columns keyed on OUTSTORAGENO plus
 * SMALLSTORAGENO. The public constructor runs BuildDataTables, which builds and adds the first
 * table, then reuses the same table, col and list fields to build and add the second. The private
 * constructor lets deserialization restore both tables. The two tables share the OUTSTORAGENO
 * column name, but no DataRelation or foreign-key constraint is created, so detail rows are not
 * checked against master rows.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Storeroom
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class OutStoreRoomData : DataSet
	{
		#region Constant

		/// <summary>
		/// These are the column names of T_OUT_STOREROOM. The member names are mixed case while the
		/// stored values are upper case, and T_OUT_STOREROOM_Comment maps to COMMENTARY, so code
		/// must use the constant, not the member name, as the column name.
		/// </summary>
		public const string T_OUT_STOREROOM_OutStorageNo="OUTSTORAGENO";
		public const string T_OUT_STOREROOM_OutUnitID="OUTUNITID";
		public const string T_OUT_STOREROOM_AcceptUnitID="ACCEPTUNITID";
		public const string T_OUT_STOREROOM_OutStorageDate="OUTSTORAGEDATE";
		public const string T_OUT_STOREROOM_AcceptPerson="ACCEPTPERSON";
		public const string T_OUT_STOREROOM_Accountant="ACCOUNTANT";
		public const string T_OUT_STOREROOM_OutStoragePerson="OUTSTORAGEPERSON";
		public const string T_OUT_STOREROOM_TableMakerID="TABLEMAKERID";
		public const string T_OUT_STOREROOM_OutStorageTime="OUTSTORAGETIME";
		public const string T_OUT_STOREROOM_AuditingPersonID="AUDITINGPERSONID";
		public const string T_OUT_STOREROOM_AuditingTime="AUDITINGTIME";
		public const string T_OUT_STOREROOM_OutStorageState="OUTSTORAGESTATE";
		public const string T_OUT_STOREROOM_Comment="COMMENTARY";
		public const string T_OUT_STOREROOM_OutStorageMode="OUTSTORAGEMODE";

		#region 出库册细表 列名

		/// <summary>
		/// These are the column names of T_OUTLIST_STOREROOM. T_OUTLIST_STOREROOM_OutStorageNo has
		/// the same value as T_OUT_STOREROOM_OutStorageNo, so that column has one name in both
		/// tables.
		/// </summary>
		public const string T_OUTLIST_STOREROOM_OutStorageNo="OUTSTORAGENO";
		public const string T_OUTLIST_STOREROOM_SmallStorageNo="SMALLSTORAGENO";
		public const string T_OUTLIST_STOREROOM_LeechdomNo="LEECHDOMNO";
		public const string T_OUTLIST_STOREROOM_LeechdomName="LEECHDOMNAME";
		public const string T_OUTLIST_STOREROOM_LEECHDOMALIAS="LEECHDOMALIAS";
		public const string T_OUTLIST_STOREROOM_BatchSerial="BATCHSERIAL";
		public const string T_OUTLIST_STOREROOM_BatchNo="BATCHNO";
		public const string T_OUTLIST_STOREROOM_BuyPrice="BUYPRICE";
		public const string T_OUTLIST_STOREROOM_WholeSalePrice="WHOLESALEPRICE";
		public const string T_OUTLIST_STOREROOM_RetailPrice="RETAILPRICE";
		public const string T_OUTLIST_STOREROOM_PackRetailPrice="PACKRETAILPRICE";
		public const string T_OUTLIST_STOREROOM_Amount="AMOUNT";
		public const string T_OUTLIST_STOREROOM_PackAmount="PACKAMOUNT";
		public const string T_OUTLIST_STOREROOM_StorageAmount="STORAGEAMOUNT";
		public const string T_OUTLIST_STOREROOM_StoragePackAmount="STORAGEPACKAMOUNT";
		public const string T_OUTLIST_STOREROOM_Money="MONEY";
		public const string T_OUTLIST_STOREROOM_StockUnitID="STOCKUNITID";
		public const string T_OUTLIST_STOREROOM_Validity="VALIDITY";
		public const string T_OUTLIST_STOREROOM_Specs="SPECS";
		public const string T_OUTLIST_STOREROOM_Pack="PACK";
		public const string T_OUTLIST_STOREROOM_Unit="UNIT";
		public const string T_OUTLIST_STOREROOM_Changeratio = "CHANGERATIO";
		public const string T_OUTLIST_STOREROOM_CURRENCYNAME="CURRENCYNAME";
		public const string T_OUTLIST_STOREROOM_PRODUCTAREA="PRODUCTAREA";
		public const string T_OUTLIST_STOREROOM_LEECHDOMCLASS="LEECHDOMCLASS";
		public const string T_OUTLIST_STOREROOM_DOSAGETYPE="DOSAGETYPE";
		public const string T_OUTLIST_STOREROOM_APPENDPRICE="APPENDPRICE";
		public const string T_OUTLIST_STOREROOM_APPENDMONEY="APPENDMONEY";
		public const string T_OUTLIST_STOREROOM_BARCODE="BARCODE";
		public const string T_OUTLIST_STOREROOM_RECIPROCITY="RECIPROCITY";
		public const string T_OUTLIST_STOREROOM_PLCODE="PLCODE";
        /// <summary>
        /// BUYMONEY is declared last but is added to the detail table right after MONEY, so its
        /// column ordinal follows MONEY rather than this list.
        /// </summary>
        public const string T_OUTLIST_STOREROOM_BuyMoney = "BUYMONEY";
		#endregion

		#endregion

		#region Variable

		/// <summary>
		/// These working fields are reused for both tables in turn. After BuildDataTables they
		/// refer to the detail table, and they stay null on a deserialized instance.
		/// </summary>
		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// This constructor is for deserialization only. The base DataSet restores both tables, so
		/// BuildDataTables is not called and no table name is added twice.
		/// </summary>
		private OutStoreRoomData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public OutStoreRoomData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			#region 出库册主表

			table = new DataTable("T_OUT_STOREROOM");
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStorageNo, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutUnitID, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_AcceptUnitID, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStorageDate, typeof(System.DateTime));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_AcceptPerson, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_Accountant, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStoragePerson, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_TableMakerID, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStorageTime, typeof(System.DateTime));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_AuditingPersonID, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_AuditingTime, typeof(System.DateTime));
			// OUTSTORAGESTATE is an Int32 while OUTSTORAGEMODE is a string. Values are converted
			// to these types on assignment, and a value that cannot be converted throws.
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStorageState, typeof(System.Int32));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_Comment, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUT_STOREROOM_OutStorageMode, typeof(System.String));

			list = new ArrayList();
			col = table.Columns[OutStoreRoomData.T_OUT_STOREROOM_OutStorageNo];
			list.Add( col );

			// The master key is OUTSTORAGENO alone, so each out-storage number appears on only one
			// master row and never as DBNull.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			// The master table is added before the table field is reassigned. The DataSet keeps
			// its own reference, so building the next table does not disturb this one.
			this.Tables.Add(table);

			#endregion

			#region 出库册细表

			// The detail table must be a fresh DataTable. Reusing the master table would try to
			// add columns whose names already exist there and throw DuplicateNameException.
			table = new DataTable("T_OUTLIST_STOREROOM");
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_OutStorageNo, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_SmallStorageNo, typeof(System.Int32));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_LeechdomNo, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_LeechdomName, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_LEECHDOMALIAS, typeof(System.String));
			// LEECHDOMCLASS is added here, earlier than its constant's place in the list. Column
			// ordinals follow these Add calls, not the declaration order.
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_LEECHDOMCLASS, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_BatchSerial, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_BatchNo, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_BuyPrice, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_WholeSalePrice, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_RetailPrice, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_PackRetailPrice, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Amount, typeof(System.Int32));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Money, typeof(System.Decimal));
            table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_BuyMoney, typeof(System.Decimal));
			// PACKAMOUNT and STORAGEPACKAMOUNT are strings while AMOUNT and STORAGEAMOUNT are
			// Int32. The pack figures are therefore kept as text, and sorting them compares
			// characters, not numbers.
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_PackAmount, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_StorageAmount, typeof(System.Int32));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_StoragePackAmount, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_StockUnitID, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Validity, typeof(System.DateTime));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Specs, typeof(System.String));
			// CHANGERATIO is an Int32 stored on its own; nothing here derives AMOUNT, PACKAMOUNT
			// or MONEY from it or from the prices.
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Changeratio, typeof(System.Int32));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Pack, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_Unit, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_CURRENCYNAME, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_PRODUCTAREA, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_DOSAGETYPE, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_APPENDPRICE, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_APPENDMONEY, typeof(System.Decimal));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_BARCODE, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_RECIPROCITY, typeof(System.String));
			table.Columns.Add(OutStoreRoomData.T_OUTLIST_STOREROOM_PLCODE, typeof(System.String));
 
			// A new list is needed here. The master list still holds the master OUTSTORAGENO
			// column, and a primary key naming a column from another table is rejected.
			list = new ArrayList();
			col = table.Columns[OutStoreRoomData.T_OUTLIST_STOREROOM_OutStorageNo];
			list.Add( col );
			col = table.Columns[OutStoreRoomData.T_OUTLIST_STOREROOM_SmallStorageNo];
			list.Add( col );

			// Detail rows are unique per (OUTSTORAGENO, SMALLSTORAGENO): ('O1', 1) and ('O1', 2)
			// coexist, and a repeated ('O1', 1) throws ConstraintException. Rows.Find takes the
			// values in that order.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			// Both tables are now in Tables, the master at index 0 and the detail at index 1.
			this.Tables.Add(table);

			#endregion

		}

		#endregion

	}
	#endregion
}
