/*
 * Defines the in-memory schema for consumable items used in operations, as a DataSet holding one
 * table, O_OPERATIONGOODS. The public constructor runs BuildDataTables, which adds nine columns
 * named by the constants above (seven strings and two int counts) and keys the table on
 * OPERATIONGOODSNO. The serialization constructor skips that step, so the base DataSet's
 * deserialization supplies the table instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Operation
{
	/// <summary>
	/// 操作耗材表数据集
	/// </summary>
	[Serializable]
	[DesignerCategory("Code")]
	public class OperationGoodsData: DataSet
	{
		#region CONSTS
		/// <summary>
		/// 编码标识
		/// </summary>
		public const string O_OPERATIONGOODS_CODENO = "CODENO";
		/// <summary>
		/// 拼音码
		/// </summary>
		public const string O_OPERATIONGOODS_SPELLNO = "SPELLNO";
		/// <summary>
		/// 五笔码
		/// </summary>
		public const string O_OPERATIONGOODS_STROKENO = "STROKENO";
		/// <summary>
		/// 自定义码
		/// </summary>
		public const string O_OPERATIONGOODS_CUSTOMNO = "CUSTOMNO";
		/// <summary>
		/// 名称
		/// </summary>
		public const string O_OPERATIONGOODS_GOODSNAME = "GOODSNAME";
		/// <summary>
		/// 主索引
		/// </summary>
		public const string O_OPERATIONGOODS_OPERATIONGOODSNO = "OPERATIONGOODSNO";
		/// <summary>
		/// 手术室用量
		/// </summary>
		public const string O_OPERATIONGOODS_BEFORESNUM = "BEFORESNUM";
		/// <summary>
		/// 护士站用量
		/// </summary>
		public const string O_OPERATIONGOODS_AFTERSNUM = "AFTERSNUM";
		/// <summary>
		/// 收费项目类别
		/// </summary>
		public const string O_OPERATIONGOODS_TYPE = "TYPE";
		#endregion

        /// <summary>
        /// These are scratch references used while the schema is built; afterwards they keep
        /// pointing at the table, the key column and the key list.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// This serialization constructor does not call BuildDataTables, so the table and key come
        /// from the serialized data; adding a second table with the same name would throw a
        /// DuplicateNameException.
        /// </summary>
        private OperationGoodsData(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
        }
	    /// <summary>
	    /// 操作耗材表
	    /// </summary>
		public OperationGoodsData()
		{
			this.BuildDataTables();
		}
            
        private void BuildDataTables()
        {
            table = new DataTable("O_OPERATIONGOODS");
			table.Columns.Add(O_OPERATIONGOODS_CODENO,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_SPELLNO,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_STROKENO,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_CUSTOMNO,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_GOODSNAME,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_OPERATIONGOODSNO,typeof(string));
			table.Columns.Add(O_OPERATIONGOODS_BEFORESNUM,typeof(int));
			table.Columns.Add(O_OPERATIONGOODS_AFTERSNUM,typeof(int));
			table.Columns.Add(O_OPERATIONGOODS_TYPE,typeof(string));

			// Setting PrimaryKey makes OPERATIONGOODSNO unique and non-null, so adding a row whose
			// number already exists throws a ConstraintException.
			list = new ArrayList();
            col = table.Columns[O_OPERATIONGOODS_OPERATIONGOODSNO];
            list.Add(col);
			// ToArray(typeof(DataColumn)) is needed because PrimaryKey takes a DataColumn[], and
			// the untyped ArrayList would otherwise give object[].
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // The table is added only after its columns and key are set, so the DataSet receives
            // it fully built.
            this.Tables.Add(table);
        }
	}
}
