/*
 * Builds a DataSet whose only table, M_MOBILE_EMR, has eleven columns named by the public
 * constants. The public constructor creates it, and the serialization constructor restores it from
 * the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the M_MOBILE_EMR table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MMobileEmrData : DataSet
	{
		#region M_MOBILE_EMR
		public const string M_MOBILE_EMR_INHOSID = "INHOSID";
		public const string M_MOBILE_EMR_INHOSTIMES = "INHOSTIMES";
		/// <summary>
		/// OPERAOTRID is the column name exactly as spelled; row lookups by name must use this same
		/// text.
		/// </summary>
		public const string M_MOBILE_EMR_OPERAOTRID = "OPERAOTRID";
		public const string M_MOBILE_EMR_OPERATORTIME = "OPERATORTIME";
		public const string M_MOBILE_EMR_PADCONTENT = "PADCONTENT";
		public const string M_MOBILE_EMR_PADCREATETIME = "PADCREATETIME";
		public const string M_MOBILE_EMR_PADNAMEID = "PADNAMEID";
		public const string M_MOBILE_EMR_PADPATH = "PADPATH";
		public const string M_MOBILE_EMR_PADRECORDNO = "PADRECORDNO";
		public const string M_MOBILE_EMR_PADTYPE = "PADTYPE";
		public const string M_MOBILE_EMR_MPADID = "MPADID";
		#endregion

		DataTable table = null;

		public MMobileEmrData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Does not call BuildDataTables because base deserialization already recreates
		/// M_MOBILE_EMR. Adding it again would throw DuplicateNameException.
		/// </summary>
		protected MMobileEmrData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("M_MOBILE_EMR");
			table.Columns.Add(M_MOBILE_EMR_INHOSID, typeof(string));
			// INHOSTIMES is the only int column, and OPERATORTIME and PADCREATETIME the only
			// DateTime ones. All the rest, PADCONTENT included, are strings.
			table.Columns.Add(M_MOBILE_EMR_INHOSTIMES, typeof(int));
			table.Columns.Add(M_MOBILE_EMR_OPERAOTRID, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_OPERATORTIME, typeof(DateTime));
			table.Columns.Add(M_MOBILE_EMR_PADCONTENT, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_PADCREATETIME, typeof(DateTime));
			table.Columns.Add(M_MOBILE_EMR_PADNAMEID, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_PADPATH, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_PADRECORDNO, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_PADTYPE, typeof(string));
			table.Columns.Add(M_MOBILE_EMR_MPADID, typeof(string));
			Tables.Add(table);
		}
	}
}
