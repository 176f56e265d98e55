/*
 * Builds a DataSet with a single table, T_CODEX_COST, of eleven columns: nine strings, with ISSTOP
 * and TYPEMARK as integers. Rows are identified by the pair LEECHDOMNO and REBATEID, so one
 * LEECHDOMNO may appear once for each REBATEID. The constructor never sets CaseSensitive, so it
 * keeps its default and key comparisons ignore letter case, unlike BedFileData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common {
	/// <summary>
	/// Note:药品数据
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
    public class Codex_CostData : System.Data.DataSet
    {
        #region 表字段属性
        public const string T_CODEX_COST_ISSTOP = "ISSTOP";

        public const string T_CODEX_COST_LEECHDOMNO = "LEECHDOMNO";

        public const string T_CODEX_COST_MEDICARETYPEID = "MEDICARETYPEID";

        public const string T_CODEX_COST_REBATEID = "REBATEID";

        public const string T_CODEX_COST_SUMMERY = "SUMMERY";

        public const string T_CODEX_COST_TRADENAME = "TRADENAME";

        public const string T_CODEX_COST_UNIT = "UNIT";

        public const string T_CODEX_COST_REBATENAME = "REBATENAME";

        public const string T_CODEX_COST_MEDICARECLASS = "MEDICARECLASS";

        public const string T_CODEX_COST_SPELLNO = "SPELLNO";

        public const string T_CODEX_COST_TYPEMARK = "TYPEMARK";

		#endregion 

        /// <summary>
        /// These are used only while BuildDataTables runs and stay null after deserialization.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
		
		#region 构造和重构方法
        /// <summary>
        /// The base class rebuilds the tables, columns and key from the serialized data, so
        /// BuildDataTables is not called here.
        /// </summary>
        private Codex_CostData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        public Codex_CostData()
        {
            this.BuildDataTables();
        }
		
		/// <summary>
		/// 构建表
		/// </summary>
		private void BuildDataTables()
		{
            table = new DataTable("T_CODEX_COST");
			// ISSTOP and TYPEMARK are typed int, so a value assigned to them must convert to Int32
			// or the assignment throws.
			table.Columns.Add(T_CODEX_COST_ISSTOP, typeof(int));
			table.Columns.Add(T_CODEX_COST_LEECHDOMNO, typeof(string));
			table.Columns.Add(T_CODEX_COST_MEDICARETYPEID, typeof(string));
			table.Columns.Add(T_CODEX_COST_REBATEID, typeof(string));
			table.Columns.Add(T_CODEX_COST_SUMMERY, typeof(string));
			table.Columns.Add(T_CODEX_COST_TRADENAME, typeof(string));
			table.Columns.Add(T_CODEX_COST_UNIT, typeof(string));
			table.Columns.Add(T_CODEX_COST_REBATENAME, typeof(string));
			table.Columns.Add(T_CODEX_COST_MEDICARECLASS, typeof(string));
			table.Columns.Add(T_CODEX_COST_SPELLNO, typeof(string));
            table.Columns.Add(T_CODEX_COST_TYPEMARK, typeof(int));

            list = new ArrayList();
            col = table.Columns[T_CODEX_COST_LEECHDOMNO];
            list.Add(col);
            col = table.Columns[T_CODEX_COST_REBATEID];
            list.Add(col);

			// The key order is LEECHDOMNO then REBATEID, so Rows.Find expects new object[] {
			// leechdomNo, rebateId }. Adding a duplicate of that pair raises a
			// ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            Tables.Add(table);
		}
		
		#endregion

	}
}
