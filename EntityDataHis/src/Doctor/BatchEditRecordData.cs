/*
 * Defines a DataSet holding one table, C_BATCHEDITRECORD, with twelve columns whose names are
 * exposed as constants for row access. The public constructor builds that table, while the
 * serialization constructor leaves table creation to DataSet's deserialization.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Typed DataSet for the C_BATCHEDITRECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class BatchEditRecordData : DataSet
	{
		#region C_BATCHEDITRECORD
		/// <summary>
		/// Each constant's value is the column name itself, and BuildDataTables reuses these
		/// constants, so the schema and the lookups stay in step.
		/// </summary>
		public const string C_BATCHEDITRECORD_INHOSID = "INHOSID";
		public const string C_BATCHEDITRECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_BATCHEDITRECORD_PARENTNO = "PARENTNO";
		public const string C_BATCHEDITRECORD_ORIBATCH = "ORIBATCH";
		public const string C_BATCHEDITRECORD_CURRENTBATCH = "CURRENTBATCH";
		public const string C_BATCHEDITRECORD_ORICONFIGMODE = "ORICONFIGMODE";
		public const string C_BATCHEDITRECORD_CURRENTCONFIGMODE = "CURRENTCONFIGMODE";
		public const string C_BATCHEDITRECORD_EDITTYPE = "EDITTYPE";
		public const string C_BATCHEDITRECORD_OPERATORID = "OPERATORID";
		public const string C_BATCHEDITRECORD_OPERATEDATE = "OPERATEDATE";
		public const string C_BATCHEDITRECORD_ACTIVESTATE = "ACTIVESTATE";
		public const string C_BATCHEDITRECORD_EXECDATE = "EXECDATE";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables, so it remains null on an instance produced by the
		/// serialization constructor.
		/// </summary>
		DataTable table = null;

		public BatchEditRecordData()
		{
			BuildDataTables();
		}

		protected BatchEditRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// CURRENTINHOSMARK and PARENTNO are the only int columns, and OPERATEDATE and EXECDATE
			// the only DateTime ones. A row value for them must convert to that type or the
			// assignment throws. Column order gives INHOSID index 0 and EXECDATE index 11 in
			// ItemArray.
			table = new DataTable("C_BATCHEDITRECORD");
			table.Columns.Add(C_BATCHEDITRECORD_INHOSID, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(C_BATCHEDITRECORD_PARENTNO, typeof(int));
			table.Columns.Add(C_BATCHEDITRECORD_ORIBATCH, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_CURRENTBATCH, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_ORICONFIGMODE, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_CURRENTCONFIGMODE, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_EDITTYPE, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_OPERATORID, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(C_BATCHEDITRECORD_ACTIVESTATE, typeof(string));
			table.Columns.Add(C_BATCHEDITRECORD_EXECDATE, typeof(DateTime));
			// The table gets no primary key and no AllowDBNull restriction, so any column may hold
			// DBNull and rows may repeat.
			Tables.Add(table);
		}
	}
}
