/*
 * Defines a DataSet holding one table, C_APPLYDRAWLEECHDOM, with twelve columns whose names are
 * published as constants. Callers can then read and write rows without literal strings. The public
 * constructor builds the table, while the serialization constructor only hands off to DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Typed DataSet for the C_APPLYDRAWLEECHDOM table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ApplyDrawLeechdomData : DataSet
	{
		#region C_APPLYDRAWLEECHDOM
		/// <summary>
		/// Each constant equals its column name, and BuildDataTables uses the same constants, so
		/// changing one changes both the schema and every lookup that goes through it.
		/// </summary>
		public const string C_APPLYDRAWLEECHDOM_APPLYID = "APPLYID";
		public const string C_APPLYDRAWLEECHDOM_LEECHDOMTYPE = "LEECHDOMTYPE";
		public const string C_APPLYDRAWLEECHDOM_SENDMARK = "SENDMARK";
		public const string C_APPLYDRAWLEECHDOM_STARTTIME = "STARTTIME";
		public const string C_APPLYDRAWLEECHDOM_ENDTIME = "ENDTIME";
		public const string C_APPLYDRAWLEECHDOM_EXECPHARMACYID = "EXECPHARMACYID";
		public const string C_APPLYDRAWLEECHDOM_OFFICEID = "OFFICEID";
		public const string C_APPLYDRAWLEECHDOM_APPLYPERSONID = "APPLYPERSONID";
		public const string C_APPLYDRAWLEECHDOM_APPLYTIME = "APPLYTIME";
		public const string C_APPLYDRAWLEECHDOM_FLOORNUM = "FLOORNUM";
		public const string C_APPLYDRAWLEECHDOM_REMARK = "REMARK";
		public const string C_APPLYDRAWLEECHDOM_ISURGENCY = "ISURGENCY";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables; on an instance created by deserialization it stays null,
		/// and the table is reached through Tables.
		/// </summary>
		DataTable table = null;

		public ApplyDrawLeechdomData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// DataSet's own deserialization supplies the tables from info; BuildDataTables is not
		/// called here.
		/// </summary>
		protected ApplyDrawLeechdomData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Column order fixes the ItemArray positions, with APPLYID at index 0 and ISURGENCY at
			// index 11. STARTTIME, ENDTIME and APPLYTIME are DateTime columns, so values stored in
			// them must be DateTime or convertible to it.
			table = new DataTable("C_APPLYDRAWLEECHDOM");
			table.Columns.Add(C_APPLYDRAWLEECHDOM_APPLYID, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_LEECHDOMTYPE, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_SENDMARK, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_STARTTIME, typeof(DateTime));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_ENDTIME, typeof(DateTime));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_EXECPHARMACYID, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_OFFICEID, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_APPLYPERSONID, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_APPLYTIME, typeof(DateTime));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_FLOORNUM, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_REMARK, typeof(string));
			table.Columns.Add(C_APPLYDRAWLEECHDOM_ISURGENCY, typeof(string));
			// No primary key or null rule is set, so duplicate rows and DBNull values are
			// accepted.
			Tables.Add(table);
		}
	}
}
