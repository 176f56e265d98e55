/*
 * Defines a DataSet holding one table, F_SCHEDUL, of twenty-three columns, strings plus four
 * DateTime and two Int32 columns, keyed on COORDINATORID alone. The public constructor runs
 * BuildDataTables to add the columns, set the key and add the table to the set; the serialization
 * constructor restores them from the stream. The constants are declared in a different order from
 * the one the columns are added in, so their declarations do not give column positions.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Disjoin {
	[Serializable()]
	[DesignerCategory("Code")]
	public class SchedulData : DataSet {
		public SchedulData() {
			this.BuildDataTables();
		}
		/// <summary>
		/// Deserialization path; BuildDataTables is not called, so the schema is whatever was
		/// serialized.
		/// </summary>
		private SchedulData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string F_SCHEDUL_COORDINATORID = "COORDINATORID";
		public const string F_SCHEDUL_CALLDOCTORID = "CALLDOCTORID";
		public const string F_SCHEDUL_CALLFINISH = "CALLFINISH";
		public const string F_SCHEDUL_CALLTIME = "CALLTIME";
		public const string F_SCHEDUL_DOCTORID = "DOCTORID";
		public const string F_SCHEDUL_EXAMINENAME = "EXAMINENAME";
		public const string F_SCHEDUL_OFFICEID = "OFFICEID";
		public const string F_SCHEDUL_OPERATORID = "OPERATORID";
		public const string F_SCHEDUL_PRIORITY = "PRIORITY";
		public const string F_SCHEDUL_QUEUEDATE = "QUEUEDATE";
		public const string F_SCHEDUL_QUEUEID = "QUEUEID";
		public const string F_SCHEDUL_QUEUEORDER = "QUEUEORDER";
		public const string F_SCHEDUL_QUEUESTATE = "QUEUESTATE";
		public const string F_SCHEDUL_QUEUETIME = "QUEUETIME";
		public const string F_SCHEDUL_REGISTERCLASS = "REGISTERCLASS";
		public const string F_SCHEDUL_REGISTERID = "REGISTERID";
		public const string F_SCHEDUL_SCHEDULTYPE = "SCHEDULTYPE";
		public const string F_SCHEDUL_DIAGNOSEID = "DIAGNOSEID";
		public const string F_SCHEDUL_CANCELMARK = "CANCELMARK";
		public const string F_SCHEDUL_PATIENTNAME = "PATIENTNAME";
		public const string F_SCHEDUL_USERNAME = "USERNAME";
		public const string F_SCHEDUL_ROLE = "ROLE";
		public const string F_SCHEDUL_WORKTYPE = "WORKTYPE";
		/// <summary>
		/// Build-time scratch state, read only inside BuildDataTables.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("F_SCHEDUL");
			// Columns are added in this order, not the constants' order: CALLDOCTORID is index 0,
			// and COORDINATORID, listed first among the constants, is index 17, which is where
			// positional access such as ItemArray finds it.
			this.table.Columns.Add(F_SCHEDUL_CALLDOCTORID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_CALLFINISH, typeof(System.DateTime));
			this.table.Columns.Add(F_SCHEDUL_CALLTIME, typeof(System.DateTime));
			this.table.Columns.Add(F_SCHEDUL_DOCTORID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_EXAMINENAME, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_OFFICEID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_OPERATORID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_PRIORITY, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_QUEUEDATE, typeof(System.DateTime));
			this.table.Columns.Add(F_SCHEDUL_QUEUEID, typeof(string));
			// QUEUEORDER and CANCELMARK are Int32 and CALLFINISH, CALLTIME, QUEUEDATE and
			// QUEUETIME are DateTime; every other column takes strings.
			this.table.Columns.Add(F_SCHEDUL_QUEUEORDER, typeof(System.Int32));
			this.table.Columns.Add(F_SCHEDUL_QUEUESTATE, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_QUEUETIME, typeof(System.DateTime));
			this.table.Columns.Add(F_SCHEDUL_REGISTERCLASS, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_REGISTERID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_SCHEDULTYPE, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_DIAGNOSEID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_COORDINATORID, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_CANCELMARK, typeof(System.Int32));
			this.table.Columns.Add(F_SCHEDUL_PATIENTNAME, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_USERNAME, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_ROLE, typeof(string));
			this.table.Columns.Add(F_SCHEDUL_WORKTYPE, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[F_SCHEDUL_COORDINATORID];
			this.list.Add(this.col);
			// COORDINATORID is the only key column, so no two rows may share it and it may not be
			// null, whatever their QUEUEID or REGISTERID.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
