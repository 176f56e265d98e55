/*
 * Defines a DataSet with one table, P_LEECHDOMCHANGE, that pairs an old item number with a new one
 * and stores the name, specs and unit price for each side. The public constructor builds the
 * columns and a two-column key. The private serialization constructor leaves the schema and rows
 * to the DataSet base.
 */
namespace EntityData.His.Pharmacy
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	

	///<summary>
	///LeechdomChangeData 表示药品更换关系数据结构
	///</summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class LeechdomChangeData : DataSet
	{
		//P_LEECHDOMCHANGE表
		public const string P_LEECHDOMCHANGE_OLDLEECHDOMNO = "OLDLEECHDOMNO";
		public const string P_LEECHDOMCHANGE_NEWLEECHDOMNO = "NEWLEECHDOMNO";
		public const string P_LEECHDOMCHANGE_OLDLEECHDOMNAME = "OLDLEECHDOMNAME";
		public const string P_LEECHDOMCHANGE_NEWLEECHDOMNAME = "NEWLEECHDOMNAME";
		public const string P_LEECHDOMCHANGE_OLDLEECHDOMSPECS = "OLDLEECHDOMSPECS";
		public const string P_LEECHDOMCHANGE_NEWLEECHDOMSPECS = "NEWLEECHDOMSPECS";
		public const string P_LEECHDOMCHANGE_OLDLEECHDOMUNITPRICE = "OLDLEECHDOMUNITPRICE";
		public const string P_LEECHDOMCHANGE_NEWLEECHDOMUNITPRICE = "NEWLEECHDOMUNITPRICE";


        /// <summary>
        /// Build-time scratch state. After construction, table refers to the same object as
        /// Tables[0].
        /// </summary>
        private DataTable table = null;
        private DataColumn col = null;
        private System.Collections.ArrayList list;

        /// <summary>
        ///  绑定DataSet
        ///</summary>
        ///<param name="info">SerializationInfo</param>
        ///<param name="context">StreamingContext</param>
        private LeechdomChangeData(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
		
		///<summary>
		///LeechdomChangeData构造函数
		///</summary>
		public LeechdomChangeData () 
		{
			BuildDataTables();
		}

		/// <summary>
		/// 初始化DataSet结构（根据LeechdomChangeData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables () 
		{			
			// 
			// P_LEECHDOMCHANGE
			// 
			table = new DataTable("P_LEECHDOMCHANGE");
			table.Columns.Add(P_LEECHDOMCHANGE_OLDLEECHDOMNO, typeof(System.String));
			table.Columns.Add(P_LEECHDOMCHANGE_NEWLEECHDOMNO, typeof(System.String));
			table.Columns.Add(P_LEECHDOMCHANGE_OLDLEECHDOMNAME, typeof(System.String));
			table.Columns.Add(P_LEECHDOMCHANGE_NEWLEECHDOMNAME, typeof(System.String));
			table.Columns.Add(P_LEECHDOMCHANGE_OLDLEECHDOMSPECS, typeof(System.String));
			table.Columns.Add(P_LEECHDOMCHANGE_NEWLEECHDOMSPECS, typeof(System.String));
			// The old and new unit prices are Decimal, so price comparisons between the two sides
			// are exact.
			table.Columns.Add(P_LEECHDOMCHANGE_OLDLEECHDOMUNITPRICE, typeof(System.Decimal));
			table.Columns.Add(P_LEECHDOMCHANGE_NEWLEECHDOMUNITPRICE, typeof(System.Decimal));
			
			// The key combines OLDLEECHDOMNO and NEWLEECHDOMNO, so an old number may map to
			// several new ones. For example, rows (A,B) and (A,C) can both exist, but a second
			// (A,B) throws ConstraintException.
			list = new System.Collections.ArrayList();
			col = table.Columns[P_LEECHDOMCHANGE_OLDLEECHDOMNO];
			list.Add(col);
			col = table.Columns[P_LEECHDOMCHANGE_NEWLEECHDOMNO];
			list.Add(col);
			// Rows.Find needs new object[] { old, new } in this key order. Both columns become
			// non-null.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			Tables.Add(table);
		}

	}
}
