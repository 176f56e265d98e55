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
        public const string T_BUSINESS_MIDST_MOVEOUTBUYMONEY = "MOVEOUTBUYMONEY";
        public const string T_BUSINESS_MIDST_MOVEOUTWHOLESALEMONEY = "MOVEOUTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_MOVEOUTRETAILMONEY = "MOVEOUTRETAILMONEY";

        public const string T_BUSINESS_MIDST_ADJUSTAMOUNT = "ADJUSTAMOUNT";
        public const string T_BUSINESS_MIDST_ADJUSTBUYMONEY = "ADJUSTBUYMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTWHOLESALEMONEY = "ADJUSTWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_ADJUSTRETAILMONEY = "ADJUSTRETAILMONEY";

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
        public const string T_BUSINESS_MIDST_DOWNWHOLESALEMONEY = "DOWNWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_DOWNRETAILMONEY = "DOWNRETAILMONEY";

        /// <summary>
        /// Identity and price columns of one summary row follow; the four amount/money groups
        /// around them repeat the pattern quantity, buy money, wholesale money, retail money.
        /// </summary>
        public const string T_BUSINESS_MIDST_UPTIME = "UPTIME";
        public const string T_BUSINESS_MIDST_ENDTIME = "ENDTIME";
        public const string T_BUSINESS_MIDST_PERIOD = "PERIOD";
        public const string T_BUSINESS_MIDST_OFFICEID = "OFFICEID";
        public const string T_BUSINESS_MIDST_LEECHDOMNO = "LEECHDOMNO";
        public const string T_BUSINESS_MIDST_BATCHSERIAL = "BATCHSERIAL";
        public const string T_BUSINESS_MIDST_BUYPRICE = "BUYPRICE";
        public const string T_BUSINESS_MIDST_WHOLESALEPRICE = "WHOLESALEPRICE";
        public const string T_BUSINESS_MIDST_RETAILPRICE = "RETAILPRICE";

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

        public const string T_BUSINESS_MIDST_MOVEINAMOUNT = "MOVEINAMOUNT";
        public const string T_BUSINESS_MIDST_MOVEINBUYMONEY = "MOVEINBUYMONEY";
        public const string T_BUSINESS_MIDST_MOVEINWHOLESALEMONEY = "MOVEINWHOLESALEMONEY";
        public const string T_BUSINESS_MIDST_MOVEINRETAILMONEY = "MOVEINRETAILMONEY";
        #endregion

        /// <summary>
        /// Scratch fields used only while BuildDataTables assembles the primary key; they hold no
        /// state that matters after construction.
        /// </summary>
        private DataTable	table;
        private DataColumn	col;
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
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEOUTRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICEWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_ADJUSTPRICERETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_DOWMAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWMBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWNWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DOWNRETAILMONEY, typeof(decimal));

            // UPTIME and ENDTIME are DateTime columns and accept DBNull when the period bounds are
            // unknown.
            this.table.Columns.Add(T_BUSINESS_MIDST_UPTIME, typeof(DateTime));
            this.table.Columns.Add(T_BUSINESS_MIDST_ENDTIME, typeof(DateTime));
            this.table.Columns.Add(T_BUSINESS_MIDST_PERIOD, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_OFFICEID, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_LEECHDOMNO, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_BATCHSERIAL, typeof(String));
            this.table.Columns.Add(T_BUSINESS_MIDST_BUYPRICE, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WHOLESALEPRICE, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_RETAILPRICE, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_UPAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_UPRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_INAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_INRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_OUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_OUTRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_DISCARDRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWINRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_WITHDRAWOUTRETAILMONEY, typeof(decimal));

            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINAMOUNT, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINBUYMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINWHOLESALEMONEY, typeof(decimal));
            this.table.Columns.Add(T_BUSINESS_MIDST_MOVEINRETAILMONEY, typeof(decimal));


            // The key is period, office, drug number and batch serial together: one row per batch
            // of a drug in one office for one period. Adding a second row with the same four
            // values raises a ConstraintException.
            this.list		= new ArrayList();
			this.col		= table.Columns[T_BUSINESS_MIDST_PERIOD];
			this.list.Add(this.col);
			this.col		= table.Columns[T_BUSINESS_MIDST_OFFICEID];
			this.list.Add(this.col);
			this.col		= table.Columns[T_BUSINESS_MIDST_LEECHDOMNO];
			this.list.Add(this.col);
			this.col		= table.Columns[T_BUSINESS_MIDST_BATCHSERIAL];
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
