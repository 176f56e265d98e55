/*
 * Defines a typed DataSet for the H_CHARGE_TYPE table, with an integer CHARGETYPEID key plus six
 * text columns for a code number, pinyin, custom and stroke lookup codes, the charge type and a
 * spare mark. BuildDataTables, called from the public constructor, adds the columns in that order
 * and sets the key. The private constructor lets the DataSet base rebuild the table when the set
 * is deserialized.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 挂号费附表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class ChargeTypeData : System.Data.DataSet
	{
		/// <summary>
		/// ID
		/// </summary>
		public const string H_CHARGE_TYPE_CHARGETYPEID = "CHARGETYPEID";
		/// <summary>
		/// No
		/// </summary>
		public const string H_CHARGE_TYPE_CODENO = "CODENO";
		/// <summary>
		/// 拼音
		/// </summary>
		public const string H_CHARGE_TYPE_SPELLNO = "SPELLNO";
		/// <summary>
		/// 自定义码
		/// </summary>
		public const string H_CHARGE_TYPE_CUSTOMNO = "CUSTOMNO";
		/// <summary>
		/// 笔划
		/// </summary>
		public const string H_CHARGE_TYPE_STROKENO = "STROKENO";
		/// <summary>
		/// 挂号类型
		/// </summary>
		public const string H_CHARGE_TYPE_CHARGETYPE = "CHARGETYPE";
		/// <summary>
		/// 备用标志
		/// </summary>
		public const string H_CHARGE_TYPE_MARK = "MARK";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private ChargeTypeData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public ChargeTypeData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("H_CHARGE_TYPE");
			// CHARGETYPEID is added first, so it sits at ordinal 0 and is the single value
			// Rows.Find expects.
			table.Columns.Add(H_CHARGE_TYPE_CHARGETYPEID, typeof(System.Int32));
			table.Columns.Add(H_CHARGE_TYPE_CODENO, typeof(System.String));
			table.Columns.Add(H_CHARGE_TYPE_SPELLNO, typeof(System.String));
			table.Columns.Add(H_CHARGE_TYPE_CUSTOMNO, typeof(System.String));
			table.Columns.Add(H_CHARGE_TYPE_STROKENO, typeof(System.String));
			table.Columns.Add(H_CHARGE_TYPE_CHARGETYPE, typeof(System.String));
			table.Columns.Add(H_CHARGE_TYPE_MARK, typeof(System.String));
			list = new ArrayList();
			col = table.Columns[H_CHARGE_TYPE_CHARGETYPEID];
			list.Add(col);
			// With the key in place, loading two rows that share a CHARGETYPEID throws a
			// ConstraintException, and a row without one is rejected as null.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
