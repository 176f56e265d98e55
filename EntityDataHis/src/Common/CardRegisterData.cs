/*
 * Defines a typed DataSet for the card registration table T_CARDREGISTER, with start and end card
 * numbers held as strings, an integer ID and a registration DateTime. The public constructor
 * builds the four columns and keys the table on ID through BuildDataTables. The private
 * constructor is the DataSet deserialization path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 卡登记表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CardRegisterData : System.Data.DataSet
	{
		/// <summary>
		/// 终止卡编号
		/// </summary>
		public const string T_CARDREGISTER_ENDCARDID = "ENDCARDID";
		/// <summary>
		/// 主键ID
		/// </summary>
		public const string T_CARDREGISTER_ID = "ID";
		/// <summary>
		/// 操作日期
		/// </summary>
		public const string T_CARDREGISTER_REGISTERDATE = "REGISTERDATE";
		/// <summary>
		/// 起始卡编号
		/// </summary>
		public const string T_CARDREGISTER_STARTCARDID = "STARTCARDID";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private CardRegisterData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public CardRegisterData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_CARDREGISTER");
			// Card numbers are strings, so a range from STARTCARDID to ENDCARDID compares as text:
			// "9" sorts after "10".
			table.Columns.Add(T_CARDREGISTER_ENDCARDID, typeof(System.String));
			table.Columns.Add(T_CARDREGISTER_ID, typeof(System.Int32));
			table.Columns.Add(T_CARDREGISTER_REGISTERDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARDREGISTER_STARTCARDID, typeof(System.String));
			list = new ArrayList();
			col = table.Columns[T_CARDREGISTER_ID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
