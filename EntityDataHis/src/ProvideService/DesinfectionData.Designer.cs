namespace EntityData.His.ProvideService
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class DesinfectionData : DataSet
    {
        /// <summary>
        ///PRS_DESINFECTION_AMOUNT
        /// </summary>
        public const string PRS_DESINFECTION_AMOUNT="AMOUNT";
        /// <summary>
        ///PRS_DESINFECTION_AUDITINGOPERATORID
        /// </summary>
        public const string PRS_DESINFECTION_AUDITINGOPERATORID="AUDITINGOPERATORID";
        /// <summary>
        ///PRS_DESINFECTION_AUDITINGSTATE
        /// </summary>
        public const string PRS_DESINFECTION_AUDITINGSTATE="AUDITINGSTATE";
        /// <summary>
        ///PRS_DESINFECTION_AUDITINGTIME
        /// </summary>
        public const string PRS_DESINFECTION_AUDITINGTIME="AUDITINGTIME";
        /// <summary>
        ///PRS_DESINFECTION_BELONGOFFICEID
        /// </summary>
        public const string PRS_DESINFECTION_BELONGOFFICEID="BELONGOFFICEID";
        /// <summary>
        ///PRS_DESINFECTION_BOILERNO
        /// </summary>
        public const string PRS_DESINFECTION_BOILERNO="BOILERNO";
        /// <summary>
        ///PRS_DESINFECTION_BOILERTIME
        /// </summary>
        public const string PRS_DESINFECTION_BOILERTIME="BOILERTIME";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONEFFECT
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONEFFECT="DESINFECTIONEFFECT";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONMODE
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONMODE="DESINFECTIONMODE";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONNO
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONNO="DESINFECTIONNO";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONPRICE
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONPRICE="DESINFECTIONPRICE";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONRECORDNO
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONRECORDNO="DESINFECTIONRECORDNO";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONRECORDSMALLNO
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONRECORDSMALLNO="DESINFECTIONRECORDSMALLNO";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONSMALLNO
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONSMALLNO="DESINFECTIONSMALLNO";
        /// <summary>
        ///PRS_DESINFECTION_DESINFECTIONTIME
        /// </summary>
        public const string PRS_DESINFECTION_DESINFECTIONTIME="DESINFECTIONTIME";
        /// <summary>
        ///PRS_DESINFECTION_ENDTIME
        /// </summary>
        public const string PRS_DESINFECTION_ENDTIME="ENDTIME";
        /// <summary>
        ///PRS_DESINFECTION_MARK
        /// </summary>
        public const string PRS_DESINFECTION_MARK="MARK";
        /// <summary>
        ///PRS_DESINFECTION_MONEY
        /// </summary>
        public const string PRS_DESINFECTION_MONEY="MONEY";
        /// <summary>
        ///PRS_DESINFECTION_OPERATETIME
        /// </summary>
        public const string PRS_DESINFECTION_OPERATETIME="OPERATETIME";
        /// <summary>
        ///PRS_DESINFECTION_OPERATORID
        /// </summary>
        public const string PRS_DESINFECTION_OPERATORID="OPERATORID";
        /// <summary>
        ///PRS_DESINFECTION_PACKAGEID
        /// </summary>
        public const string PRS_DESINFECTION_PACKAGEID="PACKAGEID";
        /// <summary>
        ///PRS_DESINFECTION_PROVIDEPRICE
        /// </summary>
        public const string PRS_DESINFECTION_PROVIDEPRICE="PROVIDEPRICE";
        /// <summary>
        ///PRS_DESINFECTION_STARTTIME
        /// </summary>
        public const string PRS_DESINFECTION_STARTTIME="STARTTIME";
        /// <summary>
        ///PRS_DESINFECTION_STOREROOMID
        /// </summary>
        public const string PRS_DESINFECTION_STOREROOMID="STOREROOMID";
        /// <summary>
        ///PRS_DESINFECTION_PACKAGENAME
        /// </summary>
        public const string PRS_DESINFECTION_PACKAGENAME="PACKAGENAME";
        /// <summary>
        ///PRS_DESINFECTION_SPECS
        /// </summary>
        public const string PRS_DESINFECTION_SPECS="SPECS";
        /// <summary>
        ///PRS_DESINFECTION_BELONGOFFICE
        /// </summary>
        public const string PRS_DESINFECTION_BELONGOFFICE="BELONGOFFICE";
        /// <summary>
        ///PRS_DESINFECTION_STORAGEAMOUNT
        /// </summary>
        public const string PRS_DESINFECTION_STORAGEAMOUNT="STORAGEAMOUNT";
        /// <summary>
        ///PRS_DESINFECTION_SELECTSTATE
        /// </summary>
        public const string PRS_DESINFECTION_SELECTSTATE="SELECTSTATE";
        /// <summary>
        ///PRS_DESINFECTION_SPELLNO
        /// </summary>
        public const string PRS_DESINFECTION_SPELLNO="SPELLNO";
        private DataTable table;
        private DataColumn col;
        private System.Collections.ArrayList list;
        //--------------------------------------------
        #region DataSet Constructor
        private DesinfectionData(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public DesinfectionData()
        {
            BuildDataTables();
        }
        #endregion
        //--------------------------------------------
        #region DataTable Constructor
        private void BuildDataTables() 
        {
            //---------------
            table=new DataTable("PRS_DESINFECTION");
            ///<summary>
            ///消毒后数量
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_AMOUNT,typeof(Int32));
            
            ///<summary>
            ///审核人
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_AUDITINGOPERATORID,typeof(String));
            
            ///<summary>
            ///审核状态
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_AUDITINGSTATE,typeof(Int32));
            
            ///<summary>
            ///审核时间
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_AUDITINGTIME,typeof(DateTime));
            
            ///<summary>
            ///供应室
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_BELONGOFFICEID,typeof(String));
            
            ///<summary>
            ///消毒锅编号
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_BOILERNO,typeof(String));
            
            ///<summary>
            ///消毒锅次数
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_BOILERTIME,typeof(Int32));
            
            ///<summary>
            ///消毒效果
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONEFFECT,typeof(String));
            
            ///<summary>
            ///消毒方式
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONMODE,typeof(String));
            
            ///<summary>
            ///消毒编号
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONNO,typeof(String));
            
            ///<summary>
            ///消毒成本
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONPRICE,typeof(Decimal));
            
            ///<summary>
            ///消毒记录单号
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONRECORDNO,typeof(String));
            
            ///<summary>
            ///消毒记录小序号
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONRECORDSMALLNO,typeof(Int32));
            
            ///<summary>
            ///小序号
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONSMALLNO,typeof(Int32));
            
            ///<summary>
            ///消毒时间
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_DESINFECTIONTIME,typeof(Int32));
            
            ///<summary>
            ///结束时间
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_ENDTIME,typeof(DateTime));
            
            ///<summary>
            ///备注
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_MARK,typeof(String));
            
            ///<summary>
            ///金额
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_MONEY,typeof(Decimal));
            
            ///<summary>
            ///操作日期
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_OPERATETIME,typeof(DateTime));
            
            ///<summary>
            ///消毒人
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_OPERATORID,typeof(String));
            
            ///<summary>
            ///供应品ID
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_PACKAGEID,typeof(Int32));
            
            ///<summary>
            ///供应单价
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_PROVIDEPRICE,typeof(Decimal));
            
            ///<summary>
            ///开始时间
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_STARTTIME,typeof(DateTime));
            
            ///<summary>
            ///药品库房
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_STOREROOMID,typeof(String));
            
            ///<summary>
            ///供应品名称
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_PACKAGENAME,typeof(String));
            
            ///<summary>
            ///规格
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_SPECS,typeof(String));
            
            ///<summary>
            ///归属科室
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_BELONGOFFICE,typeof(String));
            
            ///<summary>
            ///库存量
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_STORAGEAMOUNT,typeof(Int32));
            
            ///<summary>
            ///选择状态
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_SELECTSTATE,typeof(Boolean));
            
            ///<summary>
            ///首拼码
            ///</summary>
            table.Columns.Add(PRS_DESINFECTION_SPELLNO,typeof(String));
            list=new System.Collections.ArrayList();
            col=table.Columns["DESINFECTIONRECORDNO"];
            list.Add(col);
            col=table.Columns["DESINFECTIONRECORDSMALLNO"];
            list.Add(col);
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);

        }
        #endregion

    }
}
