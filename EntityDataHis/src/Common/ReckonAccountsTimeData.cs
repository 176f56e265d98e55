/*
 * Builds a DataSet with one table, T_RECKONACCOUNTS_TIME, whose five columns are named by the
 * constants below. Unlike the keyed tables, it sets no primary key.
 */
using System;
using System.Data;
using System.Xml.Serialization; 

namespace EntityData.His.Common
{
	/// <summary>
	/// ReckonAccountsTimeData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ReckonAccountsTimeData : DataSet
	{
		#region private variables


		private DataTable table;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores the table from serialized data, so the schema is not
		/// rebuilt.
		/// </summary>
		private ReckonAccountsTimeData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public ReckonAccountsTimeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("T_RECKONACCOUNTS_TIME");
        
			table.Columns.Add(T_RECKONACCOUNTS_TIME_OPERATORID, typeof(string));
			table.Columns.Add(T_RECKONACCOUNTS_TIME_STARTTIME, typeof(DateTime));
			table.Columns.Add(T_RECKONACCOUNTS_TIME_ENDTIME, typeof(DateTime));
			table.Columns.Add(T_RECKONACCOUNTS_TIME_RECKONACCOUNTSTYPE, typeof(string));
			table.Columns.Add(T_RECKONACCOUNTS_TIME_ACCOUNTMARK, typeof(int));
			
			// With no primary key, duplicate rows are accepted, and Rows.Find throws
			// MissingPrimaryKeyException; lookups must use Select or a scan instead.
			this.Tables.Add(table);
		}
		#endregion

		public const string T_RECKONACCOUNTS_TIME_OPERATORID= "OPERATORID";
		public const string T_RECKONACCOUNTS_TIME_STARTTIME= "STARTTIME";
		public const string T_RECKONACCOUNTS_TIME_ENDTIME= "ENDTIME";
		public const string T_RECKONACCOUNTS_TIME_RECKONACCOUNTSTYPE= "RECKONACCOUNTSTYPE";
		public const string T_RECKONACCOUNTS_TIME_ACCOUNTMARK= "ACCOUNTMARK";
	}
}
