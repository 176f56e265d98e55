/*
 * Builds a DataSet with one table, T_CARD_TYPES, whose columns are defined in code. The public
 * constructor calls BuildDataTables, which adds every column, makes TYPE_NO the primary key and
 * then attaches the table to the DataSet. The serialization constructor skips that step and lets
 * the DataSet base rebuild the tables from the stream. The string constants hold the exact column
 * names, so callers index rows with them instead of literals.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.CardClubManager {
#region CardTypesData
[Serializable]
[DesignerCategory("Code")]
public class CardTypesData : DataSet  {
	public const string T_CARD_TYPES_TYPE_NO = "TYPE_NO";
	public const string T_CARD_TYPES_TYPE_NAME = "TYPE_NAME";
	public const string T_CARD_TYPES_FEES = "FEES";
	public const string T_CARD_TYPES_INTERNAL_AUDITING = "INTERNAL_AUDITING";
	public const string T_CARD_TYPES_INTERNAL_AUDITING_NAME = "INTERNAL_AUDITING_NAME";
	public const string T_CARD_TYPES_USEFUL_LIFE = "USEFUL_LIFE";
	public const string T_CARD_TYPES_USEFUL_LIFE_UNIT = "USEFUL_LIFE_UNIT";
	public const string T_CARD_TYPES_INITIAL_COST = "INITIAL_COST";
	public const string T_CARD_TYPES_IS_SET_PWD = "IS_SET_PWD";
	public const string T_CARD_TYPES_IS_SET_PWD_C = "IS_SET_PWD_C";
	public const string T_CARD_TYPES_ACTIVE_CONDITION = "ACTIVE_CONDITION";
	public const string T_CARD_TYPES_ACTIVE_CONDITION_C = "ACTIVE_CONDITION_C";
	public const string T_CARD_TYPES_CREATE_DT = "CREATE_DT";
	public const string T_CARD_TYPES_ACTIVE_DT = "ACTIVE_DT";
	public const string T_CARD_TYPES_FIRE_DT = "FIRE_DT";
	
	public const string T_CARD_TYPES_KIND="CARDKIND";
	public const string T_CARD_TYPES_IS_FEECHARGING_CARD="IS_FEECHARGING_CARD";
	public const string T_CARD_TYPES_IS_FEECHARGING_CARD_C="IS_FEECHARGING_CARD_C";

	/// <summary>
	/// Scratch references used only while BuildDataTables runs. The deserialization constructor
	/// never sets them, so after a round trip they stay null.
	/// </summary>
	private DataTable table;
	private DataColumn col;
	private ArrayList list;

	private CardTypesData(SerializationInfo info, StreamingContext context) : base(info ,context) {		
	}
	public CardTypesData () {
		BuildDataTables();
	}

	#region private void BuildDataTables() 建立数据表。
	private void BuildDataTables ()	{
		#region T_CARD_TYPES
		table = new DataTable("T_CARD_TYPES");
			table.Columns.Add(T_CARD_TYPES_TYPE_NO,typeof(int)); // 类型编号
			table.Columns.Add(T_CARD_TYPES_TYPE_NAME,typeof(string)); // 类型名称
			table.Columns.Add(T_CARD_TYPES_INTERNAL_AUDITING,typeof(int)); // 是否需要内部审批|0:需要 1:不需要
			table.Columns.Add(T_CARD_TYPES_INTERNAL_AUDITING_NAME,typeof(string)); // 内部审批人名称
			table.Columns.Add(T_CARD_TYPES_FEES,typeof(decimal)); // 办卡费用
			table.Columns.Add(T_CARD_TYPES_USEFUL_LIFE,typeof(int)); // 有效期|0:不限
			table.Columns.Add(T_CARD_TYPES_USEFUL_LIFE_UNIT,typeof(string)); // 期限单位
			table.Columns.Add(T_CARD_TYPES_INITIAL_COST,typeof(string)); // 初始费用
			table.Columns.Add(T_CARD_TYPES_IS_SET_PWD,typeof(int)); // 是否设置密码
		table.Columns.Add(T_CARD_TYPES_IS_SET_PWD_C,typeof(string)); // 是否设置密码_C
			table.Columns.Add(T_CARD_TYPES_ACTIVE_CONDITION,typeof(int)); // 激活条件|1:普通会员缴费后,演示是否直接进行激活
		table.Columns.Add(T_CARD_TYPES_ACTIVE_CONDITION_C,typeof(string)); // 激活条件_C
			table.Columns.Add(T_CARD_TYPES_CREATE_DT,typeof(DateTime)); // 创建时间
			table.Columns.Add(T_CARD_TYPES_ACTIVE_DT,typeof(DateTime)); // 激活时间
			table.Columns.Add(T_CARD_TYPES_FIRE_DT,typeof(DateTime)); // 到期时间
			table.Columns.Add(T_CARD_TYPES_IS_FEECHARGING_CARD,typeof(int)); // 是否收费卡片
			table.Columns.Add(T_CARD_TYPES_IS_FEECHARGING_CARD_C,typeof(string)); // 是否收费卡片_C
		
		table.Columns.Add(T_CARD_TYPES_KIND,typeof(int));//类型1为就医卡2为会员
		// This column has no constant, so code reading it must use the literal. It sits beside
		// CARDKIND the same way each *_C text column sits beside its int column.
		table.Columns.Add("CARDKIND_C",typeof(string));//类型1为就医卡2为会员	

		list = new ArrayList();
		col = table.Columns[T_CARD_TYPES_TYPE_NO];
		list.Add(col);
		
		// Setting the key adds a unique constraint and disallows DBNull on TYPE_NO. A second row
		// with the same type number, or a row with no number, throws when added. Rows.Find(typeNo)
		// looks rows up by this column.
		table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		
		this.Tables.Add(table);
		#endregion
	}
	#endregion
}
#endregion
}
