/*
 * Builds a DataSet holding one table, T_BUSINESS_MIDST, for per-batch stock movement summaries.
 * Each row has four string key columns (period, office, drug number, batch serial), two DateTime
 * bounds, three unit prices, and eleven groups of four decimal columns. Every column name appears
 * twice as a constant: once with the T_BUSINESS_MIDST_ prefix and once as a _FIELD alias defined
 * from it. The public constructor runs BuildDataTables, which adds the 53 columns in a fixed
 * order, sets the four-column primary key and only then registers the table. The deserialization
 * constructor skips that step and relies on the base class to restore the schema.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
    /// <summary>
	/// BusinessMidstData 的摘要描述。
	/// </summary>
    [DesignerCategory("Code")]
    [Serializable()]
    public class BusinessMidstData : DataSet
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessMidstData()
            : base()
        {
            // The table is built in the constructor, so every new instance starts with the empty
            // T_BUSINESS_MIDST table already in Tables and ready to be filled by name.
            BuildDataTables();
        }
        #endregion
        #region 属性
        /// <summary>
        /// These constants are the column names used both to build the table and to read rows, so
        /// renaming one changes the column every caller looks up.
        /// </summary>
        public const string T_BUSINESS_MIDST_MOVEOUTAMOUNT = "MOVEOUTAMOUNT";
        /// <summary>
        /// The rest of the MOVEOUT group follows MOVEOUTAMOUNT, which is declared just above under
        /// the shared summary.
        /// </summary>
        public const string T_BUSINESS_MIDST_MOVEOUTBUYMONEY = "MOVEOUTBUYMONEY";
        public const string T_BUSINESS_MIDST_MOVEOUTWHOLESALEMONEY = "MOVEOUTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_MOVEOUTRETAILMONEY = "MOVEOUTRETAILMONEY";

        /// <summary>
        /// The ADJUST names differ from the ADJUSTPRICE names below only by the PRICE infix, and
        /// both sets are real columns. Swapping one for the other reads a wrong value rather than
        /// raising an error.
        /// </summary>
        public const string T_BUSINESS_MIDST_ADJUSTAMOUNT = "ADJUSTAMOUNT";
        public const string T_BUSINESS_MIDST_ADJUSTBUYMONEY = "ADJUSTBUYMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTWHOLESALEMONEY = "ADJUSTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTRETAILMONEY = "ADJUSTRETAILMONEY";

        /// <summary>
        /// Third group, in the same quantity, buy, wholesale, retail order.
        /// </summary>
        public const string T_BUSINESS_MIDST_ADJUSTPRICEAMOUNT = "ADJUSTPRICEAMOUNT";
        public const string T_BUSINESS_MIDST_ADJUSTPRICEBUYMONEY = "ADJUSTPRICEBUYMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTPRICEWHOLESALEMONEY = "ADJUSTPRICEWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTPRICERETAILMONEY = "ADJUSTPRICERETAILMONEY";

        /// <summary>
        /// The DOWM spelling in these two names is part of the column name string, so callers must
        /// use it exactly as written here.
        /// </summary>
        public const string T_BUSINESS_MIDST_DOWMAMOUNT = "DOWMAMOUNT";
        public const string T_BUSINESS_MIDST_DOWMBUYMONEY = "DOWMBUYMONEY";
        /// <summary>
        /// The group switches to the DOWN spelling here, so its four names do not share one prefix.
        /// A name built as prefix plus WHOLESALEMONEY from DOWMAMOUNT's prefix gives
        /// DOWMWHOLESALEMONEY, which is not a column, and the DataRow indexer throws
        /// ArgumentException for it.
        /// </summary>
        public const string T_BUSINESS_MIDST_DOWNWHOLESALEMONEY = "DOWNWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_DOWNRETAILMONEY = "DOWNRETAILMONEY";

        /// <summary>
        /// Identity and price columns of one summary row follow; the four amount/money groups
        /// around them repeat the pattern quantity, buy money, wholesale money, retail money.
        /// </summary>
        public const string T_BUSINESS_MIDST_UPTIME = "UPTIME";
        public const string T_BUSINESS_MIDST_ENDTIME = "ENDTIME";
        /// <summary>
        /// PERIOD is the first of the four string key columns and OFFICEID, LEECHDOMNO and
        /// BATCHSERIAL follow. Key comparison uses the DataSet's CaseSensitive setting, which is
        /// false by default, so two keys that differ only in letter case collide.
        /// </summary>
        public const string T_BUSINESS_MIDST_PERIOD = "PERIOD";
        public const string T_BUSINESS_MIDST_OFFICEID = "OFFICEID";
        public const string T_BUSINESS_MIDST_LEECHDOMNO = "LEECHDOMNO";
        public const string T_BUSINESS_MIDST_BATCHSERIAL = "BATCHSERIAL";
        /// <summary>
        /// The table has no Expression columns, so none of the money columns is computed from these
        /// prices; each value is stored exactly as the caller sets it.
        /// </summary>
        public const string T_BUSINESS_MIDST_BUYPRICE = "BUYPRICE";
        public const string T_BUSINESS_MIDST_WHOLESALEPRICE = "WHOLESALEPRICE";
        public const string T_BUSINESS_MIDST_RETAILPRICE = "RETAILPRICE";

        /// <summary>
        /// The seven groups from here to MOVEIN all repeat the four-column layout, and each of them
        /// sits after the prices in the table.
        /// </summary>
        public const string T_BUSINESS_MIDST_UPAMOUNT = "UPAMOUNT";
        public const string T_BUSINESS_MIDST_UPBUYMONEY = "UPBUYMONEY";
        public const string T_BUSINESS_MIDST_UPWHOLESALEMONEY = "UPWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_UPRETAILMONEY = "UPRETAILMONEY";

        public const string T_BUSINESS_MIDST_INAMOUNT = "INAMOUNT";
        public const string T_BUSINESS_MIDST_INBUYMONEY = "INBUYMONEY";
        public const string T_BUSINESS_MIDST_INWHOLESALEMONEY = "INWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_INRETAILMONEY = "INRETAILMONEY";

        public const string T_BUSINESS_MIDST_OUTAMOUNT = "OUTAMOUNT";
        public const string T_BUSINESS_MIDST_OUTBUYMONEY = "OUTBUYMONEY";
        public const string T_BUSINESS_MIDST_OUTWHOLESALEMONEY = "OUTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_OUTRETAILMONEY = "OUTRETAILMONEY";

        public const string T_BUSINESS_MIDST_DISCARDAMOUNT = "DISCARDAMOUNT";
        public const string T_BUSINESS_MIDST_DISCARDBUYMONEY = "DISCARDBUYMONEY";
        public const string T_BUSINESS_MIDST_DISCARDWHOLESALEMONEY = "DISCARDWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_DISCARDRETAILMONEY = "DISCARDRETAILMONEY";

        public const string T_BUSINESS_MIDST_WITHDRAWINAMOUNT = "WITHDRAWINAMOUNT";
        public const string T_BUSINESS_MIDST_WITHDRAWINBUYMONEY = "WITHDRAWINBUYMONEY";
        public const string T_BUSINESS_MIDST_WITHDRAWINWHOLESALEMONEY = "WITHDRAWINWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_WITHDRAWINRETAILMONEY = "WITHDRAWINRETAILMONEY";

        public const string T_BUSINESS_MIDST_WITHDRAWOUTAMOUNT = "WITHDRAWOUTAMOUNT";
        public const string T_BUSINESS_MIDST_WITHDRAWOUTBUYMONEY = "WITHDRAWOUTBUYMONEY";
        public const string T_BUSINESS_MIDST_WITHDRAWOUTWHOLESALEMONEY = "WITHDRAWOUTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_WITHDRAWOUTRETAILMONEY = "WITHDRAWOUTRETAILMONEY";

        /// <summary>
        /// MOVEIN pairs with the MOVEOUT group at the top of the list. Column positions follow the
        /// order of the Add calls in BuildDataTables, not the order of these declarations, although
        /// the two orders currently agree.
        /// </summary>
        public const string T_BUSINESS_MIDST_MOVEINAMOUNT = "MOVEINAMOUNT";
        public const string T_BUSINESS_MIDST_MOVEINBUYMONEY = "MOVEINBUYMONEY";
        public const string T_BUSINESS_MIDST_MOVEINWHOLESALEMONEY = "MOVEINWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_MOVEINRETAILMONEY = "MOVEINRETAILMONEY";

        /// <summary>
        /// The same column names under the X_FIELD names that InStoreRoomDAO reads.
        /// </summary>
        public const string MOVEOUTAMOUNT_FIELD = T_BUSINESS_MIDST_MOVEOUTAMOUNT;
        /// <summary>
        /// Each alias is a const initialised from a const, so it always equals its prefixed twin.
        /// C# copies const values into calling assemblies at compile time, so changing a string
        /// here takes effect in other assemblies only after they are rebuilt.
        /// </summary>
        public const string MOVEOUTBUYMONEY_FIELD = T_BUSINESS_MIDST_MOVEOUTBUYMONEY;
        public const string MOVEOUTWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_MOVEOUTWHOLESALEMONEY;
        public const string MOVEOUTRETAILMONEY_FIELD = T_BUSINESS_MIDST_MOVEOUTRETAILMONEY;
        public const string ADJUSTAMOUNT_FIELD = T_BUSINESS_MIDST_ADJUSTAMOUNT;
        public const string ADJUSTBUYMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTBUYMONEY;
        public const string ADJUSTWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTWHOLESALEMONEY;
        public const string ADJUSTRETAILMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTRETAILMONEY;
        public const string ADJUSTPRICEAMOUNT_FIELD = T_BUSINESS_MIDST_ADJUSTPRICEAMOUNT;
        public const string ADJUSTPRICEBUYMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTPRICEBUYMONEY;
        public const string ADJUSTPRICEWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTPRICEWHOLESALEMONEY;
        public const string ADJUSTPRICERETAILMONEY_FIELD = T_BUSINESS_MIDST_ADJUSTPRICERETAILMONEY;
        /// <summary>
        /// The aliases keep the mixed DOWM/DOWN spelling of the columns they stand for.
        /// </summary>
        public const string DOWMAMOUNT_FIELD = T_BUSINESS_MIDST_DOWMAMOUNT;
        public const string DOWMBUYMONEY_FIELD = T_BUSINESS_MIDST_DOWMBUYMONEY;
        public const string DOWNWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_DOWNWHOLESALEMONEY;
        public const string DOWNRETAILMONEY_FIELD = T_BUSINESS_MIDST_DOWNRETAILMONEY;
        /// <summary>
        /// The alias list follows the same sequence as the prefixed constants, with the key and
        /// price names in the middle.
        /// </summary>
        public const string UPTIME_FIELD = T_BUSINESS_MIDST_UPTIME;
        public const string ENDTIME_FIELD = T_BUSINESS_MIDST_ENDTIME;
        public const string PERIOD_FIELD = T_BUSINESS_MIDST_PERIOD;
        public const string OFFICEID_FIELD = T_BUSINESS_MIDST_OFFICEID;
        public const string LEECHDOMNO_FIELD = T_BUSINESS_MIDST_LEECHDOMNO;
        public const string BATCHSERIAL_FIELD = T_BUSINESS_MIDST_BATCHSERIAL;
        public const string BUYPRICE_FIELD = T_BUSINESS_MIDST_BUYPRICE;
        public const string WHOLESALEPRICE_FIELD = T_BUSINESS_MIDST_WHOLESALEPRICE;
        public const string RETAILPRICE_FIELD = T_BUSINESS_MIDST_RETAILPRICE;
        public const string UPAMOUNT_FIELD = T_BUSINESS_MIDST_UPAMOUNT;
        public const string UPBUYMONEY_FIELD = T_BUSINESS_MIDST_UPBUYMONEY;
        public const string UPWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_UPWHOLESALEMONEY;
        public const string UPRETAILMONEY_FIELD = T_BUSINESS_MIDST_UPRETAILMONEY;
        public const string INAMOUNT_FIELD = T_BUSINESS_MIDST_INAMOUNT;
        public const string INBUYMONEY_FIELD = T_BUSINESS_MIDST_INBUYMONEY;
        public const string INWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_INWHOLESALEMONEY;
        public const string INRETAILMONEY_FIELD = T_BUSINESS_MIDST_INRETAILMONEY;
        public const string OUTAMOUNT_FIELD = T_BUSINESS_MIDST_OUTAMOUNT;
        public const string OUTBUYMONEY_FIELD = T_BUSINESS_MIDST_OUTBUYMONEY;
        public const string OUTWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_OUTWHOLESALEMONEY;
        public const string OUTRETAILMONEY_FIELD = T_BUSINESS_MIDST_OUTRETAILMONEY;
        public const string DISCARDAMOUNT_FIELD = T_BUSINESS_MIDST_DISCARDAMOUNT;
        public const string DISCARDBUYMONEY_FIELD = T_BUSINESS_MIDST_DISCARDBUYMONEY;
        public const string DISCARDWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_DISCARDWHOLESALEMONEY;
        public const string DISCARDRETAILMONEY_FIELD = T_BUSINESS_MIDST_DISCARDRETAILMONEY;
        public const string WITHDRAWINAMOUNT_FIELD = T_BUSINESS_MIDST_WITHDRAWINAMOUNT;
        public const string WITHDRAWINBUYMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWINBUYMONEY;
        public const string WITHDRAWINWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWINWHOLESALEMONEY;
        public const string WITHDRAWINRETAILMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWINRETAILMONEY;
        public const string WITHDRAWOUTAMOUNT_FIELD = T_BUSINESS_MIDST_WITHDRAWOUTAMOUNT;
        public const string WITHDRAWOUTBUYMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWOUTBUYMONEY;
        public const string WITHDRAWOUTWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWOUTWHOLESALEMONEY;
        public const string WITHDRAWOUTRETAILMONEY_FIELD = T_BUSINESS_MIDST_WITHDRAWOUTRETAILMONEY;
        public const string MOVEINAMOUNT_FIELD = T_BUSINESS_MIDST_MOVEINAMOUNT;
        public const string MOVEINBUYMONEY_FIELD = T_BUSINESS_MIDST_MOVEINBUYMONEY;
        public const string MOVEINWHOLESALEMONEY_FIELD = T_BUSINESS_MIDST_MOVEINWHOLESALEMONEY;
        public const string MOVEINRETAILMONEY_FIELD = T_BUSINESS_MIDST_MOVEINRETAILMONEY;
        #endregion

        /// <summary>
        /// Scratch fields used only while BuildDataTables assembles the primary key; they hold no
        /// state that matters after construction.
        /// </summary>
        private DataTable	table;
        /// <summary>
        /// col is overwritten once for each key column, so after construction it refers to
        /// BATCHSERIAL. The deserialization constructor never sets table, col or list, so all three
        /// stay null on a deserialized instance.
        /// </summary>
        private DataColumn	col;
        /// <summary>
        /// list is an untyped ArrayList; its ToArray(typeof(DataColumn)) call turns it into the
        /// typed array that PrimaryKey requires.
        /// </summary>
        private ArrayList	list;

		#region 构造函数
        /// <summary>
        /// Deserialization constructor: the base class restores tables and schema from the stream,
        /// so BuildDataTables must not run here or the table would be added twice.
        /// </summary>
        private BusinessMidstData(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
		#endregion
        /// <summary>
        /// 初始化数据集
        /// </summary>
        private void BuildDataTables()
        {
            // Column order here is the order of the table's ItemArray, so inserting a column
            // shifts every positional index after it.
            this.table = new DataTable("T_BUSINESS_MIDST");
            // Columns.Add(name, type) leaves AllowDBNull true with no default value, so a new row
            // holds DBNull in every decimal column until one is set. Code that sums a group has to
            // handle DBNull instead of assuming zero.
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTRETAILMONEY, typeof(decimal));

            // The ADJUST group takes positions 4 to 7, right after MOVEOUT at 0 to 3.
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTRETAILMONEY, typeof(decimal));

            // The ADJUSTPRICE group takes positions 8 to 11.
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICERETAILMONEY, typeof(decimal));

            // The DOWM/DOWN group takes positions 12 to 15, which closes the decimal block that
            // comes before the identity columns.
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWMAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWMBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWNWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWNRETAILMONEY, typeof(decimal));

            // UPTIME and ENDTIME are DateTime columns and accept DBNull when the period bounds are
            // unknown.
            this.table.Columns.Add(T_BUSINESS_MIDST_UPTIME, typeof(DateTime));
            // ENDTIME is at position 17, after UPTIME at 16.
            this.table.Columns.Add(T_BUSINESS_MIDST_ENDTIME, typeof(DateTime));
            // The four key columns come next, at positions 18 to 21, all typed String.
            this.table.Columns.Add(T_BUSINESS_MIDST_PERIOD, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_OFFICEID, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_LEECHDOMNO, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_BATCHSERIAL, typeof(String));
            // The three prices follow at positions 22 to 24: buy, then wholesale, then retail.
            this.table.Columns.Add(T_BUSINESS_MIDST_BUYPRICE, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WHOLESALEPRICE, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_RETAILPRICE, typeof(decimal));

            // The UP group starts at position 25. Worked count: 4 groups × 4 = 16 decimals (0–15),
            // then 9 identity and price columns (16–24), then 7 groups × 4 = 28 decimals (25–52),
            // for 53 columns in all. ItemArray therefore has length 53.
            this.table.Columns.Add(T_BUSINESS_MIDST_UPAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPRETAILMONEY, typeof(decimal));

            // The IN group takes positions 29 to 32.
            this.table.Columns.Add(T_BUSINESS_MIDST_INAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INRETAILMONEY, typeof(decimal));

            // The OUT group takes positions 33 to 36.
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTRETAILMONEY, typeof(decimal));

            // The DISCARD group takes positions 37 to 40.
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDRETAILMONEY, typeof(decimal));

            // The WITHDRAWIN group takes positions 41 to 44.
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINRETAILMONEY, typeof(decimal));

            // The WITHDRAWOUT group takes positions 45 to 48.
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTRETAILMONEY, typeof(decimal));

            // The MOVEIN group takes the last positions, 49 to 52. A new column added after it
            // becomes index 53 and does not shift any existing index.
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINRETAILMONEY, typeof(decimal));


            // The key is period, office, drug number and batch serial together: one row per batch
            // of a drug in one office for one period. Adding a second row with the same four
            // values raises a ConstraintException.
            this.list		= new ArrayList();
			// The order in which the columns are added to list becomes the PrimaryKey order.
			// Rows.Find therefore takes values in the same order, for example Find(new object[] {
			// period, officeId, leechdomNo, batchSerial }), and a different order matches nothing.
			this.col		= table.Columns[T_BUSINESS_MIDST_PERIOD];
			this.list.Add(this.col);
			// Office is the second key part, so one period can hold rows for several offices.
			this.col		= table.Columns[T_BUSINESS_MIDST_OFFICEID];
			this.list.Add(this.col);
			// The drug number is the third key part, so one office in one period can hold several
			// drugs.
			this.col		= table.Columns[T_BUSINESS_MIDST_LEECHDOMNO];
			this.list.Add(this.col);
			this.col		= table.Columns[T_BUSINESS_MIDST_BATCHSERIAL];
			// The batch serial is the final key part, so the same drug can have one row per batch.
			// After this line col refers to BATCHSERIAL.
			this.list.Add(this.col);		
			// Setting PrimaryKey also makes these four columns disallow null, so every row must
			// fill all of them before it is added.
			this.table.PrimaryKey  = (DataColumn[]) this.list.ToArray(typeof(DataColumn));


			// The table is only visible through Tables after this call; callers find it by the
			// name T_BUSINESS_MIDST.
			this.Tables.Add(this.table);
        }
    }
}
