namespace EntityData.His.Performance
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class FormsHeadData : DataSet
    {
        /// <summary>
        ///PER_FORMS_HEAD_FORMSID
        /// </summary>
        public const string PER_FORMS_HEAD_FORMSID="FORMSID";
        /// <summary>
        ///PER_FORMS_HEAD_FORMSNAME
        /// </summary>
        public const string PER_FORMS_HEAD_FORMSNAME="FORMSNAME";
        /// <summary>
        ///PER_FORMS_HEAD_HEADID
        /// </summary>
        public const string PER_FORMS_HEAD_HEADID="HEADID";
        /// <summary>
        ///PER_FORMS_HEAD_HEADNAME
        /// </summary>
        public const string PER_FORMS_HEAD_HEADNAME="HEADNAME";
        /// <summary>
        ///PER_FORMS_HEAD_CODENO
        /// </summary>
        public const string PER_FORMS_HEAD_CODENO="CODENO";
        /// <summary>
        ///PER_FORMS_HEAD_CUSTOMNO
        /// </summary>
        public const string PER_FORMS_HEAD_CUSTOMNO="CUSTOMNO";
        /// <summary>
        ///PER_FORMS_HEAD_SPELLNO
        /// </summary>
        public const string PER_FORMS_HEAD_SPELLNO="SPELLNO";
        /// <summary>
        ///PER_FORMS_HEAD_STORKENO
        /// </summary>
        public const string PER_FORMS_HEAD_STORKENO="STORKENO";
        /// <summary>
        ///PER_FORMS_HEAD_ENCOURAGEMENTCHARGE
        /// </summary>
        public const string PER_FORMS_HEAD_ENCOURAGEMENTCHARGE="ENCOURAGEMENTCHARGE";
        /// <summary>
        ///PER_FORMS_HEAD_ENCOURAGEMENTPOR
        /// </summary>
        public const string PER_FORMS_HEAD_ENCOURAGEMENTPOR="ENCOURAGEMENTPOR";
        /// <summary>
        ///PER_FORMS_HEAD_ACCOUNTTYPE
        /// </summary>
        public const string PER_FORMS_HEAD_ACCOUNTTYPE="ACCOUNTTYPE";
        /// <summary>
        ///PER_FORMS_HEAD_STOPFLAG
        /// </summary>
        public const string PER_FORMS_HEAD_STOPFLAG="STOPFLAG";
        /// <summary>
        ///PER_FORMS_HEAD_CREATEOPERATORID
        /// </summary>
        public const string PER_FORMS_HEAD_CREATEOPERATORID="CREATEOPERATORID";
        /// <summary>
        ///PER_FORMS_HEAD_CREATEDATE
        /// </summary>
        public const string PER_FORMS_HEAD_CREATEDATE="CREATEDATE";
        /// <summary>
        ///PER_FORMS_HEAD_EXPCODE
        /// </summary>
        public const string PER_FORMS_HEAD_EXPCODE="EXPCODE";
        /// <summary>
        ///PER_FORMS_HEAD_COMMENTARY
        /// </summary>
        public const string PER_FORMS_HEAD_COMMENTARY="COMMENTARY";
        private DataTable table;
        private DataColumn col;
        private System.Collections.ArrayList list;
        //--------------------------------------------
        #region DataSet Constructor
        private FormsHeadData(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public FormsHeadData()
        {
            BuildDataTables();
        }
        #endregion
        //--------------------------------------------
        #region DataTable Constructor
        private void BuildDataTables() 
        {
            //---------------
            table=new DataTable("PER_FORMS_HEAD");
            ///<summary>
            ///考核表ID
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_FORMSID,typeof(Int32));
            
            ///<summary>
            ///考核表名
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_FORMSNAME,typeof(String));
            
            ///<summary>
            ///考核项目ID
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_HEADID,typeof(Int32));
            
            ///<summary>
            ///考核项目名称
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_HEADNAME,typeof(String));
            
            ///<summary>
            ///内部代码
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_CODENO,typeof(String));
            
            ///<summary>
            ///自定义码
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_CUSTOMNO,typeof(String));
            
            ///<summary>
            ///首拼码
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_SPELLNO,typeof(String));
            
            ///<summary>
            ///笔划码
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_STORKENO,typeof(String));
            
            ///<summary>
            ///可获取的基础奖金
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_ENCOURAGEMENTCHARGE,typeof(Decimal));
            
            ///<summary>
            ///根据绩效系数获取奖金
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_ENCOURAGEMENTPOR,typeof(Decimal));
            
            ///<summary>
            ///核算方式
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_ACCOUNTTYPE,typeof(Int32));
            
            ///<summary>
            ///系统当前使用标志
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_STOPFLAG,typeof(Int32));
            
            ///<summary>
            ///操作人
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_CREATEOPERATORID,typeof(String));
            
            ///<summary>
            ///操作日期
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_CREATEDATE,typeof(DateTime));
            
            ///<summary>
            ///想要提取的数据对应的表达式代码
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_EXPCODE,typeof(Int32));
            
            ///<summary>
            ///备注
            ///</summary>
            table.Columns.Add(PER_FORMS_HEAD_COMMENTARY,typeof(String));
            list=new System.Collections.ArrayList();
            col=table.Columns["FORMSID"];
            list.Add(col);
            col=table.Columns["HEADID"];
            list.Add(col);
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);

        }
        #endregion

    }
}
