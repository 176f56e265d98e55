/*
 * Defines a typed DataSet for the outpatient charging master table D_GATHERING_MASTER, whose rows
 * are keyed by GATHERINGID together with OPERATORID. The table has thirty-nine columns: three
 * DateTime columns, seven string columns for IDs and invoice numbers, five Int32 counts of
 * invoices, voids, rejects, reprints and returns, and twenty-four Decimal money totals. The public
 * constructor calls BuildDataTables to add them and set the composite key. The private constructor
 * lets DataSet deserialization rebuild the table instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// 门诊收费主表
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class GatheringMasterData : System.Data.DataSet
	{
		/// <summary>
		/// 诊金
		/// </summary>
		public const string D_GATHERING_MASTER_DIAGNOSISMONEY = "DIAGNOSISMONEY";
		/// <summary>
		/// 终止时间
		/// </summary>
		public const string D_GATHERING_MASTER_ENDDATE = "ENDDATE";
		/// <summary>
		/// 终止发票号
		/// </summary>
		public const string D_GATHERING_MASTER_ENDINVOICE = "ENDINVOICE";
		/// <summary>
		/// 收取ID
		/// </summary>
		public const string D_GATHERING_MASTER_GATHERINGID = "GATHERINGID";
		/// <summary>
		/// 冲销金额
		/// </summary>
		public const string D_GATHERING_MASTER_HANGMONEY = "HANGMONEY";
		/// <summary>
		/// 自付
		/// </summary>
		public const string D_GATHERING_MASTER_INFACTMONEY = "INFACTMONEY";
		/// <summary>
		/// 发票次数
		/// </summary>
		public const string D_GATHERING_MASTER_INVOICECOUNT = "INVOICECOUNT";
		/// <summary>
		/// 发票段
		/// </summary>
		public const string D_GATHERING_MASTER_INVOICESEGMENT = "INVOICESEGMENT";
		/// <summary>
		/// 作废次数
		/// </summary>
		public const string D_GATHERING_MASTER_NULLITYCOUNT = "NULLITYCOUNT";
		/// <summary>
		/// 作废发票号
		/// </summary>
		public const string D_GATHERING_MASTER_NULLITYINVOICE = "NULLITYINVOICE";
		/// <summary>
		/// 作废金额
		/// </summary>
		public const string D_GATHERING_MASTER_NULLITYMONEY = "NULLITYMONEY";
		/// <summary>
		/// 作废结算数
		/// </summary>
		public const string D_GATHERING_MASTER_NULLITYPAYMENT = "NULLITYPAYMENT";
		/// <summary>
		/// 操作时间
		/// </summary>
		public const string D_GATHERING_MASTER_OPERATEDATE = "OPERATEDATE";
		/// <summary>
		/// 收费员ID
		/// </summary>
		public const string D_GATHERING_MASTER_OPERATORID = "OPERATORID";
		/// <summary>
		/// 实际现金
		/// </summary>
		public const string D_GATHERING_MASTER_PAYMENTMONEY = "PAYMENTMONEY";
		/// <summary>
		/// 个人
		/// </summary>
		public const string D_GATHERING_MASTER_PERSONMONEY = "PERSONMONEY";
		/// <summary>
		/// 统筹
		/// </summary>
		public const string D_GATHERING_MASTER_PLANMONEY = "PLANMONEY";
		/// <summary>
		/// POS冲销
		/// </summary>
		public const string D_GATHERING_MASTER_POSHANG = "POSHANG";
		/// <summary>
		/// POS刷卡
		/// </summary>
		public const string D_GATHERING_MASTER_POSMONEY = "POSMONEY";
		/// <summary>
		/// POS结算数
		/// </summary>
		public const string D_GATHERING_MASTER_POSPAYMENT = "POSPAYMENT";
		/// <summary>
		/// 优惠金额
		/// </summary>
		public const string D_GATHERING_MASTER_REBATEMONEY = "REBATEMONEY";
		/// <summary>
		/// 挂号费
		/// </summary>
		public const string D_GATHERING_MASTER_REGISTERMONEY = "REGISTERMONEY";
		/// <summary>
		/// 废弃发票次数
		/// </summary>
		public const string D_GATHERING_MASTER_REJECTCOUNT = "REJECTCOUNT";
		/// <summary>
		/// 打印次数
		/// </summary>
		public const string D_GATHERING_MASTER_REPRINTCOUNT = "REPRINTCOUNT";
		/// <summary>
		/// 退费次数
		/// </summary>
		public const string D_GATHERING_MASTER_RETURNCOUNT = "RETURNCOUNT";
		/// <summary>
		/// 退费发票
		/// </summary>
		public const string D_GATHERING_MASTER_RETURNINVOICE = "RETURNINVOICE";
		/// <summary>
		/// 退费金额
		/// </summary>
		public const string D_GATHERING_MASTER_RETURNMONEY = "RETURNMONEY";
		/// <summary>
		/// 退结算数
		/// </summary>
		public const string D_GATHERING_MASTER_RETURNPAYMENT = "RETURNPAYMENT";
		/// <summary>
		/// 开始时间
		/// </summary>
		public const string D_GATHERING_MASTER_STARTDATE = "STARTDATE";
		/// <summary>
		/// 开始发票号
		/// </summary>
		public const string D_GATHERING_MASTER_STARTINVOICE = "STARTINVOICE";
		/// <summary>
		/// 药品费
		/// </summary>
		public const string D_GATHERING_MASTER_STUFFMONEY = "STUFFMONEY";
		/// <summary>
		/// 附加冲销金额
		/// </summary>
		public const string D_GATHERING_MASTER_SUBJOINHANG = "SUBJOINHANG";
		/// <summary>
		/// 附加实收
		/// </summary>
		public const string D_GATHERING_MASTER_SUBJOINMONEY = "SUBJOINMONEY";
		/// <summary>
		/// 附加结算数
		/// </summary>
		public const string D_GATHERING_MASTER_SUBJOINPAYMENT = "SUBJOINPAYMENT";
		/// <summary>
		/// 4305 交易金额
		/// </summary>
		public const string D_GATHERING_MASTER_CARDPAY = "CARDPAY";
		/// <summary>
		/// 不发票医嘱金额
		/// </summary>
		public const string D_GATHERING_MASTER_NOPRINTMONEY = "NOPRINTMONEY";
		/// <summary>
		/// 不发票自费医嘱金额
		/// </summary>
		public const string D_GATHERING_MASTER_NOPRINTSELFMONEY = "NOPRINTSELFMONEY";
		/// <summary>
		/// 长期计划
		/// </summary>
		public const string D_GATHERING_MASTER_CHRONICPLAN = "CHRONICPLAN";
		/// <summary>
		/// 备用金额（预约挂号开单冲销）
		/// </summary>
		public const string D_GATHERING_MASTER_BESPEAKMONEY = "BESPEAKMONEY";
		/// <summary>
		/// Working references for BuildDataTables only: table is the single table added to Tables,
		/// while col and list collect the key columns before they are turned into an array.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		/// <summary>
		/// This is the serialization constructor. The DataSet base restores the thirty-nine
		/// columns, the key and the rows from the stored data, so BuildDataTables is skipped and
		/// the three working fields stay null.
		/// </summary>
		private GatheringMasterData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public GatheringMasterData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			// The table can be fetched from the set as Tables["D_GATHERING_MASTER"].
			table = new System.Data.DataTable("D_GATHERING_MASTER");
			// Money totals use Decimal, so sums of charges, refunds and voids stay exact in base
			// ten; for example, 12.30 + 0.10 gives 12.40 with no binary rounding.
			table.Columns.Add(D_GATHERING_MASTER_DIAGNOSISMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_ENDDATE, typeof(System.DateTime));
			table.Columns.Add(D_GATHERING_MASTER_ENDINVOICE, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_GATHERINGID, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_HANGMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_INFACTMONEY, typeof(System.Decimal));
			// Counts are Int32 columns: INVOICECOUNT here, and NULLITYCOUNT, REJECTCOUNT,
			// REPRINTCOUNT and RETURNCOUNT below.
			table.Columns.Add(D_GATHERING_MASTER_INVOICECOUNT, typeof(System.Int32));
			// Invoice identifiers (segment, start, end, void and return invoices) are strings, so
			// leading zeros are kept as entered and sorting compares text.
			table.Columns.Add(D_GATHERING_MASTER_INVOICESEGMENT, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_NULLITYCOUNT, typeof(System.Int32));
			table.Columns.Add(D_GATHERING_MASTER_NULLITYINVOICE, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_NULLITYMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_NULLITYPAYMENT, typeof(System.Decimal));
			// OPERATEDATE, STARTDATE and ENDDATE are the only DateTime columns in this table.
			table.Columns.Add(D_GATHERING_MASTER_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(D_GATHERING_MASTER_OPERATORID, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_PAYMENTMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_PERSONMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_PLANMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_POSHANG, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_POSMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_POSPAYMENT, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_REBATEMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_REGISTERMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_REJECTCOUNT, typeof(System.Int32));
			table.Columns.Add(D_GATHERING_MASTER_REPRINTCOUNT, typeof(System.Int32));
			table.Columns.Add(D_GATHERING_MASTER_RETURNCOUNT, typeof(System.Int32));
			table.Columns.Add(D_GATHERING_MASTER_RETURNINVOICE, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_RETURNMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_RETURNPAYMENT, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_STARTDATE, typeof(System.DateTime));
			table.Columns.Add(D_GATHERING_MASTER_STARTINVOICE, typeof(System.String));
			table.Columns.Add(D_GATHERING_MASTER_STUFFMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_SUBJOINHANG, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_SUBJOINMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_SUBJOINPAYMENT, typeof(System.Decimal));
			// Column ordinals follow the order of the Add calls, so code that reads by index sees
			// DIAGNOSISMONEY at 0, CARDPAY at 34 and BESPEAKMONEY last at 38.
			table.Columns.Add(D_GATHERING_MASTER_CARDPAY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_NOPRINTMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_NOPRINTSELFMONEY, typeof(System.Decimal));
			// CHRONICPLAN is a Decimal column like the amounts around it.
			table.Columns.Add(D_GATHERING_MASTER_CHRONICPLAN, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_MASTER_BESPEAKMONEY, typeof(System.Decimal));
			list = new ArrayList();
			// The key columns are looked up with the same constants used to add them, so these
			// lookups find the columns created above.
			col = table.Columns[D_GATHERING_MASTER_GATHERINGID];
			list.Add(col);
			col = table.Columns[D_GATHERING_MASTER_OPERATORID];
			list.Add(col);
			// With this composite key, rows with GATHERINGID 'G1' for operators 'A' and 'B' may
			// both exist, but a second 'G1'/'A' row throws a ConstraintException. Both key columns
			// become non-null.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			// The table is added last, so its key is already in force when the set is filled or
			// merged.
			Tables.Add(table);
		}

	}
}
