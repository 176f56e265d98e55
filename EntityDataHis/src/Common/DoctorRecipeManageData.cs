/*
 * Defines a typed DataSet for the DOCTORRECIPEMANAGE table, one row per USERID holding a doctor's
 * certificate numbers and prescribing rights. Its fourteen columns are of two kinds. Nine are
 * strings: the IDs, certificate numbers, the operator and several rights. Five are Int32: the
 * three IS_..._AUTHORITY columns, TOXICDRUGS and HIGHRISKDRUG. BuildDataTables, run by the public
 * constructor, adds them and keys the table on USERID, while the private constructor serves
 * deserialization.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 医生处方权表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class DoctorRecipeManageData : System.Data.DataSet
	{
		/// <summary>
		/// 用户编码
		/// </summary>
		public const string DOCTORRECIPEMANAGE_USERID = "USERID";
		/// <summary>
		/// 资格证编码
		/// </summary>
		public const string DOCTORRECIPEMANAGE_DOCTORCOMPETENCYNO = "DOCTORCOMPETENCYNO";
		/// <summary>
		/// 执业证编码
		/// </summary>
		public const string DOCTORRECIPEMANAGE_DOCTOREXECUTANTNO = "DOCTOREXECUTANTNO";
		/// <summary>
		/// 普通权
		/// </summary>
		public const string DOCTORRECIPEMANAGE_IS_PT_AUTHORITY = "IS_PT_AUTHORITY";
		/// <summary>
		/// 精麻单权
		/// </summary>
		public const string DOCTORRECIPEMANAGE_IS_JMD_AUTHORITY = "IS_JMD_AUTHORITY";
		/// <summary>
		/// 精麻二权
		/// </summary>
		public const string DOCTORRECIPEMANAGE_IS_JMDTWO_AUTHORITY = "IS_JMDTWO_AUTHORITY";
		/// <summary>
		/// 诊断及手术区分
		/// </summary>
		public const string DOCTORRECIPEMANAGE_OPERATIONDISTINCTION = "OPERATIONDISTINCTION";
		/// <summary>
		/// 经办人
		/// </summary>
		public const string DOCTORRECIPEMANAGE_OPERATOR = "OPERATOR";
		/// <summary>
		/// 批量医嘱
		/// </summary>
		public const string DOCTORRECIPEMANAGE_BATDOCTORADVICERIGHT = "BATDOCTORADVICERIGHT";
		/// <summary>
		/// 打印门诊摸板
		/// </summary>
		public const string DOCTORRECIPEMANAGE_OUTEPRTEMPLATERIGHT = "OUTEPRTEMPLATERIGHT";
		/// <summary>
		/// 抗菌药物权限
		/// </summary>
		public const string DOCTORRECIPEMANAGE_ANTIBACTERIALAUTHORITY = "ANTIBACTERIALAUTHORITY";
		/// <summary>
		/// 诊断及手术区分权限
		/// </summary>
		public const string DOCTORRECIPEMANAGE_OPERATIONDISTINCTIONVERIFY = "OPERATIONDISTINCTIONVERIFY";
		/// <summary>
		/// 剧毒药品
		/// </summary>
		public const string DOCTORRECIPEMANAGE_TOXICDRUGS = "TOXICDRUGS";
		/// <summary>
		/// 高危药品
		/// </summary>
		public const string DOCTORRECIPEMANAGE_HIGHRISKDRUG = "HIGHRISKDRUG";
		/// <summary>
		/// Working references used while BuildDataTables assembles the key; after that, nothing in
		/// this class reads them again.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		/// <summary>
		/// In the deserialization constructor, the schema, key and rows come back from the
		/// serialized DataSet, not from BuildDataTables.
		/// </summary>
		private DoctorRecipeManageData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public DoctorRecipeManageData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("DOCTORRECIPEMANAGE");
			table.Columns.Add(DOCTORRECIPEMANAGE_USERID, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_DOCTORCOMPETENCYNO, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_DOCTOREXECUTANTNO, typeof(System.String));
			// The three IS_..._AUTHORITY rights are Int32 columns, while the batch, template and
			// antibacterial rights further down are strings. Code must therefore compare each
			// column with a value of its own type: an Int32 column reads back as a boxed 1, not
			// the string "1".
			table.Columns.Add(DOCTORRECIPEMANAGE_IS_PT_AUTHORITY, typeof(System.Int32));
			table.Columns.Add(DOCTORRECIPEMANAGE_IS_JMD_AUTHORITY, typeof(System.Int32));
			table.Columns.Add(DOCTORRECIPEMANAGE_IS_JMDTWO_AUTHORITY, typeof(System.Int32));
			table.Columns.Add(DOCTORRECIPEMANAGE_OPERATIONDISTINCTION, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_OPERATOR, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_BATDOCTORADVICERIGHT, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_OUTEPRTEMPLATERIGHT, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_ANTIBACTERIALAUTHORITY, typeof(System.String));
			table.Columns.Add(DOCTORRECIPEMANAGE_OPERATIONDISTINCTIONVERIFY, typeof(System.String));
			// TOXICDRUGS and HIGHRISKDRUG are Int32 columns, like the IS_..._AUTHORITY columns.
			table.Columns.Add(DOCTORRECIPEMANAGE_TOXICDRUGS, typeof(System.Int32));
			table.Columns.Add(DOCTORRECIPEMANAGE_HIGHRISKDRUG, typeof(System.Int32));
			list = new ArrayList();
			col = table.Columns[DOCTORRECIPEMANAGE_USERID];
			list.Add(col);
			// USERID alone is the key, so each user has at most one row of rights and that column
			// cannot be null.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
