/*
 * Defines a DataSet with a single NH_RELATION_INFO table whose column names are exposed as
 * constants for row access. Normal construction calls BuildDataTables, which creates the table,
 * adds its nine typed columns and adds it to Tables. Deserializing goes through the protected
 * constructor instead, where the base DataSet restores the tables and BuildDataTables never runs.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the NH_RELATION_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class NHRelationInfoData : DataSet
	{
		#region NH_RELATION_INFO
		public const string NH_RELATION_INFO_IMPORTTIME = "IMPORTTIME";
		public const string NH_RELATION_INFO_ITEMIDHIS = "ITEMIDHIS";
		public const string NH_RELATION_INFO_ITEMIDMED = "ITEMIDMED";
		public const string NH_RELATION_INFO_MEDTYPE = "MEDTYPE";
		public const string NH_RELATION_INFO_OPERATORID = "OPERATORID";
		public const string NH_RELATION_INFO_PRE1 = "PRE1";
		public const string NH_RELATION_INFO_PRE2 = "PRE2";
		public const string NH_RELATION_INFO_PRE3 = "PRE3";
		public const string NH_RELATION_INFO_TRANTIME = "TRANTIME";
		#endregion

		DataTable table = null;

		public NHRelationInfoData()
		{
			BuildDataTables();
		}

		protected NHRelationInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("NH_RELATION_INFO");
			// IMPORTTIME and TRANTIME are DateTime columns, so they reject values that cannot be
			// converted to DateTime; the other seven columns are strings.
			table.Columns.Add(NH_RELATION_INFO_IMPORTTIME, typeof(DateTime));
			table.Columns.Add(NH_RELATION_INFO_ITEMIDHIS, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_ITEMIDMED, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_MEDTYPE, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_OPERATORID, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_PRE1, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_PRE2, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_PRE3, typeof(string));
			table.Columns.Add(NH_RELATION_INFO_TRANTIME, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
