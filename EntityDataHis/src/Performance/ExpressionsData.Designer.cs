namespace EntityData.His.Performance
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class ExpressionsData : DataSet
    {
        /// <summary>
        ///PER_EXPRESSIONS_EXPID
        /// </summary>
        public const string PER_EXPRESSIONS_EXPID="EXPID";
        /// <summary>
        ///PER_EXPRESSIONS_SERIALNO
        /// </summary>
        public const string PER_EXPRESSIONS_SERIALNO="SERIALNO";
        /// <summary>
        ///PER_EXPRESSIONS_EXPNAME
        /// </summary>
        public const string PER_EXPRESSIONS_EXPNAME="EXPNAME";
        /// <summary>
        ///PER_EXPRESSIONS_EXPDETAIL
        /// </summary>
        public const string PER_EXPRESSIONS_EXPDETAIL="EXPDETAIL";
        /// <summary>
        ///PER_EXPRESSIONS_EXPCLASS
        /// </summary>
        public const string PER_EXPRESSIONS_EXPCLASS="EXPCLASS";
        /// <summary>
        ///PER_EXPRESSIONS_SPELLNO
        /// </summary>
        public const string PER_EXPRESSIONS_SPELLNO="SPELLNO";
        /// <summary>
        ///PER_EXPRESSIONS_CUSTOMNO
        /// </summary>
        public const string PER_EXPRESSIONS_CUSTOMNO="CUSTOMNO";
        /// <summary>
        ///PER_EXPRESSIONS_STROKENO
        /// </summary>
        public const string PER_EXPRESSIONS_STROKENO="STROKENO";
        /// <summary>
        ///PER_EXPRESSIONS_CODENO
        /// </summary>
        public const string PER_EXPRESSIONS_CODENO="CODENO";
        /// <summary>
        ///PER_EXPRESSIONS_COMMENTARY
        /// </summary>
        public const string PER_EXPRESSIONS_COMMENTARY="COMMENTARY";
        private DataTable table;
        private DataColumn col;
        private System.Collections.ArrayList list;
        //--------------------------------------------
        #region DataSet Constructor
        private ExpressionsData(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public ExpressionsData()
        {
            BuildDataTables();
        }
        #endregion
        //--------------------------------------------
        #region DataTable Constructor
        private void BuildDataTables() 
        {
            //---------------
            table=new DataTable("PER_EXPRESSIONS");
            ///<summary>
            ///表达式ID（主体）
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_EXPID,typeof(Int32));
            
            ///<summary>
            ///表达式序列编号
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_SERIALNO,typeof(Int32));
            
            ///<summary>
            ///表达式名称
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_EXPNAME,typeof(String));
            
            ///<summary>
            ///表达项
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_EXPDETAIL,typeof(String));
            
            ///<summary>
            ///表达式类型
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_EXPCLASS,typeof(String));
            
            ///<summary>
            ///数据字典表_首拼码字段
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_SPELLNO,typeof(String));
            
            ///<summary>
            ///数据字典表_自定义码字段
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_CUSTOMNO,typeof(String));
            
            ///<summary>
            ///数据字典表_内部代码字段
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_CODENO,typeof(String));
            
            ///<summary>
            ///笔画码
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_STROKENO,typeof(String));
            
            ///<summary>
            ///备注
            ///</summary>
            table.Columns.Add(PER_EXPRESSIONS_COMMENTARY,typeof(String));
            list=new System.Collections.ArrayList();
            col=table.Columns["EXPID"];
            list.Add(col);
            col=table.Columns["SERIALNO"];
            list.Add(col);
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);

        }
        #endregion

    }
}
