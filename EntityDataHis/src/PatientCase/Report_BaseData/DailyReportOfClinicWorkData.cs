/*
 * Builds the schema for a per-office daily outpatient workload report, as a DataSet holding one
 * table, R_DAILYREPORTOFCLINICWORK; callers can look it up with the DAILYREPORTOFCLINICWORK_TABLE
 * constant. The default constructor runs BuildDataTables, which adds 37 columns in a fixed order,
 * sets a composite primary key of office code and registration date-time, and only then adds the
 * table to the DataSet. The serialization constructor skips that method, so a deserialized
 * instance gets its table from the serialized data. Callers fill the rows; the class adds no rows
 * and computes nothing of its own.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// 门诊日工作量
	/// </summary>
	[Serializable]
	[DesignerCategory("Code")]
	public class DailyReportOfClinicWorkData: DataSet
	{
		 #region CONSTS
		/// <summary>
		/// 科室代码
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OFFICEID = "OFFICEID";
		/// <summary>
		/// 日期
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_REGISTERDATETIME = "REGISTERDATETIME";
		/// <summary>
		/// 操作员
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OPERATOR = "OPERATOR";
		/// <summary>
		/// 操作标记
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OPERATIONMARK = "OPERATIONMARK";
		/// <summary>
		///  诊人次合计
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_CLINICPERSONTIMETOTAL = "CLINICPERSONTIMETOTAL";
		/// <summary>
		/// 挂号合计
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_REGISTRATIONTOTAL = "REGISTRATIONTOTAL";
		/// <summary>
		/// 主任医师挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORREGISTRATION = "DIRECTORDOCTORREGISTRATION";
		/// <summary>
		///主任医师诊人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORCLINICPERSONTIME = "DIRECTORDOCTORCLINICPERSONTIME";
		/// <summary>
		/// 主医师工作量
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORWORKHOUR="DIRECTORDOCTORWORKHOUR";
		/// <summary>
		/// 主任医师上班人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORPEOPLECOUNT = "DIRECTORDOCTORPEOPLECOUNT";
		/// <summary>
		/// 副主医生挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_ASTDOCTORREGISTRATION = "ASTDOCTORREGISTRATION";
		/// <summary>
		/// 副主医生诊人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_ASTDOCTORCLINICPERSONTIME = "ASTDOCTORCLINICPERSONTIME";
		/// <summary>
		/// 副主任医师工作量（小时）
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_ASSISTANTDOCTORWORKHOUR="ASSISTANTDOCTORWORKHOUR";
		/// <summary>
		/// 副主医师上班人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_ASSISTANTDOCTORPEOPLECOUNT = "ASSISTANTDOCTORPEOPLECOUNT";
		/// <summary>
		/// 主治医生挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_HOSTDOCTORREGISTRATION = "HOSTDOCTORREGISTRATION";
		/// <summary>
		/// 主治医生诊人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_HOSTDOCTORCLINICPERSONTIME = "HOSTDOCTORCLINICPERSONTIME";
		/// <summary>
		/// 主治医师工作量（小时）
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_HOSTDOCTORWORKHOUR="HOSTDOCTORWORKHOUR";
		/// <summary>
		/// 主治医师上班人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_HOSTDOCTORPEOPLECOUNT = "HOSTDOCTORPEOPLECOUNT";
		/// <summary>
		/// 住院医生挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_INHOSDOCTORREGISTRATION = "INHOSDOCTORREGISTRATION";
		/// <summary>
		/// 住院医生诊人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_INHOSDOCTORCLINICPERSONTIME = "INHOSDOCTORCLINICPERSONTIME";
		/// <summary>
		/// 住院医师工作量（小时）
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_INHOSDOCTORWORKHOUR="INHOSDOCTORWORKHOUR";
		/// <summary>
		/// 住院医师上班人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_INHOSDOCTORPEOPLECOUNT = "INHOSDOCTORPEOPLECOUNT";
		/// <summary>
		/// 住院医师挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORREGISTRATION = "STDUTYDOCTORREGISTRATION";
		/// <summary>
		/// 住院医师诊人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORCLINICPERSONTIME = "STDUTYDOCTORCLINICPERSONTIME";
		/// <summary>
		/// 住院医师工作量（小时）
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORWORKHOUR="STDUTYDOCTORWORKHOUR";
		/// <summary>
		/// 住院医师上班人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORPEOPLECOUNT = "STDUTYDOCTORPEOPLECOUNT";
		/// <summary>
		/// 急诊人次合计
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_EMERGENCIESPERSONTIMETOTAL = "EMERGENCIESPERSONTIMETOTAL";
		/// <summary>
		/// 急诊死亡人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_ERGPERSONTIMEDEATHCOUNT = "ERGPERSONTIMEDEATHCOUNT";
		/// <summary>
		/// 留观室接收人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OBSERVEROOMACCEPTCOUNT = "OBSERVEROOMACCEPTCOUNT";
		/// <summary>
		/// 留观室死亡人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OBSERVEROOMDEATHCOUNT = "OBSERVEROOMDEATHCOUNT";
		/// <summary>
		/// 留观24小时急诊挂号人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_REGISTERCOUNT = "REGISTERCOUNT";
		/// <summary>
		/// 其它检查
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OTHEREXAMINE = "OTHEREXAMINE";
		/// <summary>
		/// 门诊工作天数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_CLINICWORKDAYS = "CLINICWORKDAYS";
		/// <summary>
		/// 健康检查人次
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_HEALTHCHECKCOUNT = "HEALTHCHECKCOUNT";
		/// <summary>
		/// 抢救人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_RESCUECCOUNT = "RESCUECCOUNT";
		/// <summary>
		/// 抢救成功人数
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_RESCUECSUCCESSCOUNT = "RESCUECSUCCESSCOUNT";
		/// <summary>
		/// 科室
		/// </summary>
		public const string R_DAILYREPORTOFCLINICWORK_OFFICE = "OFFICE";
		/// <summary>
		/// 表名
		/// </summary>
		public const string DAILYREPORTOFCLINICWORK_TABLE = "R_DAILYREPORTOFCLINICWORK";
		#endregion

        /// <summary>
        /// These are scratch references used while BuildDataTables runs; afterwards they still
        /// point at the table, the last key column added and the key list.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

		/// <summary>
        /// 门诊日工作量
		/// </summary>
		public DailyReportOfClinicWorkData()
		{
			// The schema is created here, so a new instance already has its empty table and key
			// before any rows are loaded.
			this.BuildDataTables();
		}

        /// <summary>
        /// This serialization constructor leaves out BuildDataTables; if the serialized data
        /// already holds a table with this name, adding another would throw a
        /// DuplicateNameException.
        /// </summary>
        public DailyReportOfClinicWorkData(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
        }
            
        private void BuildDataTables()
        {
            // The literal table name must stay equal to DAILYREPORTOFCLINICWORK_TABLE; changing
            // one without the other breaks lookups through Tables[DAILYREPORTOFCLINICWORK_TABLE].
            table = new DataTable("R_DAILYREPORTOFCLINICWORK");
			// Column order follows these Add calls, so in ItemArray index 0 is OFFICEID, 1 is
			// REGISTERDATETIME, 2 is OPERATOR and 36 is OFFICE; inserting a column here shifts
			// every later index.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OFFICEID,typeof(string));
			// The column is typed DateTime, so the time of day is part of the stored value and of
			// the primary key set below.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_REGISTERDATETIME,typeof(DateTime));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OPERATOR,typeof(string));
			// From here through RESCUECSUCCESSCOUNT, all 33 columns are Int32, including the
			// work-hour columns, which therefore hold whole numbers only.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OPERATIONMARK,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_CLINICPERSONTIMETOTAL,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_REGISTRATIONTOTAL,typeof(int));
			// From here to STDUTYDOCTORPEOPLECOUNT, each group of four columns repeats one pattern
			// per doctor grade: registrations, patient visits, work hours and people on duty.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORREGISTRATION,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORCLINICPERSONTIME,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORWORKHOUR,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_DIRECTORDOCTORPEOPLECOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_ASTDOCTORREGISTRATION,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_ASTDOCTORCLINICPERSONTIME,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_ASSISTANTDOCTORWORKHOUR,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_ASSISTANTDOCTORPEOPLECOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_HOSTDOCTORREGISTRATION,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_HOSTDOCTORCLINICPERSONTIME,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_HOSTDOCTORWORKHOUR,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_HOSTDOCTORPEOPLECOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_INHOSDOCTORREGISTRATION,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_INHOSDOCTORCLINICPERSONTIME,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_INHOSDOCTORWORKHOUR,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_INHOSDOCTORPEOPLECOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORREGISTRATION,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORCLINICPERSONTIME,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORWORKHOUR,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_STDUTYDOCTORPEOPLECOUNT,typeof(int));
			// After the doctor-grade groups come the emergency, observation-room, examination,
			// workday, health-check and rescue counts.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_EMERGENCIESPERSONTIMETOTAL,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_ERGPERSONTIMEDEATHCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OBSERVEROOMACCEPTCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OBSERVEROOMDEATHCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_REGISTERCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OTHEREXAMINE,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_CLINICWORKDAYS,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_HEALTHCHECKCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_RESCUECCOUNT,typeof(int));
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_RESCUECSUCCESSCOUNT,typeof(int));
			// OFFICE is a plain string beside OFFICEID and is not part of the key, so different
			// rows may carry the same office name.
			table.Columns.Add(R_DAILYREPORTOFCLINICWORK_OFFICE,typeof(string));

			// The key is composite, with OFFICEID first and REGISTERDATETIME second, in the order
			// the columns are added to the list. The DataTable treats the pair as unique and both
			// columns as non-null, so a row that repeats an existing office and date-time throws a
			// ConstraintException. Two rows for one office that differ only in time of day are
			// both accepted.
			list = new ArrayList();
            col = table.Columns[R_DAILYREPORTOFCLINICWORK_OFFICEID];
            list.Add(col);
            col = table.Columns[R_DAILYREPORTOFCLINICWORK_REGISTERDATETIME];
            list.Add(col);
			// The ArrayList yields object[] by default, so ToArray(typeof(DataColumn)) plus the
			// cast is needed to get the DataColumn[] that PrimaryKey takes.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // The table is added last, so it joins the DataSet already carrying its columns and
            // key.
            this.Tables.Add(table);
        }
	}
}
