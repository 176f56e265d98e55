/*
 * Defines a typed DataSet holding one table, T_CARD_AUTHORIZATION_MODE, with an integer mode
 * number, a name, an integer usage code and four date columns kept as strings. The public
 * constructor calls BuildDataTables, which adds the columns, makes MODE_NO the primary key and
 * registers the table in Tables. The private constructor instead lets the DataSet base restore the
 * tables and rows from the serialized data. Callers refer to columns through the public name
 * constants.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// 卡使用模式表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CardAuthorizationModeData : System.Data.DataSet
	{
		/// <summary>
		/// 使用模式编号
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_MODE_NO = "MODE_NO";
		/// <summary>
		/// 使用模式名称
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_MODE_NAME = "MODE_NAME";
		/// <summary>
		/// 使用模式用途
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_MODE_USEAGE = "MODE_USEAGE";
		/// <summary>
		/// 增加日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_ADD_DT = "ADD_DT";
		/// <summary>
		/// 启用日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_USE_DT = "USE_DT";
		/// <summary>
		/// 禁用日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_CANCEL_DT = "CANCEL_DT";
		/// <summary>
		/// 删除日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_DELETE_DT = "DELETE_DT";
		/// <summary>
		/// Working references used only while BuildDataTables runs; the serialization constructor
		/// never assigns them, so after deserialization they stay null.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private CardAuthorizationModeData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public CardAuthorizationModeData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_CARD_AUTHORIZATION_MODE");
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_MODE_NO, typeof(System.Int32));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_MODE_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_MODE_USEAGE, typeof(System.Int32));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_ADD_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_USE_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_CANCEL_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_DELETE_DT, typeof(System.String));
			list = new ArrayList();
			col = table.Columns[T_CARD_AUTHORIZATION_MODE_MODE_NO];
			list.Add(col);
			// ToArray(typeof(DataColumn)) yields a typed array, so the cast succeeds. The key
			// makes MODE_NO unique and non-null, so adding a second row with the same mode number,
			// such as two rows with 1, throws a ConstraintException.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
