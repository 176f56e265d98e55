/*
 * Builds a DataSet with one table, H_INHOSRECORDCONFIG, made of three columns. FIELDNAME and
 * DISPNAME together form the primary key, and ISUSEABLE is a single-character flag. The public
 * constructor builds the schema, while the serialization constructor restores it from the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using SystemFramework.NewCommon;

namespace EntityData.His.Inpatient
{
	/// <summary>
	///住院病历配置
	///</summary>
	[System.ComponentModel.DesignerCategory("Code")]
	[Serializable]
	public class InHosRecordConfigData : DataSet
	{
		/// <summary>
		///字段名
		///</summary>
		public const string H_INHOSRECORDCONFIG_FIELDNAME = "FIELDNAME";
		/// <summary>
		///显示名称
		///</summary>
		public const string H_INHOSRECORDCONFIG_DISPNAME = "DISPNAME";
		/// <summary>
		///可用标志
		///</summary>
		public const string H_INHOSRECORDCONFIG_ISUSEABLE = "ISUSEABLE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private InHosRecordConfigData(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		///Default constructor
		///</summary>
		public InHosRecordConfigData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{			
			table = new DataTable("H_INHOSRECORDCONFIG");
			table.Columns.Add(H_INHOSRECORDCONFIG_FIELDNAME, typeof(string));
			table.Columns.Add(H_INHOSRECORDCONFIG_DISPNAME, typeof(string));
			// ISUSEABLE is typed char, so it holds exactly one character. A string of length one
			// is converted, and a longer string throws.
			table.Columns.Add(H_INHOSRECORDCONFIG_ISUSEABLE, typeof(char));
	
			// Both FIELDNAME and DISPNAME are in the key. The same FIELDNAME may appear with
			// different DISPNAME values, but the same pair may not appear twice.
			list = new ArrayList();
			col = table.Columns[H_INHOSRECORDCONFIG_FIELDNAME];
			list.Add(col);
			col = table.Columns[H_INHOSRECORDCONFIG_DISPNAME];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
			
		}
	}
}
