/*
 * Defines an in-memory schema for pharmacy window rows as a DataSet subclass holding a single
 * table named P_PHARMACYWINDOW. The public constructor runs BuildDataTables once. That method adds
 * twelve typed columns, sets a two-column primary key on PHARMACYID and WINDOWID, and registers
 * the table in Tables. Callers fill and read rows through the public column-name constants. The
 * private serialization constructor skips BuildDataTables and leaves restoration to the base
 * DataSet.
 */
namespace EntityData.His.Pharmacy {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class PharmacyWindowData : global::System.Data.DataSet {
        
        #region 常量定义
        /// <summary>
        ///药房窗口表——药房ID
        ///</summary>
        public const string P_PHARMACYWINDOW_PHARMACYID = "PHARMACYID";
        /// <summary>
        ///药房窗口表——窗口ID
        ///</summary>
        public const string P_PHARMACYWINDOW_WINDOWID = "WINDOWID";
        /// <summary>
        ///药房窗口表——等待人数
        ///</summary>
        public const string P_PHARMACYWINDOW_RECIPENUM = "RECIPENUM";
        /// <summary>
        ///药房窗口表——窗口是否开启
        ///</summary>
        public const string P_PHARMACYWINDOW_OPENSTATE = "OPENSTATE";
        /// <summary>
        ///药房窗口表——开启时间
        ///</summary>
        public const string P_PHARMACYWINDOW_OPENTIME = "OPENTIME";
        /// <summary>
        ///药房窗口表——关闭时间
        ///</summary>
        public const string P_PHARMACYWINDOW_STOPTIME = "STOPTIME";
        /// <summary>
        ///药房窗口表——操作员
        ///</summary>
        public const string P_PHARMACYWINDOW_OPERATORID = "OPERATORID";
        /// <summary>
        ///药房窗口表——窗口名称
        ///</summary>
        public const string P_PHARMACYWINDOW_WINDOWNAME = "WINDOWNAME";
        /// <summary>
        ///药房窗口表——药房名称
        ///</summary>
        public const string P_PHARMACYWINDOW_PHARMACYNAME = "PHARMACYNAME";
        /// <summary>
        ///药房窗口表——药房窗口ID
        ///</summary>
        public const string P_PHARMACYWINDOW_PHARMARYWINDOWID = "PHARMARYWINDOWID";
        /// <summary>
        ///药房窗口表——窗口类别
        ///</summary>
        public const string P_PHARMACYWINDOW_WINDOWTYPE = "WINDOWTYPE";
        #endregion
        /// <summary>
        ///PharmacyWindowData反序列化
        ///</summary>
        private PharmacyWindowData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Scratch references reused by BuildDataTables while it builds the schema. They are not
        /// cleared afterward, so table still points at P_PHARMACYWINDOW. On the deserialization
        /// path all three stay null.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public PharmacyWindowData() {
            // Without this call the DataSet has no tables, and Tables["P_PHARMACYWINDOW"] returns
            // null.
            this.BuildDataTables();
        }

        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table
            //表：PharmacyWindowData
            //PrimaryKey:PharmacyId-药房ID, WindowId-窗口ID
            table = new System.Data.DataTable("P_PHARMACYWINDOW");
            table.Columns.Add(P_PHARMACYWINDOW_PHARMACYID, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_WINDOWID, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_RECIPENUM, typeof(int));
            table.Columns.Add(P_PHARMACYWINDOW_OPENSTATE, typeof(int));
            table.Columns.Add(P_PHARMACYWINDOW_OPENTIME, typeof(DateTime));
            table.Columns.Add(P_PHARMACYWINDOW_STOPTIME, typeof(DateTime));
            table.Columns.Add(P_PHARMACYWINDOW_OPERATORID, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_WINDOWNAME, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_PHARMACYNAME, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_PHARMARYWINDOWID, typeof(string));
            table.Columns.Add(P_PHARMACYWINDOW_WINDOWTYPE, typeof(string));
            // OPENSTATENAME has no constant, so callers must use this literal. It is a text column
            // alongside the integer OPENSTATE.
            table.Columns.Add("OPENSTATENAME", typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns[P_PHARMACYWINDOW_PHARMACYID];
            list.Add(col);
            col = table.Columns[P_PHARMACYWINDOW_WINDOWID];
            list.Add(col);
            // Setting PrimaryKey makes PHARMACYID and WINDOWID non-nullable and unique as a pair.
            // Adding a second row with the same pharmacy and window throws ConstraintException,
            // while the same window under another pharmacy is accepted. The list order fixes the
            // value order for Rows.Find, as in Find(new object[] { pharmacyId, windowId }).
            // ToArray with typeof(DataColumn) returns a typed array, which the cast turns into
            // DataColumn[].
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));
            this.Tables.Add(table);
            #endregion
        }
    }
}
