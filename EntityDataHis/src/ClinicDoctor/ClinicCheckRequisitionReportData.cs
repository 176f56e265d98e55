/*
 * Defines a DataSet for outpatient examination and lab requisitions together with their execution
 * reports, in one table named CLINICCHECKREQUISITIONREPORT. Each public constant names a column
 * that BuildDataTables adds with a fixed type when the public constructor runs. The private
 * serialization constructor leaves schema and rows to the base DataSet. A row covers both the
 * request side (bill, prescription, diagnosis, registration, requesting doctor and time) and the
 * report side (reporting doctor, time, image path, results and check diagnoses). The pair BILLID
 * and CHECKTYPE forms the primary key.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace EntityData.His.ClinicDoctor
{ 
    /// <summary>
    ///	检查检验申请单保存及执行报告	
    /// </summary>
    [Serializable()]


    [DesignerCategoryAttribute("Code")]
    public class ClinicCheckRequisitionReportData : DataSet
    {
        /// <summary>
        /// 申请单号
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_BILLID = "BILLID";
        /// <summary>
        /// 申请单类型
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKTYPE = "CHECKTYPE";
        /// <summary>
        /// 处方内部ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CLINICRECIPEID = "CLINICRECIPEID";
        /// <summary>
        /// 门诊诊断ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_DIAGNOSEID = "DIAGNOSEID";
        /// <summary>
        /// 挂号Id
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_REGISTERID = "REGISTERID";
        /// <summary>
        /// 收费阶段ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_COMPAGESID = "COMPAGESID";
        /// <summary>
        /// 收费阶段标志
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_COMPAGESMARKER = "COMPAGESMARKER";
        /// <summary>
        /// 诊断摘要
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_SUMMARY = "SUMMARY";
        /// <summary>
        /// 执行科室
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_EXECOFFICEID = "EXECOFFICEID";
        /// <summary>
        /// 医生ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_REQUISITIONDOCTORID = "REQUISITIONDOCTORID";
        /// <summary>
        /// 申请时间
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_REQUISITIONTIME = "REQUISITIONTIME";
        /// <summary>
        /// 明细帐目ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_DETAILACCOUNTID = "DETAILACCOUNTID";
        /// <summary>
        /// 执行标志
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKFLAG = "CHECKFLAG";
        /// <summary>
        /// 项目代码
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKITEMID = "CHECKITEMID";
        /// <summary>
        /// 项目编码
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKITEM = "CHECKITEM";
        /// <summary>
        /// 项目名称
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKITEMNAME = "CHECKITEMNAME";
        /// <summary>
        /// 图像路径
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_FILEPATH = "FILEPATH";
        /// <summary>
        /// 报告医生ID
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_REPORTDOCTORID = "REPORTDOCTORID";
        /// <summary>
        /// 报告时间
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_REPORTTIME = "REPORTTIME";
        /// <summary>
        /// 收费标志
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHARGEFLAG = "CHARGEFLAG";
        /// <summary>
        /// 检查结果1
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_RESULTONE = "RESULTONE";
        /// <summary>
        /// 检查结果2
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_RESULTTWO = "RESULTTWO";
        /// <summary>
        /// 检查诊断1
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKONE = "CHECKONE";
        /// <summary>
        /// 检查诊断2
        /// </summary>
        public const string CLINICCHECKREQUISITIONREPORT_CHECKTWO = "CHECKTWO";


        /// <summary>
        /// Holds the table once it is built. The serialization constructor does not assign it, so
        /// it is null on a deserialized instance.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Scratch column and list used only to assemble the primary key in BuildDataTables. Their
        /// values after construction carry no meaning.
        /// </summary>
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// 用于DataSet的Remoting传输的构造函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private ClinicCheckRequisitionReportData(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{

		}

		/// <summary>
		/// 标准DataSet构造函数
		/// </summary>
        public ClinicCheckRequisitionReportData()
		{
			// Runs the build so the table and its key exist before any row is added.
			BuildDataTables();

            

        }



        /// <summary>
        /// 创建表结构
        /// </summary>
        private void BuildDataTables()
        {
            // The table name is the key for Tables lookups by string, so renaming it breaks them.
            table = new System.Data.DataTable("CLINICCHECKREQUISITIONREPORT");
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_BILLID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKTYPE, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CLINICRECIPEID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_DIAGNOSEID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_REGISTERID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_COMPAGESID, typeof(System.String));
            // Charge-stage marker, typed Int32, while COMPAGESID beside it is a string. None of
            // the integer flag columns here has a default, so new rows hold DBNull in them.
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_COMPAGESMARKER, typeof(System.Int32));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_SUMMARY, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_EXECOFFICEID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_REQUISITIONDOCTORID, typeof(System.String));
            // Requisition time as DateTime. REPORTTIME below has the same type, and both stay
            // DBNull until written.
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_REQUISITIONTIME, typeof(System.DateTime));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_DETAILACCOUNTID, typeof(System.String));
            // Execution flag as Int32. CHARGEFLAG further down has the same type. Their values are
            // not interpreted anywhere in this class.
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKFLAG, typeof(System.Int32));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKITEMID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKITEM, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKITEMNAME, typeof(System.String));
            // Image path stored as plain text. Nothing here checks its form or that it exists.
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_FILEPATH, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_REPORTDOCTORID, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_REPORTTIME, typeof(System.DateTime));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHARGEFLAG, typeof(System.Int32));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_RESULTONE, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_RESULTTWO, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKONE, typeof(System.String));
            table.Columns.Add(ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKTWO, typeof(System.String));

            
            // 设置主键
            list = new System.Collections.ArrayList();

            // Key columns are collected in this order, BILLID first and CHECKTYPE second.
            // Rows.Find expects its values in the same order, e.g. Find(new object[] { billId,
            // checkType }).
            col = table.Columns[ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_BILLID];
            list.Add(col);

            col = table.Columns[ClinicCheckRequisitionReportData.CLINICCHECKREQUISITIONREPORT_CHECKTYPE];
            list.Add(col);
            
            
            // With the composite key, rows (B1, X) and (B1, Y) can coexist. Adding a second (B1,
            // X) row throws, and so does a row missing either value, because both key columns
            // become non-null and each pair must be unique.
            table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));

            // Added once per instance. A second BuildDataTables call would throw, because the
            // table name is already taken.
            this.Tables.Add(table);

        }
	}
}
