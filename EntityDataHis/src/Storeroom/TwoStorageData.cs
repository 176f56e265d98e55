/*
 * Builds a DataSet with a single table, T_TWO_STORAGE, holding one row per stocked item batch:
 * identity, packaging, prices, quantity, validity and location. Its primary key combines
 * LEECHDOMNO, BATCHSERIAL and DRUGSTOREID, so one item can appear once per batch serial per store.
 * The public constants give callers the column names. The deserialization constructor restores the
 * table through the DataSet base without calling BuildDataTables.
 */
namespace EntityData.His.Storeroom
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.ComponentModel;
	
    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [global::System.Serializable()]
    [DesignerCategory("Code")]
    public class TwoStorageData : DataSet
    {
    
        #region MetaData
        
        /// <summary>
        /// Represents the name of DataTable and DataTable's columns.
        /// </summary>
        public const string T_TWO_STORAGE_LeechdomNO = "LEECHDOMNO";
		/// <summary>
		/// The constant names mix cases, but their values are all upper case. The columns are
		/// created and looked up under those upper-case strings.
		/// </summary>
		public const string T_TWO_STORAGE_LeechdomName = "LEECHDOMNAME";
        public const string T_TWO_STORAGE_Specs = "SPECS";
        public const string T_TWO_STORAGE_Pack = "PACK";
        public const string T_TWO_STORAGE_Unit = "UNIT";
        public const string T_TWO_STORAGE_ProductArea = "PRODUCTAREA";
        public const string T_TWO_STORAGE_MedicareType = "MEDICARETYPE";
        public const string T_TWO_STORAGE_BatchSerial = "BATCHSERIAL";
        /// <summary>
        /// DRUGSTOREID is an int column and is the third part of the primary key.
        /// </summary>
        public const string T_TWO_STORAGE_DrugstoreID = "DRUGSTOREID";
        public const string T_TWO_STORAGE_BatchNo = "BATCHNO";
        public const string T_TWO_STORAGE_BuyPrice = "BUYPRICE";
        public const string T_TWO_STORAGE_WholeSalePrice = "WHOLESALEPRICE";
        public const string T_TWO_STORAGE_RetailPrice = "RETAILPRICE";
        public const string T_TWO_STORAGE_Amount = "AMOUNT";
        public const string T_TWO_STORAGE_StockUnitID = "STOCKUNITID";
        public const string T_TWO_STORAGE_Validity = "VALIDITY";
        public const string T_TWO_STORAGE_PutPlace = "PUTPLACE";
        /// <summary>
        /// CHANGERATIO is an int. PACKAMOUNT, declared next, is added as a string column even
        /// though AMOUNT is decimal.
        /// </summary>
        public const string T_TWO_STORAGE_ChangeRatio = "CHANGERATIO";
        public const string T_TWO_STORAGE_PackAmount = "PACKAMOUNT";
        public const string T_TWO_STORAGE_LEECHDOMCLASS = "LEECHDOMCLASS";    

        #endregion
    
        #region Constructor
        
        /// <summary>
        /// A new instance has the keyed table ready, so the three-part uniqueness rule applies to
        /// the first row added and to every row after it.
        /// </summary>
        public TwoStorageData()
        {
            BuildDataTables();
        }
        
        /// <summary>
        /// For deserialization.
        /// </summary>
        private TwoStorageData(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
        #endregion

        
        
    	#region BuildDataTables

		private void BuildDataTables()
		{
		    this.table = new DataTable("T_TWO_STORAGE");
		    table.Columns.Add(T_TWO_STORAGE_LeechdomNO, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_LeechdomName, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_Specs, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_Pack, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_Unit, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_ProductArea, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_MedicareType, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_BatchSerial, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_DrugstoreID, typeof(int));
		    table.Columns.Add(T_TWO_STORAGE_BatchNo, typeof(string));
		    // The buy, wholesale and retail prices and AMOUNT are decimal columns, so money and
		    // quantity values are held without binary floating-point rounding.
		    table.Columns.Add(T_TWO_STORAGE_BuyPrice, typeof(decimal));
		    table.Columns.Add(T_TWO_STORAGE_WholeSalePrice, typeof(decimal));
		    table.Columns.Add(T_TWO_STORAGE_RetailPrice, typeof(decimal));
		    table.Columns.Add(T_TWO_STORAGE_Amount, typeof(decimal));
		    table.Columns.Add(T_TWO_STORAGE_StockUnitID, typeof(string));
		    // VALIDITY is a DateTime column. Its value must convert to DateTime when set on a row.
		    table.Columns.Add(T_TWO_STORAGE_Validity, typeof(System.DateTime));
		    table.Columns.Add(T_TWO_STORAGE_PutPlace, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_ChangeRatio, typeof(int));
		    table.Columns.Add(T_TWO_STORAGE_PackAmount, typeof(string));
		    table.Columns.Add(T_TWO_STORAGE_LEECHDOMCLASS, typeof(string));
			// list and col only gather the key columns. They carry no meaning once PrimaryKey is
			// set.
			list = new ArrayList();
			
		    col = this.table.Columns[T_TWO_STORAGE_LeechdomNO];
		    list.Add(col);
		    col = this.table.Columns[T_TWO_STORAGE_BatchSerial];
		    list.Add(col);
		    col = this.table.Columns[T_TWO_STORAGE_DrugstoreID];
		    list.Add(col);
		    // The key works on all three columns together. Rows ("L1","S1",1) and ("L1","S1",2)
		    // can coexist, but a repeat of ("L1","S1",1) throws, and so does a null in any of the
		    // three. Rows.Find takes values in the order LEECHDOMNO, BATCHSERIAL, DRUGSTOREID.
		    this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		    
		    // Once added, the table is reachable as Tables["T_TWO_STORAGE"] or Tables[0].
		    this.Tables.Add(this.table);
		}
        #endregion



        #region 列变量

        /// <summary>
        /// table is set only by BuildDataTables. An instance restored by the deserialization
        /// constructor exposes its table only through Tables.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        #endregion
    }
}
