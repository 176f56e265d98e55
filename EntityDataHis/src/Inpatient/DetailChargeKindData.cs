/*
 * Builds a DataSet with one table, H_DETAILCHARGEKIND, of four string columns and one Int32
 * column. Its key is made of four of those columns, so a row is unique only as a combination. The
 * public constructor builds the schema. The private serialization constructor leaves it to the
 * DataSet base reading the stream.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Inpatient
{
	[DesignerCategoryAttribute("Code"), Serializable()]
	public class DetailChargeKindData: DataSet
	{
		#region 常量定义
		/// <summary>类别ID</summary>
		public const string H_DETAILCHARGEKIND_CHARGEKINDID = "CHARGEKINDID";
		/// <summary>当前病案标志</summary>
		public const string H_DETAILCHARGEKIND_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		/// <summary>明细账户ID</summary>
		public const string H_DETAILCHARGEKIND_DETAILACCOUNTID = "DETAILACCOUNTID";
		/// <summary>病人住院ID</summary>
		public const string H_DETAILCHARGEKIND_INHOSID = "INHOSID";
		/// <summary>项目ID</summary>
		public const string H_DETAILCHARGEKIND_ITEMID = "ITEMID";

		#endregion

		#region 私有变量

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		#endregion

		private DetailChargeKindData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public DetailChargeKindData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_DETAILCHARGEKIND");
			table.Columns.Add(H_DETAILCHARGEKIND_CHARGEKINDID, typeof(System.String)); 
			// This is the only non-string column, so values stored here must convert to Int32.
			table.Columns.Add(H_DETAILCHARGEKIND_CURRENTINHOSMARK, typeof(System.Int32)); 
			table.Columns.Add(H_DETAILCHARGEKIND_DETAILACCOUNTID, typeof(System.String)); 
			table.Columns.Add(H_DETAILCHARGEKIND_INHOSID, typeof(System.String)); 
			table.Columns.Add(H_DETAILCHARGEKIND_ITEMID, typeof(System.String)); 
                        
			#region 主键
                                                
			// The key columns are added in this order, which differs from the column order:
			// INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, ITEMID. Rows.Find with an object array
			// expects its values in this same order.
			list = new ArrayList();
			col = table.Columns[H_DETAILCHARGEKIND_INHOSID];
			list.Add(col);
			col = table.Columns[H_DETAILCHARGEKIND_CURRENTINHOSMARK];
			list.Add(col);
			col = table.Columns[H_DETAILCHARGEKIND_DETAILACCOUNTID];
			list.Add(col);
			col = table.Columns[H_DETAILCHARGEKIND_ITEMID];
			list.Add(col);
			// CHARGEKINDID is not in the key. Two rows sharing INHOSID, CURRENTINHOSMARK,
			// DETAILACCOUNTID and ITEMID clash even if their CHARGEKINDID differs. All four key
			// columns become non-nullable.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
                                                
			#endregion

			base.Tables.Add(table);
		}
	}
}
