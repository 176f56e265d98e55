/*
 * Builds a serializable DataSet holding one table, H_LEAVEHOS_SELFBALANCE, with ten typed columns
 * (decimal, Int32, DateTime and string). The table has a two-column primary key made of INHOSID
 * and CURRENTINHOSMARK. The public constructor creates this schema through BuildDataTables, and
 * the private constructor passes serialized data to the base DataSet instead.
 */
#region


using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;


#endregion
namespace EntityData.His.Inpatient
{
	/// <summary>
	///		Summary description for H_LEAVEHOS_SELFBALANCEData.
	/// </summary> 
	[Serializable, DesignerCategoryAttribute("Code")]
	public class H_LEAVEHOS_SELFBALANCEData: DataSet
	{
		public const String H_LEAVEHOS_SELFBALANCE_ACCOUTPAY="ACCOUTPAY";
		public const String H_LEAVEHOS_SELFBALANCE_CURRENTINHOSMARK="CURRENTINHOSMARK";
		public const String H_LEAVEHOS_SELFBALANCE_INHOSDATE="INHOSDATE";
		public const String H_LEAVEHOS_SELFBALANCE_INHOSID="INHOSID";
		public const String H_LEAVEHOS_SELFBALANCE_LEAVEHOSDATE="LEAVEHOSDATE";
		public const String H_LEAVEHOS_SELFBALANCE_MARK="MARK";
		public const String H_LEAVEHOS_SELFBALANCE_PATINENTNAME="PATINENTNAME";
		public const String H_LEAVEHOS_SELFBALANCE_SECONDDURG="SECONDDURG";
		public const String H_LEAVEHOS_SELFBALANCE_SELFDURG="SELFDURG";
		public const String H_LEAVEHOS_SELFBALANCE_SUPERSCALEFEE="SUPERSCALEFEE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// H_LEAVEHOS_SELFBALANCEData constructor.
		/// </summary>
		private H_LEAVEHOS_SELFBALANCEData(SerializationInfo info, StreamingContext context) : base(info, context)
		{			
		}
		public H_LEAVEHOS_SELFBALANCEData()
		{
			BuildDataTables();
		}


		private void BuildDataTables()
		{
			//构建表
			//the definition of table
			this.table = new DataTable("H_LEAVEHOS_SELFBALANCE");
			// Columns are added in alphabetical order, which fixes their ordinals: ACCOUTPAY is 0,
			// CURRENTINHOSMARK 1, INHOSID 3 and SUPERSCALEFEE 9. Code that fills rows by position,
			// such as Rows.Add with an object array, must supply values in this order.
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_ACCOUTPAY,typeof(decimal));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_CURRENTINHOSMARK,typeof(Int32));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_INHOSDATE,typeof(System.DateTime));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_INHOSID,typeof(string));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_LEAVEHOSDATE,typeof(System.DateTime));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_MARK,typeof(string));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_PATINENTNAME,typeof(string));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_SECONDDURG,typeof(decimal));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_SELFDURG,typeof(decimal));
			this.table.Columns.Add(H_LEAVEHOS_SELFBALANCE_SUPERSCALEFEE,typeof(decimal));
	

			//创建索引
			this.list = new ArrayList();
			this.col = this.table.Columns[H_LEAVEHOS_SELFBALANCE_INHOSID];
			this.list.Add(this.col);
			this.col = this.table.Columns[H_LEAVEHOS_SELFBALANCE_CURRENTINHOSMARK];
			this.list.Add(this.col);

			// The key is the pair, in the order INHOSID then CURRENTINHOSMARK. Rows ("A", 1) and
			// ("A", 2) may coexist, but a second ("A", 1) throws a ConstraintException. Rows.Find
			// takes new object[] { "A", 1 }, and both columns become non-null.
			this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
			this.Tables.Add(this.table);			
		}

	}
}
