/*
 * Defines a typed DataSet whose single table, T_ADJUST_STORAGE, holds thirty columns named by the
 * constants below. They cover identifiers, batch details, stock figures, prices, the adjusting
 * person, time and reason, and descriptive item fields. The public constructor builds the schema
 * in BuildDataTables and keys rows on the integer ID column alone. Column positions follow the
 * order of the Columns.Add calls, not the order in which the constants are declared. The
 * serialization constructor leaves table, col and list unset and lets the base DataSet restore the
 * table.
 */
namespace EntityData.His.Storeroom {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class AdjustStorageData : DataSet {
      /// <summary>
      /// Some constant names are mixed case, but every value is upper case, and the value is the
      /// column name: T_ADJUST_STORAGE_LeechdomNo names the column LEECHDOMNO.
      /// </summary>
      public const string T_ADJUST_STORAGE_ID = "ID";
      public const string T_ADJUST_STORAGE_ADJUSTSTORAGENO = "ADJUSTSTORAGENO";
      public const string T_ADJUST_STORAGE_LeechdomNo = "LEECHDOMNO";
      public const string T_ADJUST_STORAGE_BatchSerial = "BATCHSERIAL";
      public const string T_ADJUST_STORAGE_BatchNo = "BATCHNO";
      public const string T_ADJUST_STORAGE_DepartmentID = "DEPARTMENTID";
      public const string T_ADJUST_STORAGE_InventoryDate = "INVENTORYDATE";
      public const string T_ADJUST_STORAGE_FactStorage = "FACTSTORAGE";
      public const string T_ADJUST_STORAGE_ExistingStorage = "EXISTINGSTORAGE";
      public const string T_ADJUST_STORAGE_BuyPrice = "BUYPRICE";
      public const string T_ADJUST_STORAGE_WholeSalePrice = "WHOLESALEPRICE";
      public const string T_ADJUST_STORAGE_RetailPrice = "RETAILPRICE";
      public const string T_ADJUST_STORAGE_PackRetailPrice = "PACKRETAILPRICE";
      public const string T_ADJUST_STORAGE_AdjustPersonID = "ADJUSTPERSONID";
      public const string T_ADJUST_STORAGE_AdjustTime = "ADJUSTTIME";
      public const string T_ADJUST_STORAGE_LeechdomName = "LEECHDOMNAME";
      public const string T_ADJUST_STORAGE_Specs = "SPECS";
      public const string T_ADJUST_STORAGE_Pack = "PACK";
      public const string T_ADJUST_STORAGE_Unit = "UNIT";
      public const string T_ADJUST_STORAGE_ChangeRatio = "CHANGERATIO";
      public const string T_ADJUST_STORAGE_PackFactStorage = "PACKFACTSTORAGE";
      public const string T_ADJUST_STORAGE_PackExistingStorage = "PACKEXISTINGSTORAGE";
      public const string T_ADJUST_STORAGE_PackMinusValue = "PACKMINUSVALUE";
      public const string T_ADJUST_STORAGE_MinusValue = "MINUSVALUE";
      public const string T_ADJUST_STORAGE_StockUnitID = "STOCKUNITID";
      public const string T_ADJUST_STORAGE_CURRENCYNAME = "CURRENCYNAME";
      public const string T_ADJUST_STORAGE_ADJUSTREASON = "ADJUSTREASON";
      public const string T_ADJUST_STORAGE_LEECHDOMALIAS = "LEECHDOMALIAS";
      public const string T_ADJUST_STORAGE_DOSAGETYPE = "DOSAGETYPE";
      public const string T_ADJUST_STORAGE_PRODUCTAREA = "PRODUCTAREA";
      /// <summary>
      /// Assigned only in BuildDataTables. col ends up pointing at ID, the last column fetched, and
      /// list holds only that column.
      /// </summary>
      private DataTable table;
      private DataColumn col;
      private ArrayList list;
      AdjustStorageData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public AdjustStorageData() {
            this.BuildDataTables();
        }
        /// <summary>
        /// Column ordinals come from the order of these calls, which matters to any code using
        /// ItemArray or access by index.
        /// </summary>
        private void BuildDataTables() {
            this.table = new DataTable("T_ADJUST_STORAGE");
            // ADJUSTSTORAGENO is added first, so it is ordinal 0 and ID is ordinal 1, even though
            // ID is declared first among the constants.
            this.table.Columns.Add(T_ADJUST_STORAGE_ADJUSTSTORAGENO, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_ID, typeof(int));
            this.table.Columns.Add(T_ADJUST_STORAGE_LeechdomNo, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_BatchSerial, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_BatchNo, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_DepartmentID, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_InventoryDate, typeof(DateTime));
            // The stock figures and prices from here on are decimal. The pack-level figures added
            // further down are strings and MINUSVALUE is int, so values must match each column's
            // own type.
            this.table.Columns.Add(T_ADJUST_STORAGE_FactStorage, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_ExistingStorage, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_BuyPrice, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_WholeSalePrice, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_RetailPrice, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_PackRetailPrice, typeof(decimal));
            this.table.Columns.Add(T_ADJUST_STORAGE_AdjustPersonID, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_AdjustTime, typeof(DateTime));
            // ADJUSTREASON is added between ADJUSTTIME and LEECHDOMNAME, giving it ordinal 15 and
            // LEECHDOMNAME ordinal 16.
            this.table.Columns.Add(T_ADJUST_STORAGE_ADJUSTREASON, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_LeechdomName, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_Specs, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_Pack, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_Unit, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_ChangeRatio, typeof(int));
            this.table.Columns.Add(T_ADJUST_STORAGE_PackFactStorage, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_PackExistingStorage, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_PackMinusValue, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_MinusValue, typeof(int));
            this.table.Columns.Add(T_ADJUST_STORAGE_StockUnitID, typeof(int));
            this.table.Columns.Add(T_ADJUST_STORAGE_CURRENCYNAME, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_LEECHDOMALIAS, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_DOSAGETYPE, typeof(string));
            this.table.Columns.Add(T_ADJUST_STORAGE_PRODUCTAREA, typeof(string));
            // ID has no AutoIncrement, so each row needs an explicit ID before it is added. A
            // missing ID throws NoNullAllowedException, and a repeated one, such as two rows with
            // ID 7, throws ConstraintException.
            this.list = new ArrayList();
            this.col = this.table.Columns[T_ADJUST_STORAGE_ID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
