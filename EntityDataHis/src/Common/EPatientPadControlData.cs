/*
 * Builds a DataSet with one empty E_PATIENTPADCONTROL table of twelve columns that mixes strings,
 * ints and DateTimes. The table is keyed jointly on INHOSID, CURRENTINHOSMARK and PADNAMEID, and
 * callers address its columns through the constants at the end.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common
{
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class EPatientPadControlData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Serialization constructor: the tables are restored from the serialized data, so the
		/// schema is not rebuilt.
		/// </summary>
		private EPatientPadControlData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public EPatientPadControlData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// E_PATIENTPADCONTROL
			//
			table = new DataTable("E_PATIENTPADCONTROL");
			
			table.Columns.Add(E_PATIENTPADCONTROL_INHOSID, typeof(string));
			// This column is typed int, so a row must store an integer here, and it also forms the
			// second part of the key.
			table.Columns.Add(E_PATIENTPADCONTROL_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(E_PATIENTPADCONTROL_PADNAMEID, typeof(string));
			table.Columns.Add(E_PATIENTPADCONTROL_PADNAME, typeof(string));
			table.Columns.Add(E_PATIENTPADCONTROL_STARTTIME, typeof(DateTime));
			table.Columns.Add(E_PATIENTPADCONTROL_ENDTIME, typeof(DateTime));
			// SPARETIME is held as text, unlike the DateTime columns on either side of it.
			table.Columns.Add(E_PATIENTPADCONTROL_SPARETIME, typeof(string));
			table.Columns.Add(E_PATIENTPADCONTROL_HINT, typeof(string));
			table.Columns.Add(E_PATIENTPADCONTROL_ISCOMPLETE, typeof(int));
			table.Columns.Add(E_PATIENTPADCONTROL_COMPLETETIME, typeof(DateTime));
			table.Columns.Add(E_PATIENTPADCONTROL_CONTROLDOCTORID, typeof(string));
			table.Columns.Add(E_PATIENTPADCONTROL_ISCONTROL, typeof(int));
			
			list = new ArrayList();
			col = table.Columns[E_PATIENTPADCONTROL_INHOSID];
			list.Add( col);
			col = table.Columns[E_PATIENTPADCONTROL_CURRENTINHOSMARK];
			list.Add( col);
			col = table.Columns[E_PATIENTPADCONTROL_PADNAMEID];
			list.Add( col);
			// Setting the key makes the three columns unique together and forbids DBNull in them,
			// and Rows.Find takes their values in this order, for example new object[] { inhosId,
			// 1, padNameId }.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			this.Tables.Add(table);
			
		}
		#endregion

		#region 局部变量声明
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

        #region // 数据列名定义
        public const string E_PATIENTPADCONTROL_INHOSID = "INHOSID";
		public const string E_PATIENTPADCONTROL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string E_PATIENTPADCONTROL_PADNAMEID = "PADNAMEID";
		public const string E_PATIENTPADCONTROL_PADNAME = "PADNAME";
		public const string E_PATIENTPADCONTROL_STARTTIME = "STARTTIME";
		public const string E_PATIENTPADCONTROL_ENDTIME = "ENDTIME";
		public const string E_PATIENTPADCONTROL_SPARETIME = "SPARETIME";
		public const string E_PATIENTPADCONTROL_HINT = "HINT";
		public const string E_PATIENTPADCONTROL_ISCOMPLETE = "ISCOMPLETE";
		public const string E_PATIENTPADCONTROL_COMPLETETIME = "COMPLETETIME";
		public const string E_PATIENTPADCONTROL_CONTROLDOCTORID = "CONTROLDOCTORID";
		public const string E_PATIENTPADCONTROL_ISCONTROL = "ISCONTROL";
        #endregion
    }
}
