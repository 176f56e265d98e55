/*
 * Builds the schema for in/out storeroom statistics rows as a DataSet subclass with one table
 * named T_INOUTSTOREROOMGATHER. The public constructor calls BuildDataTables, which adds typed
 * columns named by the public constants, makes ID an auto-incrementing long, and uses ID alone as
 * the primary key. The private serialization constructor leaves setup to the base DataSet and does
 * not run BuildDataTables.
 */
namespace EntityData.His.Storeroom {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class InOutStoreroomGatherData : global::System.Data.DataSet {
        #region 常量定义
        /// <summary>
        ///入出药库统计——进价
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_BUYPRICE = "BUYPRICE";
        /// <summary>
        ///入出药库统计——统计的结束时间(到)（入效验库为生成业务时间）
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_ENDTIME = "ENDTIME";
        /// <summary>
        ///入出药库统计——统计类型代码
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_GATHERCLASS = "GATHERCLASS";
        /// <summary>
        ///入出药库统计——行ID
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_ID = "ID";
        /// <summary>
        ///入出药库统计——药品类别
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_LEECHDOMCLASS = "LEECHDOMCLASS";
        /// <summary>
        ///入出药库统计——部门
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_OFFICEID = "OFFICEID";
        /// <summary>
        ///入出药库统计——操作员
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_OPERATORID = "OPERATORID";
        /// <summary>
        ///入出药库统计——操作时间
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_OPERATTIME = "OPERATTIME";
        /// <summary>
        ///入出药库统计——零售价
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_RETAILPRICE = "RETAILPRICE";
        /// <summary>
        ///入出药库统计——统计的开始时间(从)
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_STARTTIME = "STARTTIME";
        /// <summary>
        ///入出药库统计——售价
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_WHOLESALEPRICE = "WHOLESALEPRICE";
        /// <summary>
        ///入出药库统计——剂型
        ///</summary>
        public const string T_INOUTSTOREROOMGATHER_DOSAGETYPE = "DOSAGETYPE";
        #endregion
        /// <summary>
        ///InOutStoreroomGatherData反序列化
        ///</summary>
        private InOutStoreroomGatherData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Scratch references filled by BuildDataTables. After construction they still point at the
        /// built table and its ID column. They are null when the object comes from deserialization.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public InOutStoreroomGatherData() {
            // Runs the only schema setup for this type, so no table exists before it returns.
            this.BuildDataTables();
        }

        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table
            //PrimaryKey:ID-入出药库统计
            table = new System.Data.DataTable("T_INOUTSTOREROOMGATHER");
            table.Columns.Add(T_INOUTSTOREROOMGATHER_BUYPRICE, typeof(decimal));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_ENDTIME, typeof(DateTime));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_GATHERCLASS, typeof(string));
            // ID is a long, an integer type, which the AutoIncrement setting below requires.
            table.Columns.Add(T_INOUTSTOREROOMGATHER_ID, typeof(long));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_LEECHDOMCLASS, typeof(string));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_OFFICEID, typeof(string));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_OPERATORID, typeof(string));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_OPERATTIME, typeof(DateTime));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_RETAILPRICE, typeof(decimal));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_STARTTIME, typeof(DateTime));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_WHOLESALEPRICE, typeof(decimal));
            table.Columns.Add(T_INOUTSTOREROOMGATHER_DOSAGETYPE, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_INOUTSTOREROOMGATHER_ID];
            // With the default seed 0 and step 1, rows added without an ID get 0, 1, 2 and so on,
            // so callers can add rows without choosing a key. An explicitly set ID that repeats an
            // existing one still violates the primary key and throws.
            col.AutoIncrement = true;
            list.Add(col);
            // ID alone is the key, so two rows with identical figures but different IDs are both
            // kept.
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));

            this.Tables.Add(table);
            #endregion
        }
    }
}
