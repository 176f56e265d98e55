/*
 * Defines a DataSet holding table IF_SUFFERCASE, which has two Int32 columns, CASEID and REPORTID,
 * that together form the primary key. The public constructor builds the table through
 * BuildDataTables, and the serialization constructor leaves restoration to the DataSet base.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.Infection
{
	/// <summary>
	/// IF_SUFFERCASE 的摘要说明。
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class SufferCaseData : DataSet
	{
		/// <summary> 
		/// 疑似病例登记表
		/// </summary>
		public const string IF_SUFFERCASE_CASEID = "CASEID";
		public const string IF_SUFFERCASE_REPORTID = "REPORTID";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		private SufferCaseData(SerializationInfo info, StreamingContext context):base(info,context)
		{

		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public SufferCaseData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("IF_SUFFERCASE");

			table.Columns.Add(IF_SUFFERCASE_CASEID,typeof(Int32));
			table.Columns.Add(IF_SUFFERCASE_REPORTID,typeof(Int32));

			// Because the key is the pair, one CASEID may appear with several REPORTIDs, but each
			// (CASEID, REPORTID) pair must be unique and neither value may be DBNull.
			list = new ArrayList();
			col = table.Columns[IF_SUFFERCASE_CASEID];
			list.Add(col);
			col = table.Columns[IF_SUFFERCASE_REPORTID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}


	}
}
