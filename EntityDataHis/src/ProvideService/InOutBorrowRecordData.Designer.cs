namespace EntityData.His.ProvideService
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class InOutBorrowRecordData : DataSet
    {
        /// <summary>
        ///PRS_INOUTBORROWRECORD_ACCEPTPERSON
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_ACCEPTPERSON="ACCEPTPERSON";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_AUDITINGPERSONID
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_AUDITINGPERSONID="AUDITINGPERSONID";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_AUDITINGTIME
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_AUDITINGTIME="AUDITINGTIME";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_EXCHANGEMODE
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_EXCHANGEMODE="EXCHANGEMODE";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_EXCHANGENO
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_EXCHANGENO="EXCHANGENO";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_EXCHANGESTATE
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_EXCHANGESTATE="EXCHANGESTATE";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_EXCHANGEDATE
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_EXCHANGEDATE="EXCHANGEDATE";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_EXCHANGETIME
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_EXCHANGETIME="EXCHANGETIME";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_MARK
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_MARK="MARK";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_OFFICEID
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_OFFICEID="OFFICEID";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_STOREROOMID
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_STOREROOMID="STOREROOMID";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_TABLEMAKERID
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_TABLEMAKERID="TABLEMAKERID";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_RETURNSTATE
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_RETURNSTATE="RETURNSTATE";
        /// <summary>
        ///PRS_INOUTBORROWRECORD_BORROWRENO
        /// </summary>
        public const string PRS_INOUTBORROWRECORD_BORROWRENO="BORROWRENO";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_AMOUNT
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_AMOUNT="AMOUNT";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_STORAGEAMOUNT
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_STORAGEAMOUNT="STORAGEAMOUNT";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_BATCHSERIAL
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_BATCHSERIAL="BATCHSERIAL";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_DESINFECTIONPRICE
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_DESINFECTIONPRICE="DESINFECTIONPRICE";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_EXCHANGENO
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_EXCHANGENO="EXCHANGENO";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_EXCHANGESMALLNO
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_EXCHANGESMALLNO="EXCHANGESMALLNO";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_MONEY
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_MONEY="MONEY";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_PACKAGEID
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_PACKAGEID="PACKAGEID";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_PACKAGENAME
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_PACKAGENAME="PACKAGENAME";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_PROVIDEPRICE
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_PROVIDEPRICE="PROVIDEPRICE";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_RETURNAMOUNT
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_RETURNAMOUNT="RETURNAMOUNT";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_SELECTSTATE
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_SELECTSTATE="SELECTSTATE";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_SPECS
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_SPECS="SPECS";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_UNIT
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_UNIT="UNIT";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_STOPFLAG
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_STOPFLAG="STOPFLAG";
        /// <summary>
        ///PRS_INOUTBORROWDETAIL_STOAMOUNT
        /// </summary>
        public const string PRS_INOUTBORROWDETAIL_STOAMOUNT="STOAMOUNT";
        private DataTable table;
        private DataColumn col;
        private System.Collections.ArrayList list;
        //--------------------------------------------
        #region DataSet Constructor
        private InOutBorrowRecordData(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public InOutBorrowRecordData()
        {
            BuildDataTables();
        }
        #endregion
        //--------------------------------------------
        #region DataTable Constructor
        private void BuildDataTables() 
        {
            //---------------
            table=new DataTable("PRS_INOUTBORROWRECORD");
            ///<summary>
            ///交接单号
            ///</summary>
            table.Columns.Add("EXCHANGENO",typeof(String));
            
            ///<summary>
            ///收货人
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_ACCEPTPERSON,typeof(String));
            
            ///<summary>
            ///审核人
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_AUDITINGPERSONID,typeof(String));
            
            ///<summary>
            ///审核时间
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_AUDITINGTIME,typeof(DateTime));
            
            ///<summary>
            ///交接类型，1-科室->临床科室，2-临床科室->科室
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_EXCHANGEMODE,typeof(String));
            
            ///<summary>
            ///交接状态：0-待审核，1-已审核
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_EXCHANGESTATE,typeof(Int32));
            
            ///<summary>
            ///交接日期
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_EXCHANGEDATE,typeof(DateTime));
            
            ///<summary>
            ///交接时间
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_EXCHANGETIME,typeof(DateTime));
            
            ///<summary>
            ///备注
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_MARK,typeof(String));
            
            ///<summary>
            ///临床科室
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_OFFICEID,typeof(String));
            
            ///<summary>
            ///药品库房
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_STOREROOMID,typeof(String));
            
            ///<summary>
            ///建单人
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_TABLEMAKERID,typeof(String));
            
            ///<summary>
            ///退库状态:0--否，1--是
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_RETURNSTATE,typeof(Int32));
            
            ///<summary>
            ///退药单号
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWRECORD_BORROWRENO,typeof(String));
            list=new System.Collections.ArrayList();
            col=table.Columns["EXCHANGENO"];
            list.Add(col);
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);
            //---------------
            table=new DataTable("PRS_INOUTBORROWDETAIL");
            ///<summary>
            ///出入库单号
            ///</summary>
            table.Columns.Add("EXCHANGENO",typeof(String));
            
            ///<summary>
            ///出入库小序号
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_EXCHANGESMALLNO,typeof(Int32));
            
            ///<summary>
            ///批次，一消毒供应品所有次消毒一致；二供应品名所有批次其他属性一致
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_BATCHSERIAL,typeof(String));
            
            ///<summary>
            ///数量
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_AMOUNT,typeof(Int32));
            
            ///<summary>
            ///库存量
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_STORAGEAMOUNT,typeof(Int32));
            
            ///<summary>
            ///供应单价
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_PROVIDEPRICE,typeof(Decimal));
            
            ///<summary>
            ///消毒成本
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_DESINFECTIONPRICE,typeof(Decimal));
            
            ///<summary>
            ///金额
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_MONEY,typeof(Decimal));
            
            ///<summary>
            ///供应品ID
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_PACKAGEID,typeof(Int32));
            
            ///<summary>
            ///供应品名称
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_PACKAGENAME,typeof(String));
            
            ///<summary>
            ///规格
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_SPECS,typeof(String));
            
            ///<summary>
            ///退库数量
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_RETURNAMOUNT,typeof(Int32));
            
            ///<summary>
            ///选择状态
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_SELECTSTATE,typeof(Boolean));
            
            ///<summary>
            ///单位
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_UNIT,typeof(String));
            
            ///<summary>
            ///系统当前使用标志
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_STOPFLAG,typeof(Int32));
            
            ///<summary>
            ///入库总数量
            ///</summary>
            table.Columns.Add(PRS_INOUTBORROWDETAIL_STOAMOUNT,typeof(Int32));
            list=new System.Collections.ArrayList();
            col=table.Columns["EXCHANGENO"];
            list.Add(col);
            col=table.Columns["EXCHANGESMALLNO"];
            list.Add(col);
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);

        }
        #endregion

    }
}
