/*
 * Defines an untyped DataSet with a header table, T_WITHDRAW_LEECHDOM, and a detail table,
 * T_LISTWITH_LEECHDOM, whose column names come from the public constants. Both tables have a
 * WITHDRAWNO column, and each detail row is identified by that number plus SMALLWITHDRAWNO. No
 * DataRelation or foreign-key constraint links the two tables, so the code that fills the set must
 * keep detail rows matched to an existing header. The public constructor builds both schemas in
 * one pass, while the serialization constructor leaves schema and data to the base DataSet.
 */
namespace EntityData.His.Storeroom
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Collections;
    using System.Runtime.Serialization;

    /// <summary>
    ///		Summary description for WithDrawLeechdomData.
    /// </summary>
    [Serializable, DesignerCategoryAttribute("Code")]
    public class WithDrawLeechdomData : DataSet
    {
        //T_WITHDRAW_LEECHDOM
        public const string T_WITHDRAW_LEECHDOM_WithdrawNo = "WITHDRAWNO";
        public const string T_WITHDRAW_LEECHDOM_WithdrawMode = "WITHDRAWMODE";
        public const string T_WITHDRAW_LEECHDOM_DepartmentID = "DEPARTMENTID";
        public const string T_WITHDRAW_LEECHDOM_Department = "DEPARTMENT";
        public const string T_WITHDRAW_LEECHDOM_WithdrawUnitID = "WITHDRAWUNITID";
        public const string T_WITHDRAW_LEECHDOM_WithdrawDate = "WITHDRAWDATE";
        public const string T_WITHDRAW_LEECHDOM_WithdrawCause = "WITHDRAWCAUSE";
        public const string T_WITHDRAW_LEECHDOM_Subsprincipal = "SUBSPRINCIPAL";//科室负责人
        public const string T_WITHDRAW_LEECHDOM_Accountant = "ACCOUNTANT";//成本核算员
        public const string T_WITHDRAW_LEECHDOM_OpertSprincipal = "OPERTSPRINCIPAL";//药剂科负责人
        public const string T_WITHDRAW_LEECHDOM_TableMakerID = "TABLEMAKERID";
        public const string T_WITHDRAW_LEECHDOM_WithdrawTime = "WITHDRAWTIME";
        public const string T_WITHDRAW_LEECHDOM_AuditingPersonID = "AUDITINGPERSONID";
        public const string T_WITHDRAW_LEECHDOM_AuditingTime = "AUDITINGTIME";
        public const string T_WITHDRAW_LEECHDOM_WithdrawState = "WITHDRAWSTATE";
        public const string T_WITHDRAW_LEECHDOM_WithDrawMoney = "WITHDRAWMONEY";
        public const string T_WITHDRAW_LEECHDOM_PayMent = "PAYMENT";
        
        //T_LISTWITH_LEECHDOM
        public const string T_LISTWITH_LEECHDOM_WithdrawNo = "WITHDRAWNO";
        public const string T_LISTWITH_LEECHDOM_SmallWithdrawNo = "SMALLWITHDRAWNO";
        public const string T_LISTWITH_LEECHDOM_LeechdomName = "LEECHDOMNAME";
        public const string T_LISTWITH_LEECHDOM_Specs = "SPECS";
        public const string T_LISTWITH_LEECHDOM_Pack = "PACK";
        public const string T_LISTWITH_LEECHDOM_Unit = "UNIT";
        public const string T_LISTWITH_LEECHDOM_LeechdomNo = "LEECHDOMNO";
        public const string T_LISTWITH_LEECHDOM_BatchSerial = "BATCHSERIAL";//批次类型
        public const string T_LISTWITH_LEECHDOM_BatchNo = "BATCHNO";//批次号
        public const string T_LISTWITH_LEECHDOM_BuyPrice = "BUYPRICE";
        public const string T_LISTWITH_LEECHDOM_WholeSalePrice = "WHOLESALEPRICE";
        public const string T_LISTWITH_LEECHDOM_RetailPrice = "RETAILPRICE";
        public const string T_LISTWITH_LEECHDOM_PackRetailPrice = "PACKRETAILPRICE";
        public const string T_LISTWITH_LEECHDOM_WithdrawAmount = "WITHDRAWAMOUNT";
        public const string T_LISTWITH_LEECHDOM_Amount = "AMOUNT";
        public const string T_LISTWITH_LEECHDOM_Money = "MONEY";
        public const string T_LISTWITH_LEECHDOM_StockUnitID = "STOCKUNITID";
        public const string T_LISTWITH_LEECHDOM_PeriodValidity = "PERIODVALIDITY";
        public const string T_LISTWITH_LEECHDOM_PutPlace = "PUTPLACE";
        public const string T_LISTWITH_LEECHDOM_PackAmount = "PACKAMOUNT";
        
        //出库显示药品出库量
        public const string T_LISTWITH_LEECHDOM_WithdrawAmountShow = "WITHDRAWAMOUNTSHOW";
        public const string T_LISTWITH_LEECHDOM_ChangeRatio = "CHANGERATIO";
        
        //使用国药准字、产地、币种等信息
        public const string T_LISTWITH_LEECHDOM_CURRENCYNAME = "CURRENCYNAME"; //币种
        public const string T_LISTWITH_LEECHDOM_PRODUCTAREA = "PRODUCTAREA";   //产地

        //添加国药准字单价
        public const string T_LISTWITH_LEECHDOM_CodexBuyPrice = "CODEXBUYPRICE";
        public const string T_LISTWITH_LEECHDOM_CodexWholeSalePrice = "CODEXWHOLESALEPRICE";
        public const string T_LISTWITH_LEECHDOM_CodexRetailPrice = "CODEXRETAILPRICE";

        //添加药品别名
        public const string T_LISTWITH_LEECHDOM_LEECHDOMALIAS = "LEECHDOMALIAS";
        public const string T_LISTWITH_LEECHDOM_DOSAGETYPE = "DOSAGETYPE";
        public const string T_LISTWITH_LEECHDOM_LEECHDOMCLASS = "LEECHDOMCLASS";//药品分类
        
        //药品进销差价
        public const string T_LISTWITH_LEECHDOM_BUYMONEY = "BUYMONEY";
        
        
        //添加货位编码
        public const string T_LISTWITH_LEECHDOM_BARCODE = "BARCODE";

        //增加药品本位码
        public const string T_LISTWITH_LEECHDOM_LEECHDOMUSE = "LEECHDOMUSE";
        public const string T_LISTWITH_LEECHDOM_RECIPROCITY = "RECIPROCITY";

        /// <summary>
        /// Scratch fields reused for both tables in BuildDataTables; after it returns, table refers
        /// to the detail table, not the header.
        /// </summary>
        private DataTable table = null;
        private DataColumn col = null;
        private ArrayList list = null;

        /// <summary>
        /// Deserialization constructor: the base DataSet restores the tables from the stream, so
        /// BuildDataTables does not run here.
        /// </summary>
        private WithDrawLeechdomData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// Builds the header and detail tables; without this call the set would have no tables, and
        /// lookups by table name would return null.
        /// </summary>
        public WithDrawLeechdomData()
        {

            BuildDataTables();

        }

        private void BuildDataTables()
        {
            //--------------------------Build Tables---------------------------------
            //T_WITHDRAW_LEECHDOM 头表
            table = new DataTable("T_WITHDRAW_LEECHDOM");
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawNo, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawMode, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_DepartmentID, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawUnitID, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawDate, typeof(DateTime));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawCause, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_Subsprincipal, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_Accountant, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_OpertSprincipal, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_TableMakerID, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawTime, typeof(DateTime));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_AuditingPersonID, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_AuditingTime, typeof(DateTime));
            // WITHDRAWSTATE is the only int column of the header; the three time columns are
            // DateTime, and the remaining twelve, WITHDRAWMONEY included, are strings.
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithdrawState, typeof(int));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_WithDrawMoney, typeof(string));
            table.Columns.Add(T_WITHDRAW_LEECHDOM_PayMent, typeof(string));

            list = new ArrayList();
            col = table.Columns[T_WITHDRAW_LEECHDOM_WithdrawNo];
            list.Add(col);

            // With WITHDRAWNO as the single key column it is non-null and unique: adding two
            // header rows with the same number throws a ConstraintException, and Rows.Find can
            // look up a header by that number.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // The header must be added to Tables before table is reassigned below, since nothing
            // else keeps a reference to it.
            this.Tables.Add(table);

            // Detail table: many rows can share one WITHDRAWNO, and the int SMALLWITHDRAWNO tells
            // them apart.
            table = new DataTable("T_LISTWITH_LEECHDOM");
            table.Columns.Add(T_LISTWITH_LEECHDOM_WithdrawNo, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_SmallWithdrawNo, typeof(int));
            table.Columns.Add(T_LISTWITH_LEECHDOM_LeechdomName, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_Specs, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_Pack, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_Unit, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_LeechdomNo, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_BatchSerial, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_BatchNo, typeof(string));
            // Prices, amounts and MONEY are decimal columns, so values assigned to these cells are
            // converted to decimal, and a value that cannot be converted throws when it is set.
            table.Columns.Add(T_LISTWITH_LEECHDOM_BuyPrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_WholeSalePrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_RetailPrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_PackRetailPrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_WithdrawAmount, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_Amount, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_Money, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_StockUnitID, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_PeriodValidity, typeof(DateTime));
            table.Columns.Add(T_LISTWITH_LEECHDOM_PutPlace, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_PackAmount, typeof(string));
            //出库显示药品出库量
            table.Columns.Add(T_LISTWITH_LEECHDOM_WithdrawAmountShow, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_ChangeRatio, typeof(int));

            //使用国药准字、产地、币种等信息
            table.Columns.Add(T_LISTWITH_LEECHDOM_CURRENCYNAME, typeof(string)); //币种
            table.Columns.Add(T_LISTWITH_LEECHDOM_PRODUCTAREA, typeof(string));   //产地
            // RECIPROCITY is added here with the currency and origin columns, although its
            // constant is declared last.
            table.Columns.Add(T_LISTWITH_LEECHDOM_RECIPROCITY, typeof(string));   //国药准字

            //添加国药准字单价
            table.Columns.Add(T_LISTWITH_LEECHDOM_CodexBuyPrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_CodexWholeSalePrice, typeof(decimal));
            table.Columns.Add(T_LISTWITH_LEECHDOM_CodexRetailPrice, typeof(decimal));

            //添加药品别名
            table.Columns.Add(T_LISTWITH_LEECHDOM_LEECHDOMALIAS, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_DOSAGETYPE, typeof(string));
            table.Columns.Add(T_LISTWITH_LEECHDOM_LEECHDOMCLASS, typeof(string));

            //药品进销差价
            table.Columns.Add(T_LISTWITH_LEECHDOM_BUYMONEY, typeof(decimal));
            
            //添加货位编码
            table.Columns.Add(T_LISTWITH_LEECHDOM_BARCODE, typeof(string));

            //增加药品本位码
            table.Columns.Add(T_LISTWITH_LEECHDOM_LEECHDOMUSE, typeof(string));
            // Composite key: the pair WITHDRAWNO plus SMALLWITHDRAWNO must be unique, so rows (X,
            // 1) and (X, 2) can coexist, while a second (X, 1) throws a ConstraintException, and
            // neither column may be null.
            list = new ArrayList();
            col = table.Columns[T_LISTWITH_LEECHDOM_WithdrawNo];
            list.Add(col);
            col = table.Columns[T_LISTWITH_LEECHDOM_SmallWithdrawNo];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // The detail table is added after the header, so it becomes Tables[1] and the header
            // stays at Tables[0].
            this.Tables.Add(table);
        }
    }
}
