/*
 * Builds the schema for stock-taking plans as a DataSet subclass holding two related tables. The
 * header table T_STOCK_PLAN is keyed by STOCKNO, and the line table T_LIST_STOCKPLAN is keyed by
 * STOCKNO plus SMALLSTOCKNO. The public constructor calls BuildDataTables, which creates the
 * header first and the lines second. Only then does it relate header STOCKNO to line STOCKNO,
 * because the relation looks both tables up by name. Through that relation each plan row owns its
 * line rows, so callers must add a plan row before its lines. The private serialization
 * constructor leaves restoration to the base DataSet.
 */
namespace EntityData.His.Storeroom {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class StockPlanData : global::System.Data.DataSet {
        
        #region 常量定义
        /// <summary>
        ///计划表——盘点单号
        ///</summary>
        public const string T_STOCK_PLAN_StockNo = "STOCKNO";
        /// <summary>
        ///计划表——药房药库代码
        ///</summary>
        public const string T_STOCK_PLAN_StoreroomID = "STOREROOMID";
        /// <summary>
        ///计划表——盘点计划类型(0全部库存,1部分药品,2指定批次,3目录补盘/存疑对象)
        ///</summary>
        public const string T_STOCK_PLAN_PlanType = "PLANTYPE";
        /// <summary>
        ///计划表——计划日期
        ///</summary>
        public const string T_STOCK_PLAN_PlanDate = "PLANDATE";
        /// <summary>
        ///计划表——编制人员
        ///</summary>
        public const string T_STOCK_PLAN_WeavePersonID = "WEAVEPERSONID";
        /// <summary>
        ///计划表——编制时间
        ///</summary>
        public const string T_STOCK_PLAN_WeaveTime = "WEAVETIME";
        /// <summary>
        ///计划表——审核人员
        ///</summary>
        public const string T_STOCK_PLAN_AuditingPersonID = "AUDITINGPERSONID";
        /// <summary>
        ///计划表——审核意见
        ///</summary>
        public const string T_STOCK_PLAN_AuditingIdea = "AUDITINGIDEA";
        /// <summary>
        ///计划表——审核时间
        ///</summary>
        public const string T_STOCK_PLAN_AuditingTime = "AUDITINGTIME";
        /// <summary>
        ///计划表——盘点计划状态(0未批准,1批准)
        ///</summary>
        public const string T_STOCK_PLAN_StockState = "STOCKSTATE";
        /// <summary>
        ///计划表——生成方式
        ///</summary>
        public const string T_STOCK_PLAN_BUILDMETHOD = "BUILDMETHOD";
        /// <summary>
        ///清单——盘点单号
        ///</summary>
        public const string T_LIST_STOCKPLAN_StockNo = "STOCKNO";
        /// <summary>
        ///清单——盘点小单号
        ///</summary>
        public const string T_LIST_STOCKPLAN_SmallStockNo = "SMALLSTOCKNO";
        /// <summary>
        ///清单——项目编码
        ///</summary>
        public const string T_LIST_STOCKPLAN_LeechdomNo = "LEECHDOMNO";
        /// <summary>
        ///清单——项目名称
        ///</summary>
        public const string T_LIST_STOCKPLAN_LeechdomName = "LEECHDOMNAME";
        /// <summary>
        ///清单——项目规格
        ///</summary>
        public const string T_LIST_STOCKPLAN_Specs = "SPECS";
        /// <summary>
        ///清单——转换系数
        ///</summary>
        public const string T_LIST_STOCKPLAN_Pack = "PACK";
        /// <summary>
        ///清单——剂量单位
        ///</summary>
        public const string T_LIST_STOCKPLAN_Unit = "UNIT";
        /// <summary>
        ///清单——入库/出库单价
        ///</summary>
        public const string T_LIST_STOCKPLAN_StockPrice = "STOCKPRICE";
        /// <summary>
        ///清单——盘点单位数量
        ///</summary>
        public const string T_LIST_STOCKPLAN_StockAmount = "STOCKAMOUNT";
        /// <summary>
        ///清单——实盘单位数量
        ///</summary>
        public const string T_LIST_STOCKPLAN_ReceiveAmount = "RECEIVEAMOUNT";
        /// <summary>
        ///清单——查询盘点标识（1：查询时）
        ///</summary>
        public const string T_LIST_STOCKPLAN_StockUnitID = "STOCKUNITID";
        /// <summary>
        ///清单——包装规格中文表现
        ///</summary>
        public const string T_LIST_STOCKPLAN_UnitName = "UNITNAME";
        /// <summary>
        ///清单——中标代码
        ///</summary>
        public const string T_LIST_STOCKPLAN_Bid = "BID";
        /// <summary>
        ///清单——赋销售数量
        ///</summary>
        public const string T_LIST_STOCKPLAN_SaleAmount = "SALEAMOUNT";
        /// <summary>
        ///清单——盘点药库期初金额
        ///</summary>
        public const string T_LIST_STOCKPLAN_MONEY = "MONEY";
        /// <summary>
        ///清单——产地
        ///</summary>
        public const string T_LIST_STOCKPLAN_PRODUCAREA = "PRODUCAREA";
        /// <summary>
        ///清单——产地
        ///</summary>
        public const string T_LIST_STOCKPLAN_PRODUCTAREA = "PRODUCTAREA";
        /// <summary>
        ///清单——差错价
        ///</summary>
        public const string T_LIST_STOCKPLAN_AUDITPRICE = "AUDITPRICE";
        /// <summary>
        ///清单——币制名称
        ///</summary>
        public const string T_LIST_STOCKPLAN_CURRENCYNAME = "CURRENCYNAME";
        /// <summary>
        ///清单——通用名
        ///</summary>
        public const string T_LIST_STOCKPLAN_LEECHDOMALIAS = "LEECHDOMALIAS";
        /// <summary>
        ///清单——药剂类型
        ///</summary>
        public const string T_LIST_STOCKPLAN_DOSAGETYPE = "DOSAGETYPE";
        /// <summary>
        ///清单——自定义编码
        ///</summary>
        public const string T_LIST_STOCKPLAN_CUSTOMNO = "CUSTOMNO";
        /// <summary>
        ///清单——药品拼音
        ///</summary>
        public const string T_LIST_STOCKPLAN_SPELLNO = "SPELLNO";
        /// <summary>
        ///清单——药品别名
        ///</summary>
        public const string T_LIST_STOCKPLAN_ALIASNO = "ALIASNO";
        /// <summary>
        ///清单——零售价格
        ///</summary>
        public const string T_LIST_STOCKPLAN_RetailPrice = "RETAILPRICE";
        /// <summary>
        ///清单——销售量
        ///</summary>
        public const string T_LIST_STOCKPLAN_NSaleAmount = "NSALEAMOUNT";
        /// <summary>
        ///清单——盘点药房现存量
        ///</summary>
        public const string T_LIST_STOCKPLAN_NOWDRUGSTOREAMOUNT = "NOWDRUGSTOREAMOUNT";
        /// <summary>
        ///清单——盘点药库现存量
        ///</summary>
        public const string T_LIST_STOCKPLAN_NOWSTOREROOMAMOUNT = "NOWSTOREROOMAMOUNT";
        #endregion
        /// <summary>
        ///StockPlanData反序列化
        ///</summary>
        private StockPlanData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Scratch references reused for both tables. After BuildDataTables, table points at
        /// T_LIST_STOCKPLAN and col at its SMALLSTOCKNO column. All three are null after
        /// deserialization.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public StockPlanData() {
            // Builds both tables and their relation. The relation exists only if this call
            // completes.
            this.BuildDataTables();
        }
        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table&&Relations
            //PrimaryKey:StockNo-计划信息主表
            table = new System.Data.DataTable("T_STOCK_PLAN");
            // The literal "STOCKNO" stands where the constant T_STOCK_PLAN_StockNo holds the same
            // text. The key lookup and the relation also use the literal, so all of them must stay
            // equal.
            table.Columns.Add("STOCKNO", typeof(string));
            table.Columns.Add(T_STOCK_PLAN_StoreroomID, typeof(string));
            // PLANTYPE is a string column, so plan type codes are stored and compared as text such
            // as "0" or "2", not as numbers.
            table.Columns.Add(T_STOCK_PLAN_PlanType, typeof(string));
            table.Columns.Add(T_STOCK_PLAN_PlanDate, typeof(DateTime));
            table.Columns.Add(T_STOCK_PLAN_WeavePersonID, typeof(string));
            table.Columns.Add(T_STOCK_PLAN_WeaveTime, typeof(DateTime));
            table.Columns.Add(T_STOCK_PLAN_AuditingPersonID, typeof(string));
            table.Columns.Add(T_STOCK_PLAN_AuditingIdea, typeof(string));
            table.Columns.Add(T_STOCK_PLAN_AuditingTime, typeof(DateTime));
            // STOCKSTATE, unlike PLANTYPE, is an int column, so the approval state is compared
            // numerically.
            table.Columns.Add(T_STOCK_PLAN_StockState, typeof(int));
            table.Columns.Add(T_STOCK_PLAN_BUILDMETHOD, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns["STOCKNO"];
            list.Add(col);
            // STOCKNO alone keys the header, so there is one non-null, unique row per plan number.
            // This uniqueness is what lets the header act as the parent side of the relation.
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));
            // The header must already be in Tables when the relation is built. Otherwise the
            // lookup by name returns null and the relation cannot be created.
            this.Tables.Add(table);

            //PrimaryKey:StockNo-计划信息主表, SmallStockNo-序号
            table = new System.Data.DataTable("T_LIST_STOCKPLAN");
            // This column has the same name and type as the header key so the relation can pair
            // them. T_LIST_STOCKPLAN_StockNo holds the same text but is not used here.
            table.Columns.Add("STOCKNO", typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_SmallStockNo, typeof(int));
            table.Columns.Add(T_LIST_STOCKPLAN_LeechdomNo, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_LeechdomName, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_Specs, typeof(string));
            // PACK is a string column, so a caller that multiplies quantities by it must parse it
            // first.
            table.Columns.Add(T_LIST_STOCKPLAN_Pack, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_Unit, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_StockPrice, typeof(decimal));
            table.Columns.Add(T_LIST_STOCKPLAN_StockAmount, typeof(decimal));
            table.Columns.Add(T_LIST_STOCKPLAN_ReceiveAmount, typeof(decimal));
            table.Columns.Add(T_LIST_STOCKPLAN_StockUnitID, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_UnitName, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_Bid, typeof(string));
            // PRODUCAREA and PRODUCTAREA, the latter added further down, are two separate columns.
            // A value written to one does not appear in the other.
            table.Columns.Add(T_LIST_STOCKPLAN_PRODUCAREA, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_AUDITPRICE, typeof(decimal));
            table.Columns.Add(T_LIST_STOCKPLAN_MONEY, typeof(decimal));
            table.Columns.Add(T_LIST_STOCKPLAN_CURRENCYNAME, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_DOSAGETYPE, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_LEECHDOMALIAS, typeof(string));
            // SALEAMOUNT is int, whereas NSALEAMOUNT below is string. They are independent
            // columns.
            table.Columns.Add(T_LIST_STOCKPLAN_SaleAmount, typeof(int));
            table.Columns.Add(T_LIST_STOCKPLAN_CUSTOMNO, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_PRODUCTAREA, typeof(string));
            // RETAILPRICE is text here, while STOCKPRICE, AUDITPRICE and MONEY are decimal.
            table.Columns.Add(T_LIST_STOCKPLAN_RetailPrice, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_SPELLNO, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_ALIASNO, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_NSaleAmount, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_NOWDRUGSTOREAMOUNT, typeof(string));
            table.Columns.Add(T_LIST_STOCKPLAN_NOWSTOREROOMAMOUNT, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns["STOCKNO"];
            list.Add(col);
            col = table.Columns[T_LIST_STOCKPLAN_SmallStockNo];
            list.Add(col);
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));
            // The relation added next also creates a foreign-key constraint on the line table.
            // With constraints enforced, adding a line whose STOCKNO has no header row throws.
            // Under the default cascade rules, deleting or renumbering a header row deletes or
            // updates its lines. GetChildRows on a header row returns its lines.
            this.Tables.Add(table);

            //计划主表与清单按盘点单号关联
            this.Relations.Add(this.Tables["T_STOCK_PLAN"].Columns["STOCKNO"], this.Tables["T_LIST_STOCKPLAN"].Columns["STOCKNO"]);
            #endregion
        }
    }
}
