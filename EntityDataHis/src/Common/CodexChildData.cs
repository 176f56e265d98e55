using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 药品规格
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CodexChildData : DataSet
	{
		/// <summary>
		/// These are the column names of T_CODEX_DETAIL, with one row per drug specification.
		/// LEECHDOMNO links a row to its parent drug.
		/// </summary>
		public const string T_CODEX_DETAIL_LEECHDOMDETAILNO = @"LEECHDOMDETAILNO";
		public const string T_CODEX_DETAIL_LEECHDOMNO = @"LEECHDOMNO";
		public const string T_CODEX_DETAIL_SPECS = @"SPECS";
		public const string T_CODEX_DETAIL_PACK = @"PACK";
		public const string T_CODEX_DETAIL_UNIT = @"UNIT";
		public const string T_CODEX_DETAIL_DOSAGEUNIT = @"DOSAGEUNIT";
		/// <summary>
		/// CHANGERATIO is stored as Int32, so fractional conversion factors cannot be held. UNITG
		/// is the Decimal factor.
		/// </summary>
		public const string T_CODEX_DETAIL_CHANGERATIO = @"CHANGERATIO";
		public const string T_CODEX_DETAIL_PRODUCTAREA = @"PRODUCTAREA";
		public const string T_CODEX_DETAIL_RATIFYNO = @"RATIFYNO";
		public const string T_CODEX_DETAIL_REGISTERBRAND = @"REGISTERBRAND";
		public const string T_CODEX_DETAIL_OUTPATIENTUNIT = @"OUTPATIENTUNIT";
		public const string T_CODEX_DETAIL_INHOSPITALUNIT = @"INHOSPITALUNIT";
		public const string T_CODEX_DETAIL_WORTH = @"WORTH";
		public const string T_CODEX_DETAIL_SOURCE = @"SOURCE";
		public const string T_CODEX_DETAIL_BARCODE = @"BARCODE";
		public const string T_CODEX_DETAIL_GMP = @"GMP";
		public const string T_CODEX_DETAIL_BUYPRICE = @"BUYPRICE";
		public const string T_CODEX_DETAIL_BID = @"BID";
		public const string T_CODEX_DETAIL_RATIO = @"RATIO";
		public const string T_CODEX_DETAIL_WHOLESALEPRICE = @"WHOLESALEPRICE";
		public const string T_CODEX_DETAIL_USAGEDOSAGE = @"USAGEDOSAGE";
		public const string T_CODEX_DETAIL_ENHANCERATIO = @"ENHANCERATIO";
		public const string T_CODEX_DETAIL_RETAILPRICE = @"RETAILPRICE";
		/// <summary>
		/// BATCHCALCULATE, STOPFLAG and SPLITTYPE are Int32 flags using 0 and 1. ISACCOUNT and
		/// ISSETVIRTUAL hold their 0/1 values as strings instead, so comparisons must use "0" and
		/// "1".
		/// </summary>
		public const string T_CODEX_DETAIL_BATCHCALCULATE = @"BATCHCALCULATE";
		public const string T_CODEX_DETAIL_TRADENAME = @"TRADENAME";
		public const string T_CODEX_DETAIL_SPELLNO = @"SPELLNO";
		public const string T_CODEX_DETAIL_ALIASNO = @"ALIASNO";
		public const string T_CODEX_DETAIL_CUSTOMNO = @"CUSTOMNO";
		public const string T_CODEX_DETAIL_MEDICARETYPE = @"MEDICARETYPE";
		public const string T_CODEX_DETAIL_EXECTYPE = @"EXECTYPE";
		public const string T_CODEX_DETAIL_SPEC = @"SPEC";
		public const string T_CODEX_DETAIL_TOPBUYPRICE = @"TOPBUYPRICE";
		public const string T_CODEX_DETAIL_TOPWHOLESALEPRICE = @"TOPWHOLESALEPRICE";
		public const string T_CODEX_DETAIL_TOPRETAILPRICE = @"TOPRETAILPRICE";
		public const string T_CODEX_DETAIL_REMARK = @"REMARK";
		public const string T_CODEX_DETAIL_PACKRETAILPRICE = @"PACKRETAILPRICE";
		public const string T_CODEX_DETAIL_NMEDICARETYPE = @"NMEDICARETYPE";
		public const string T_CODEX_DETAIL_STOPFLAG = @"STOPFLAG";
		public const string T_CODEX_DETAIL_CREATEOPERATOR = @"CREATEOPERATOR";
		public const string T_CODEX_DETAIL_CREATEDATE = @"CREATEDATE";
		public const string T_CODEX_DETAIL_EDITOPERATOR = @"EDITOPERATOR";
		public const string T_CODEX_DETAIL_EDITDATE = @"EDITDATE";
		public const string T_CODEX_DETAIL_APPENDPRICE = @"APPENDPRICE";
		public const string T_CODEX_DETAIL_ISACCOUNT = @"ISACCOUNT";
		public const string T_CODEX_DETAIL_ANTIBACTERIALLEVEL = @"ANTIBACTERIALLEVEL";
		public const string T_CODEX_DETAIL_BASICDRUGSTYPE = @"BASICDRUGSTYPE";
		public const string T_CODEX_DETAIL_ISSETVIRTUAL = @"ISSETVIRTUAL";
		public const string T_CODEX_DETAIL_SPLITTYPE = @"SPLITTYPE";
		public const string T_CODEX_DETAIL_DRUGSDDD = @"DRUGSDDD";
		public const string T_CODEX_DETAIL_UNITG = @"UNITG";
		
		/// <summary>
		/// These are construction scratch fields only.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private CodexChildData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public CodexChildData()
		{
			// Builds the 50-column schema for new instances. Deserialized instances take theirs
			// from the stream.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_CODEX_DETAIL 
			/// </summary>
			table = new DataTable(@"T_CODEX_DETAIL");
			
				/// LEECHDOMDETAILNO
				/// <summary>
				///  规格 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_LEECHDOMDETAILNO, typeof(System.String));
				
				/// LEECHDOMNO
				/// <summary>
				/// 所属药品 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_LEECHDOMNO, typeof(System.String));
				
				/// SPECS
				/// <summary>
				/// 规格 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_SPECS, typeof(System.String));
				
				/// PACK
				/// <summary>
				/// 单位体积	如250ml，则填入250
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_PACK, typeof(System.String));
				
				/// UNIT
				/// <summary>
				/// 单位 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_UNIT, typeof(System.String));
				
				/// DOSAGEUNIT
				/// <summary>
				/// 门诊药剂单位 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_DOSAGEUNIT, typeof(System.String));
				
				/// CHANGERATIO
				/// <summary>
				/// 转换系数 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_CHANGERATIO, typeof(System.Int32));
				
				/// PRODUCTAREA
				/// <summary>
				/// 生产地区 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_PRODUCTAREA, typeof(System.String));
				
				/// RATIFYNO
				/// <summary>
				/// 批准文号 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_RATIFYNO, typeof(System.String));
				
				/// REGISTERBRAND
				/// <summary>
				/// 注册商标 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_REGISTERBRAND, typeof(System.String));
				
				/// OUTPATIENTUNIT
				/// <summary>
				/// 门诊最小剂量单位	毫升（ml）、毫克（mg）、微克（μg）
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_OUTPATIENTUNIT, typeof(System.String));
				
				/// INHOSPITALUNIT
				/// <summary>
				/// 住院最小剂量单位	毫升（ml）、毫克（mg）、微克（μg）
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_INHOSPITALUNIT, typeof(System.String));
				
				/// WORTH
				/// <summary>
				/// 药品类别 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_WORTH, typeof(System.String));
				
				/// SOURCE
				/// <summary>
				/// 产地 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_SOURCE, typeof(System.String));
				
				/// BARCODE
				/// <summary>
				/// 条码 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_BARCODE, typeof(System.String));
				
				/// GMP
				/// <summary>
				/// GMP 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_GMP, typeof(System.String));
				
				/// BUYPRICE
				/// <summary>
				/// 购入价 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_BUYPRICE, typeof(System.Decimal));
				
				/// BID
				/// <summary>
				/// 招标 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_BID, typeof(System.String));
				
				/// RATIO
				/// <summary>
				/// 批零差额 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_RATIO, typeof(System.Decimal));
				
				/// WHOLESALEPRICE
				/// <summary>
				/// 批发价 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_WHOLESALEPRICE, typeof(System.Decimal));
				
				/// USAGEDOSAGE
				/// <summary>
				/// 用法用量 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_USAGEDOSAGE, typeof(System.String));
				
				/// ENHANCERATIO
				/// <summary>
				/// 加成率 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_ENHANCERATIO, typeof(System.Decimal));
				
				/// RETAILPRICE
				/// <summary>
				/// 零售价 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_RETAILPRICE, typeof(System.Decimal));
				
				/// BATCHCALCULATE
				/// <summary>
				/// 批量计算	0-否,1-是
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_BATCHCALCULATE, typeof(System.Int32));
				
				/// TRADENAME
				/// <summary>
				/// 商品名 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_TRADENAME, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 拼音码 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_SPELLNO, typeof(System.String));
				
				/// ALIASNO
				/// <summary>
				/// 别名码 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_ALIASNO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 自定义码 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_CUSTOMNO, typeof(System.String));
				
				/// MEDICARETYPE
				/// <summary>
				/// 工伤医保类别	项目类别不是中药和医疗机构制剂显示
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_MEDICARETYPE, typeof(System.String));
				
				/// EXECTYPE
				/// <summary>
				/// 执行类别	1-西药,2-中药,3-医疗机构制剂,4-材料,5-检查收费,6-治疗收费,7-放疗收费,9-其它医疗项目,10-急诊收费费目,11-中草药,12-中成药费类,20-便捷式检查收费,21-便捷式治疗收费，22-其他费用，23-手术收费费目，24-床位收费，25-护理收费，26-诊查费，31-儿童免疫接种类，32-输液收费费目，33-药水针剂收费费目，34-医院制剂收费费目，41-藏药收费项目，42-蒙药收费项目，43-彝药收费项目，44-维药收费项目，45-壮药收费项目
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_EXECTYPE, typeof(System.String));
				
				/// SPEC
				/// <summary>
				/// 规格 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_SPEC, typeof(System.String));
				
				/// TOPBUYPRICE
				/// <summary>
				/// 最高限价进价	国家基药库专用，小数点后面保留四位有效数字
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_TOPBUYPRICE, typeof(System.Decimal));
				
				/// TOPWHOLESALEPRICE
				/// <summary>
				/// 最高限价批发价	国家基药库专用，小数点后面保留四位有效数字
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_TOPWHOLESALEPRICE, typeof(System.Decimal));
				
				/// TOPRETAILPRICE
				/// <summary>
				/// 最高限价零售价	国家基药库专用，小数点后面保留四位有效数字
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_TOPRETAILPRICE, typeof(System.Decimal));
				
				/// REMARK
				/// <summary>
				/// 备注 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_REMARK, typeof(System.String));
				
				/// PACKRETAILPRICE
				/// <summary>
				/// 整包装零售价	国家基药库专用
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_PACKRETAILPRICE, typeof(System.Decimal));
				
				/// NMEDICARETYPE
				/// <summary>
				/// 新医保类别 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_NMEDICARETYPE, typeof(System.String));
				
				/// STOPFLAG
				/// <summary>
				/// 停用	0-启用,1-禁用
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_STOPFLAG, typeof(System.Int32));
				
				/// CREATEOPERATOR
				/// <summary>
				/// 建档操作员 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_CREATEOPERATOR, typeof(System.String));
				
				/// CREATEDATE
				/// <summary>
				/// 建档日期 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_CREATEDATE, typeof(System.DateTime));
				
				/// EDITOPERATOR
				/// <summary>
				/// 操作员 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_EDITOPERATOR, typeof(System.String));
				
				/// EDITDATE
				/// <summary>
				/// 操作日期 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_EDITDATE, typeof(System.DateTime));
				
				/// DRUGSDDD
				/// <summary>
				/// 药物剂量 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_DRUGSDDD, typeof(System.Decimal));
				
				/// UNITG
				/// <summary>
				/// 单位转换系数	国家基药库专用
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_UNITG, typeof(System.Decimal));
				
				/// APPENDPRICE
				/// <summary>
				/// 加价金额 	 
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_APPENDPRICE, typeof(System.Decimal));
				
				/// ISACCOUNT
				/// <summary>
				/// 进销项	0-无,1-进销项
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_ISACCOUNT, typeof(System.String));
				
				/// ANTIBACTERIALLEVEL
				/// <summary>
				/// 抗菌药物等级	特、一、二、三
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_ANTIBACTERIALLEVEL, typeof(System.String));
				
				/// BASICDRUGSTYPE
				/// <summary>
				/// 基本药物类型	基药范围标识码
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_BASICDRUGSTYPE, typeof(System.String));
				
				/// SPLITTYPE
				/// <summary>
				/// 是否拆零销售	0-不可拆零销售,1-可拆零销售
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_SPLITTYPE, typeof(System.Int32));
				
				/// ISSETVIRTUAL
				/// <summary>
				/// 是否组合药	0-否,1-是
				/// 	<summary>
				table.Columns.Add(T_CODEX_DETAIL_ISSETVIRTUAL, typeof(System.String));
			
			// The columns are added in a different order than the constants are declared; for
			// example, DRUGSDDD and UNITG come before APPENDPRICE. Code that reads by index must
			// follow the order of the Add calls, not the constants.
			list = new System.Collections.ArrayList();
			
			// LEECHDOMDETAILNO alone is the key. Several specification rows may share the same
			// LEECHDOMNO, but each specification id must be unique and non-null.
			col = table.Columns[T_CODEX_DETAIL_LEECHDOMDETAILNO];
			
			list.Add(col);
			
			// A primary key also gives Rows.Find lookups by specification id.
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table is added only after its key is set, so duplicates are rejected from the
			// first row.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
