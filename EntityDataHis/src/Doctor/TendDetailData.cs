/*
 * Builds an empty DataSet with one table, C_TENDDETAIL, made of twenty-nine typed columns named by
 * the public constants and keyed on TENDDETAILID alone. The public constructor runs
 * BuildDataTables, which adds the columns, sets the single-column key and then registers the table
 * in Tables. An instance created by the serialization constructor gets its table from the DataSet
 * base, and its private fields are not set.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Each row is one record. Only the key column rejects DBNull, so every other cell stays DBNull
	/// until it is assigned.
	/// </summary>
	[Serializable()]
	[DesignerCategory("Code")]
	public class TendDetailData : DataSet
	{
		#region <表数据库字段>
		public const string C_TENDDETAIL_INHOSID = "INHOSID";		// 住院流水号
		public const string C_TENDDETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";		// 当前住院标志
		public const string C_TENDDETAIL_TENDTIME = "TENDTIME";		// 护理时间
		public const string C_TENDDETAIL_HEAT = "HEAT";		// 体温
		public const string C_TENDDETAIL_PULSE = "PULSE";		// 脉搏
		public const string C_TENDDETAIL_BREATH = "BREATH";		// 呼吸
		public const string C_TENDDETAIL_PHYTEMPERATURE = "PHYTEMPERATURE";		// 辅助体温
		public const string C_TENDDETAIL_HEARTFREQ = "HEARTFREQ";		// 心率
		public const string C_TENDDETAIL_ASSISBREATH = "ASSISBREATH";		// 辅助呼吸
		public const string C_TENDDETAIL_TENDDATE = "TENDDATE";		// 护理日期
		public const string C_TENDDETAIL_TEMPBREATH = "TEMPASSISBREATH";		// 物理方式体温
		public const string C_TENDDETAIL_NOTE = "NOTE";		// 备注
		public const string C_TENDDETAIL_INNAME = "INNAME";		// 入量
		public const string C_TENDDETAIL_INMEASURE = "INMEASURE";		// 入量(数值)
		public const string C_TENDDETAIL_OUTNAME = "OUTNAME";		// 出量
		public const string C_TENDDETAIL_OUTMEASURE = "OUTMEASURE";		// 出量(数值)
		public const string C_TENDDETAIL_ILLNESSOBEVERANDNURSEEFFECT = "ILLNESSOBEVERANDNURSEEFFECT";		// 病情观察及护理效果
		public const string C_TENDDETAIL_BLOODPRESSURE = "BLOODPRESSURE";		// 血压
		public const string C_TENDDETAIL_BLOODSUGAR = "BLOODSUGAR";		// 血糖
		public const string C_TENDDETAIL_OPERATORID = "OPERATORID";		// 操作员
		public const string C_TENDDETAIL_SATURATION = "SATURATION";		// 血氧饱和度
		public const string C_TENDDETAIL_TENDDETAILID = "TENDDETAILID";		// 护理流水号
		public const string C_TENDDETAIL_CONSCIOUSNESS = "CONSCIOUSNESS";		// 意识
		public const string C_TENDDETAIL_COLORCHARACTER = "COLORCHARACTER";		// 面色
		public const string C_TENDDETAIL_INHALEOXYGEN = "INHALEOXYGEN";		// 吸氧(升/分钟)
		public const string C_TENDDETAIL_INHALEOXYGENMODE = "INHALEOXYGENMODE";		// 吸氧方式
		public const string C_TENDDETAIL_CUTISCIRCS = "CUTISCIRCS";		// 皮肤
		public const string C_TENDDETAIL_TENDMANAGE = "TENDMANAGE";		// 护理记录
		public const string C_TENDDETAIL_PAINDEGREE = "PAINDEGREE";		// 疼痛度
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private TendDetailData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public TendDetailData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			table = new System.Data.DataTable("C_TENDDETAIL");
			table.Columns.Add(C_TENDDETAIL_INHOSID, typeof(string));
			table.Columns.Add(C_TENDDETAIL_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(C_TENDDETAIL_TENDTIME, typeof(string));
			// The readings here are decimal columns, so assigning a value that cannot be stored as
			// decimal, such as arbitrary text, makes the DataRow setter throw ArgumentException.
			table.Columns.Add(C_TENDDETAIL_HEAT, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_PULSE, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_BREATH, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_PHYTEMPERATURE, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_HEARTFREQ, typeof(decimal));
			// ASSISBREATH is int, unlike the decimal BREATH column, so fractional values are not
			// stored as they are.
			table.Columns.Add(C_TENDDETAIL_ASSISBREATH, typeof(int));
			table.Columns.Add(C_TENDDETAIL_TENDDATE, typeof(DateTime));
			table.Columns.Add(C_TENDDETAIL_TEMPBREATH, typeof(string));
			table.Columns.Add(C_TENDDETAIL_NOTE, typeof(string));
			table.Columns.Add(C_TENDDETAIL_INNAME, typeof(string));
			table.Columns.Add(C_TENDDETAIL_INMEASURE, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_OUTNAME, typeof(string));
			table.Columns.Add(C_TENDDETAIL_OUTMEASURE, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_ILLNESSOBEVERANDNURSEEFFECT, typeof(string));
			// BLOODPRESSURE, BLOODSUGAR and SATURATION are string columns, so any text is accepted
			// and the table sorts them as text rather than as numbers.
			table.Columns.Add(C_TENDDETAIL_BLOODPRESSURE, typeof(string));
			table.Columns.Add(C_TENDDETAIL_BLOODSUGAR, typeof(string));
			table.Columns.Add(C_TENDDETAIL_OPERATORID, typeof(string));
			table.Columns.Add(C_TENDDETAIL_SATURATION, typeof(string));
			table.Columns.Add(C_TENDDETAIL_TENDDETAILID, typeof(string));
			table.Columns.Add(C_TENDDETAIL_CONSCIOUSNESS, typeof(string));
			table.Columns.Add(C_TENDDETAIL_COLORCHARACTER, typeof(string));
			table.Columns.Add(C_TENDDETAIL_INHALEOXYGEN, typeof(decimal));
			table.Columns.Add(C_TENDDETAIL_INHALEOXYGENMODE, typeof(string));
			table.Columns.Add(C_TENDDETAIL_CUTISCIRCS, typeof(string));
			table.Columns.Add(C_TENDDETAIL_TENDMANAGE, typeof(string));
			table.Columns.Add(C_TENDDETAIL_PAINDEGREE, typeof(string));

			#endregion

			#region <设置主键表与唯一约束表>
			list = new ArrayList();
			// TENDDETAILID alone forms the key: it must be non-null and unique, so Rows.Find takes
			// a single value. Two rows for the same INHOSID and TENDDATE can coexist as long as
			// their TENDDETAILID values differ.
			col = table.Columns[C_TENDDETAIL_TENDDETAILID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			#endregion

			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
