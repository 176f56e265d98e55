/*
 * Defines a DataSet with one table, D_BALANCE_MODE, of six string columns whose names are the
 * public constants, keyed on ORDERID. The public constructor builds the schema. The private one
 * lets the DataSet base restore tables during deserialization without calling BuildDataTables.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using NewCommon = SystemFramework.NewCommon;

namespace EntityData.His.Common {
    /// <summary>
    /// 结算方式
    /// </summary>
    [Serializable, DesignerCategory("Code")]
    public class BalanceModeData : DataSet {
        public const string D_BALANCE_MODE_ORDERID = "ORDERID";   //流水号  
        public const string D_BALANCE_MODE_CODENO = "CODENO";   //编码  
        public const string D_BALANCE_MODE_BALANCEMODE = "BALANCEMODE"; //结算方方式  
        public const string D_BALANCE_MODE_CUSTOMNO = "CUSTOMNO"; //自定义码  
        public const string D_BALANCE_MODE_STROKENO = "STROKENO"; //首拼码  
        public const string D_BALANCE_MODE_SPELLNO = "SPELLNO"; //拼音码  

        #region 构造函数

        private DataTable table;

        private DataColumn col;

        private ArrayList list;
        /// <summary>
        /// Its body is empty, so the fields table, col and list remain null on a deserialized
        /// instance.
        /// </summary>
        private BalanceModeData(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        public BalanceModeData() {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("D_BALANCE_MODE");
            table.Columns.Add(D_BALANCE_MODE_ORDERID, typeof(string));
            table.Columns.Add(D_BALANCE_MODE_CODENO, typeof(string));
            table.Columns.Add(D_BALANCE_MODE_BALANCEMODE, typeof(string));
            table.Columns.Add(D_BALANCE_MODE_CUSTOMNO, typeof(string));
            table.Columns.Add(D_BALANCE_MODE_STROKENO, typeof(string));
            table.Columns.Add(D_BALANCE_MODE_SPELLNO, typeof(string));

            // The key is built through a one-item ArrayList converted to DataColumn[]. Making
            // ORDERID the primary key rejects rows whose ORDERID is null or repeats an existing
            // one.
            list = new System.Collections.ArrayList();
            col = table.Columns[D_BALANCE_MODE_ORDERID];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }
        #endregion
    }
}
