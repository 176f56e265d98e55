/*
 * Builds a DataSet with one table, H_INHOSPATIENTGROUP, which records a patient's stay in a ward
 * group, with columns named by the public constants. The public constructor runs BuildDataTables,
 * which adds the columns with their types, sets a five-column primary key, and adds the table to
 * Tables. The private serialization constructor rebuilds everything from the serialized data and
 * skips BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using SystemFramework.NewCommon;

namespace EntityData.His.Inpatient
{
	/// <summary>
	///病人入院科组
	///</summary>
	[System.ComponentModel.DesignerCategory("Code")]
	[Serializable]
	public class InHosPatientGroupData : DataSet
	{
		/// <summary>
		///组号
		///</summary>
		public const string H_INHOSPATIENTGROUP_GROUPID = "GROUPID";
		/// <summary>
		///病区
		///</summary>
		public const string H_INHOSPATIENTGROUP_OFFICEID = "OFFICEID";
		/// <summary>
		///病历号
		///</summary>
		public const string H_INHOSPATIENTGROUP_INHOSID = "INHOSID";
		/// <summary>
		///当前住院标志
		///</summary>
		public const string H_INHOSPATIENTGROUP_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		/// <summary>
		///入科诊断
		///</summary>
		public const string H_INHOSPATIENTGROUP_DIAGNOSEID = "DIAGNOSEID";
		/// <summary>
		///入科日期
		///</summary>
		public const string H_INHOSPATIENTGROUP_ENTERGROUPDATE = "ENTERGROUPDATE";
		/// <summary>
		///科室名
		///</summary>
		public const string H_INHOSPATIENTGROUP_OFFICE = "OFFICE";
		/// <summary>
		///科室类型
		///</summary>
		public const string H_INHOSPATIENTGROUP_OFFICETYPE = "OFFICETYPE";
		/// <summary>
		///病人姓名
		///</summary>
		public const string H_INHOSPATIENTGROUP_PATIENTNAME = "PATIENTNAME";
		/// <summary>
		///性别
		///</summary>
		public const string H_INHOSPATIENTGROUP_SEX = "SEX";
		/// <summary>
		///出生日期
		///</summary>
		public const string H_INHOSPATIENTGROUP_BIRTHDAY = "BIRTHDAY";
		/// <summary>
		///年龄
		///</summary>
		public const string H_INHOSPATIENTGROUP_AGE = "AGE";
		/// <summary>
		///身份证号
		///</summary>
		public const string H_INHOSPATIENTGROUP_CARDID = "CARDID";
		/// <summary>
		///病案号
		///</summary>
		public const string H_INHOSPATIENTGROUP_CASENUMBER = "CASENUMBER";
		/// <summary>
		///医疗安全编号
		///</summary>
		public const string H_INHOSPATIENTGROUP_MEDICARESAFETYID = "MEDICARESAFETYID";
		/// <summary>
		///病人类型
		///</summary>
		public const string H_INHOSPATIENTGROUP_SICKTYPE = "SICKTYPE";
		/// <summary>
		///医疗类别
		///</summary>
		public const string H_INHOSPATIENTGROUP_MEDICARETYPE = "MEDICARETYPE";
		/// <summary>
		///出科日期
		///</summary>
		public const string H_INHOSPATIENTGROUP_OUTGROUPDATE = "OUTGROUPDATE";
		/// <summary>
		///出科标志
		///</summary>
		public const string H_INHOSPATIENTGROUP_OUTGROUPMARK = "OUTGROUPMARK";

		/// <summary>
		/// These are scratch fields for BuildDataTables. They stay null on an instance created by
		/// deserialization.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// This constructor is used by deserialization. The schema comes from info, not from
		/// BuildDataTables.
		/// </summary>
		private InHosPatientGroupData(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		///Default constructor
		///</summary>
		public InHosPatientGroupData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{			
			// Callers look up the table with Tables["H_INHOSPATIENTGROUP"].
			table = new DataTable("H_INHOSPATIENTGROUP");
			table.Columns.Add(H_INHOSPATIENTGROUP_GROUPID, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_OFFICEID, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_INHOSID, typeof(string));
			// CURRENTINHOSMARK is an int column and is part of the key, so a row must give it a
			// value. DBNull is rejected once the key is set.
			table.Columns.Add(H_INHOSPATIENTGROUP_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_INHOSPATIENTGROUP_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_ENTERGROUPDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSPATIENTGROUP_OFFICE, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_OFFICETYPE, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_PATIENTNAME, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_SEX, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_BIRTHDAY, typeof(DateTime));
			table.Columns.Add(H_INHOSPATIENTGROUP_AGE, typeof(int));
			table.Columns.Add(H_INHOSPATIENTGROUP_CARDID, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_CASENUMBER, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_MEDICARESAFETYID, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_SICKTYPE, typeof(string));
			table.Columns.Add(H_INHOSPATIENTGROUP_MEDICARETYPE, typeof(string));
			// OUTGROUPDATE and OUTGROUPMARK are not in the key. They may stay DBNull while the
			// stay is still open.
			table.Columns.Add(H_INHOSPATIENTGROUP_OUTGROUPDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSPATIENTGROUP_OUTGROUPMARK, typeof(int));
	
			// The key order is INHOSID, CURRENTINHOSMARK, GROUPID, OFFICEID, ENTERGROUPDATE.
			// Rows.Find needs its five values in exactly this order.
			list = new ArrayList();
			col = table.Columns[H_INHOSPATIENTGROUP_INHOSID];
			list.Add(col);
			col = table.Columns[H_INHOSPATIENTGROUP_CURRENTINHOSMARK];
			list.Add(col);
			col = table.Columns[H_INHOSPATIENTGROUP_GROUPID];
			list.Add(col);
			col = table.Columns[H_INHOSPATIENTGROUP_OFFICEID];
			list.Add(col);
			// ENTERGROUPDATE is part of the key. The same patient, mark, group and office can
			// therefore hold several rows, as long as each has a different entry time.
			col = table.Columns[H_INHOSPATIENTGROUP_ENTERGROUPDATE];
			list.Add(col);
			// From here on, none of the five key columns accepts DBNull, and no two rows may share
			// all five values.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
			
		}
	}
}
