/*
 * Builds a DataSet with one table, R_DOCTORWORKCASEREPORT, that holds one row per office,
 * registration time and doctor, each with int counters for the kinds of work named in the
 * comments. The constructor calls BuildDataTables to add the columns, set the three-column key and
 * attach the table. The public serialization constructor instead lets the base DataSet restore the
 * schema and rows.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
	/// <summary>
	/// 具有DataSet的一些操作功能如保存和装载其自身到文件或者从文件中恢复等，适合单独存在的表结构，无FK联系
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DoctorWorkCaseReportData:DataSet
	{
        #region 列名
        #region R_DOCTORWORKCASEREPORT
        public const string R_DOCTORWORKCASEREPORT_OFFICEID = "OFFICEID";
        public const string R_DOCTORWORKCASEREPORT_REGISTERDATETIME = "REGISTERDATETIME";
        public const string R_DOCTORWORKCASEREPORT_DOCTORID = "DOCTORID";
        public const string R_DOCTORWORKCASEREPORT_OPERATOR = "OPERATOR";
        //普通
        public const string R_DOCTORWORKCASEREPORT_UNIVERSALCOUNT = "UNIVERSALCOUNT";
        //急诊
        public const string R_DOCTORWORKCASEREPORT_EMERGENCYCOUNT = "EMERGENCYCOUNT";
        //会诊
        public const string R_DOCTORWORKCASEREPORT_CONSULTATIONCOUNT = "CONSULTATIONCOUNT";
        //住院
        public const string R_DOCTORWORKCASEREPORT_DIPLOMATECOUNT = "DIPLOMATECOUNT";
        //专家
        public const string R_DOCTORWORKCASEREPORT_EXPERTCOUNT = "EXPERTCOUNT";
        //会检
        public const string R_DOCTORWORKCASEREPORT_EXAMINECOUNT = "EXAMINECOUNT";
        //其他
        public const string R_DOCTORWORKCASEREPORT_OTHERCOUNT = "OTHERCOUNT";
        //手术
        public const string R_DOCTORWORKCASEREPORT_OPERATIONCOUNT = "OPERATIONCOUNT";
        //留院观察
        public const string R_DOCTORWORKCASEREPORT_OBSERVERASYLUMCOUNT = "OBSERVERASYLUMCOUNT";
        //死亡
        public const string R_DOCTORWORKCASEREPORT_ENTRANCEDEATHCOUNT = "ENTRANCEDEATHCOUNT";
        //抢救
        public const string R_DOCTORWORKCASEREPORT_SALVAGECOUNT = "SALVAGECOUNT";
        //抢救成功
        public const string R_DOCTORWORKCASEREPORT_SALVAGSUCCESSECOUNT = "SALVAGSUCCESSECOUNT";

        /// <summary>
        /// OFFICE, DOCTORIDTEMP and DOCTOR are extra string columns added after the counters, and
        /// none of them is part of the key.
        /// </summary>
        public const string R_DOCTORWORKCASEREPORT_OFFICE = "OFFICE";
        public const string R_DOCTORWORKCASEREPORT_DOCTORIDTEMP = "DOCTORIDTEMP";
        public const string R_DOCTORWORKCASEREPORT_DOCTOR = "DOCTOR";

        #endregion
        #endregion
		/// <summary>
		/// These fields are set only by BuildDataTables, so they stay null in an instance made by
		/// the serialization constructor.
		/// </summary>
		DataTable table=null;
		DataColumn col=null;
		ArrayList list=null;
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public DoctorWorkCaseReportData()
		{
			//设置强类型与之相关的TABLE
			BuildDataTables();
			
		}
		
		/// <summary>
		/// 反序列化构造函数
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		public DoctorWorkCaseReportData(SerializationInfo info,StreamingContext context):base(info,context)
		{
		}

		/// <summary>
		/// 构建强类型结构和相关内容
		/// </summary>
		private void BuildDataTables()
		{
            #region R_DOCTORWORKCASEREPORT
            //初始化存储信息表
            table = new DataTable("R_DOCTORWORKCASEREPORT");
            // REGISTERDATETIME is a DateTime key column, so two rows for the same office and
            // doctor are distinct only if their times differ at all; the same time twice throws
            // ConstraintException.
            table.Columns.Add(R_DOCTORWORKCASEREPORT_OFFICEID, typeof(string));
            table.Columns.Add(R_DOCTORWORKCASEREPORT_REGISTERDATETIME, typeof(DateTime));
            table.Columns.Add(R_DOCTORWORKCASEREPORT_DOCTORID, typeof(string));
            // The count columns that follow are int and have no DefaultValue, so a counter that is
            // never set reads DBNull.Value, not 0, and casting it directly to int throws.
            table.Columns.Add(R_DOCTORWORKCASEREPORT_OPERATOR, typeof(string));
            //普通
            table.Columns.Add(R_DOCTORWORKCASEREPORT_UNIVERSALCOUNT, typeof(int));
            //急诊
            table.Columns.Add(R_DOCTORWORKCASEREPORT_EMERGENCYCOUNT, typeof(int));
            //会诊
            table.Columns.Add(R_DOCTORWORKCASEREPORT_CONSULTATIONCOUNT, typeof(int));
            //住院
            table.Columns.Add(R_DOCTORWORKCASEREPORT_DIPLOMATECOUNT, typeof(int));
            //专家
            table.Columns.Add(R_DOCTORWORKCASEREPORT_EXPERTCOUNT, typeof(int));
            //会检
            table.Columns.Add(R_DOCTORWORKCASEREPORT_EXAMINECOUNT, typeof(int));   
            //其他
            table.Columns.Add("OTHERCOUNT", typeof(int));            
            //手术
            table.Columns.Add(R_DOCTORWORKCASEREPORT_OPERATIONCOUNT, typeof(int));
            //留院观察
            table.Columns.Add(R_DOCTORWORKCASEREPORT_OBSERVERASYLUMCOUNT, typeof(int));
            //死亡
            table.Columns.Add(R_DOCTORWORKCASEREPORT_ENTRANCEDEATHCOUNT, typeof(int));
            //抢救
            table.Columns.Add(R_DOCTORWORKCASEREPORT_SALVAGECOUNT, typeof(int));
            //抢救成功
            table.Columns.Add(R_DOCTORWORKCASEREPORT_SALVAGSUCCESSECOUNT, typeof(int));

            table.Columns.Add(R_DOCTORWORKCASEREPORT_OFFICE, typeof(string));
            table.Columns.Add(R_DOCTORWORKCASEREPORT_DOCTORIDTEMP, typeof(string));
            table.Columns.Add(R_DOCTORWORKCASEREPORT_DOCTOR, typeof(string));

            //设置主键
            list = new ArrayList();
            //再加COLUMN
            col = table.Columns[R_DOCTORWORKCASEREPORT_OFFICEID];
            // The key order is OFFICEID, REGISTERDATETIME, DOCTORID. Rows.Find expects its
            // object[] in that order, e.g. new object[] { officeId, time, doctorId }.
            list.Add(col);
            col = table.Columns[R_DOCTORWORKCASEREPORT_REGISTERDATETIME];
            list.Add(col);
            col = table.Columns[R_DOCTORWORKCASEREPORT_DOCTORID];
            list.Add(col);
            // All three key columns become unique together and non-null, so a row that lacks an
            // office, time or doctor is rejected when it is added.
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            Tables.Add(table);
            #endregion
        }
		
	}
}
