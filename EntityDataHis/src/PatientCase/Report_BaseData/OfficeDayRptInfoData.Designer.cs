namespace EntityData.His.PatientCase.Report_BaseData
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class OfficeDayRptInfoData : DataSet
    {
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_OFFICE
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_OFFICE="OFFICE";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_OFFICEID
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_OFFICEID="OFFICEID";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_RPTDATETIME
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_RPTDATETIME="RPTDATETIME";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_INHOSID
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_INHOSID="INHOSID";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_INHOSTIMES
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_INHOSTIMES="INHOSTIMES";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_PATIENTNAME
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_PATIENTNAME="PATIENTNAME";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_OFFICEBEDID
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_OFFICEBEDID="OFFICEBEDID";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_OUTORINSTATUS
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_OUTORINSTATUS="OUTORINSTATUS";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_SEX
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_SEX="SEX";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_OPERATORID
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_OPERATORID="OPERATORID";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_TRANSOFFICEID
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_TRANSOFFICEID="TRANSOFFICEID";
        /// <summary>
        ///E_OFFICEDAYREP_MAININFO_TRANSOFFICE
        /// </summary>
        public const string E_OFFICEDAYREP_MAININFO_TRANSOFFICE="TRANSOFFICE";
        private DataTable table;
        //--------------------------------------------
        #region DataSet Constructor
        private OfficeDayRptInfoData(SerializationInfo info, StreamingContext context) : base (info, context)
        {
        }
        public OfficeDayRptInfoData()
        {
            BuildDataTables();
        }
        #endregion
        //--------------------------------------------
        #region DataTable Constructor
        private void BuildDataTables() 
        {
            //---------------
            table=new DataTable("E_OFFICEDAYREP_MAININFO");
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_OFFICE,typeof(String));
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_OFFICEID,typeof(String));
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_RPTDATETIME,typeof(DateTime));
            
            ///<summary>
            ///序列编号
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_INHOSID,typeof(String));
            
            ///<summary>
            ///住院次数
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_INHOSTIMES,typeof(String));
            
            ///<summary>
            ///姓名
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_PATIENTNAME,typeof(String));
            
            ///<summary>
            ///床号
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_OFFICEBEDID,typeof(String));
            
            ///<summary>
            ///状态
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_OUTORINSTATUS,typeof(String));
            
            ///<summary>
            ///性别
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_SEX,typeof(String));
            
            ///<summary>
            ///操作人
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_OPERATORID,typeof(String));
            
            ///<summary>
            ///转往科室ID
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_TRANSOFFICEID,typeof(String));
            
            ///<summary>
            ///转往科室
            ///</summary>
            table.Columns.Add(E_OFFICEDAYREP_MAININFO_TRANSOFFICE,typeof(String));

            this.Tables.Add(table);

        }
        #endregion

    }
}
