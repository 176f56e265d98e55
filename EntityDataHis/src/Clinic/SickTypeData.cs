/*
 * Defines a DataSet holding one table, D_SICKTYPE, with six string columns and a single-column
 * primary key on SICKTYPEID. The public constructor builds that schema, while the serialization
 * constructor lets DataSet restore the tables from the stream instead.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// SickTypeData 的摘要描述。
	/// </summary>
	[DesignerCategory("Code")]
	[Serializable()]
	public class SickTypeData : DataSet
	{
		#region 构造函数
		/// <summary>
		/// Runs when a serialized instance is read back. The base constructor rebuilds the tables
		/// itself, so BuildDataTables is not called here; calling it would try to add a second
		/// D_SICKTYPE table.
		/// </summary>
		private SickTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public SickTypeData() : base()
		{
			BuildDataTables();
		}

		#endregion
		#region 属性
		public const string D_SICKTYPE_SICKTYPEID = "SICKTYPEID";
		public const string D_SICKTYPE_CODENO = "CODENO";
		public const string D_SICKTYPE_SPELLNO = "SPELLNO";
		public const string D_SICKTYPE_CUSTOMNO = "CUSTOMNO";
		public const string D_SICKTYPE_STROKENO = "STROKENO";
		public const string D_SICKTYPE_SICKTYPE = "SICKTYPE";

		private DataTable	table;
		private DataColumn	col;
		private ArrayList	list;

		#endregion
		/// <summary>
		/// 初始化数据集
		/// </summary>
		private void BuildDataTables()
		{
			this.table = new DataTable("D_SICKTYPE");
			this.table.Columns.Add(D_SICKTYPE_SICKTYPEID, typeof(String));
			this.table.Columns.Add(D_SICKTYPE_CODENO, typeof(String));
			this.table.Columns.Add(D_SICKTYPE_SPELLNO, typeof(String));
			this.table.Columns.Add(D_SICKTYPE_CUSTOMNO, typeof(String));
			this.table.Columns.Add(D_SICKTYPE_STROKENO, typeof(String));
			this.table.Columns.Add(D_SICKTYPE_SICKTYPE, typeof(String));

			this.col		= table.Columns[D_SICKTYPE_SICKTYPEID];
			this.list		= new ArrayList();
			this.list.Add(this.col);
			// Setting the key makes SICKTYPEID unique and non-null. A second row with ID "1"
			// throws ConstraintException, and Rows.Find("1") looks a row up by that ID.
			this.table.PrimaryKey  = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
			this.Tables.Add(this.table);
		}
	}
}
