/*
 * Defines a typed DataSet for the saving-mode table T_CARD_AUTHORIZATION_SAVEMODE, shaped like the
 * authorization-mode set. It has an integer key column SAVINGMODE, a SAVING_NAME text column, an
 * integer MODE_USEAGE and four date columns held as strings. Construction runs BuildDataTables to
 * add the columns, set the key and attach the table. Deserialization goes through the private
 * constructor and leaves the schema to the DataSet base.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// 卡储蓄模式表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CardSaveModeData : System.Data.DataSet
	{
		/// <summary>
		/// 储蓄模式号
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_MODE_NO = "SAVINGMODE";
		/// <summary>
		/// 储蓄模式名称
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_MODE_NAME = "SAVING_NAME";
		/// <summary>
		/// 储蓄模式用途
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_MODE_USEAGE = "MODE_USEAGE";
		/// <summary>
		/// 增加日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_ADD_DT = "ADD_DT";
		/// <summary>
		/// 启用日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_USE_DT = "USE_DT";
		/// <summary>
		/// 禁用日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_MODE_CANCEL_DT = "CANCEL_DT";
		/// <summary>
		/// 删除日期
		/// </summary>
		public const string T_CARD_AUTHORIZATION_SAVEMODE_DELETE_DT = "DELETE_DT";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		/// <summary>
		/// BuildDataTables is not called here because the base already restores the saved table;
		/// adding the table again would clash on its name.
		/// </summary>
		private CardSaveModeData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public CardSaveModeData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_CARD_AUTHORIZATION_SAVEMODE");
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_MODE_NO, typeof(System.Int32));
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_MODE_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_MODE_USEAGE, typeof(System.Int32));
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_ADD_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_USE_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_MODE_CANCEL_DT, typeof(System.String));
			table.Columns.Add(T_CARD_AUTHORIZATION_SAVEMODE_DELETE_DT, typeof(System.String));
			list = new ArrayList();
			col = table.Columns[T_CARD_AUTHORIZATION_SAVEMODE_MODE_NO];
			list.Add(col);
			// SAVINGMODE becomes the sole key, so it must be set and distinct in every row, and
			// Rows.Find takes a single integer value.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
