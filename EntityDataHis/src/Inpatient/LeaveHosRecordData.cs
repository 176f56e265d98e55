/*
 * Defines a DataSet holding one table, H_LEAVEHOS_RECORD, built on construction with 57 typed
 * columns and a primary key made of INHOSID and CURRENTINHOSMARK. Public string constants carry
 * the column names; callers index rows with them, and BuildDataTables adds columns under the same
 * constants. Because the constants are const, their values are copied into calling assemblies at
 * compile time, so renaming a column means rebuilding those callers as well. The public
 * constructor runs BuildDataTables once. The serialization constructor skips it and relies on the
 * base DataSet to restore the tables from the serialized information.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// LeaveHosRecordData 基数据实体类，用于存储记录数据
	/// </summary>
	[Serializable]	
	[DesignerCategory("Code")]
	public class LeaveHosRecordData : System.Data.DataSet
	{
		#region Constructor
		/// <summary>
		/// LeaveHosRecordData 实体类的构造函数
		/// </summary>
		public LeaveHosRecordData()
		{
			// Runs before the instance is returned, so every object made with this constructor
			// starts with the H_LEAVEHOS_RECORD table present, its key set and no rows.
			BuildDataTables();
		}
		#endregion

		#region Private constructor
			/// <summary>
			/// 从指定的序列化信息与上下文反序列化二进制或SOAP格式对象
			/// </summary>
			/// <param name="info"></param>
			/// <param name="context"></param>
			private LeaveHosRecordData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
			{
			}
		#endregion
		#region Private Member Variables

		/// <summary>
		/// Refers to the same DataTable object that the Tables collection holds, so columns or rows
		/// changed through either are seen by both.
		/// </summary>
		private System.Data.DataTable table;
		//主键列集合
		private ArrayList list;
		/// <summary>
		/// Working slot that BuildDataTables reassigns to each key column before adding it to the
		/// list; once construction ends it refers to CURRENTINHOSMARK, the last key column.
		/// </summary>
		private System.Data.DataColumn col;
		#endregion

		#region 构造方法

		#endregion

		#region "H_LEAVEHOS_RECORD" DataTable 常量定义

			#region 字段入院日期的常量定义

			/// <summary>
			/// 字段入院日期的常量定义 列名:"ENTERHOSDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSDATE = "ENTERHOSDATE";

			#endregion //列入院日期 ENTERHOSDATE

			#region 字段入院原始单号码类型的常量定义

			/// <summary>
			/// 字段入院原始单号码类型的常量定义 列名:"LINKMODE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LINKMODE = "LINKMODE";

			#endregion //列入院原始单号码类型 LINKMODE

			#region 字段联系电话的常量定义

			/// <summary>
			/// 字段联系电话的常量定义 列名:"RELATIONTELEPHONE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_RELATIONTELEPHONE = "RELATIONTELEPHONE";

			#endregion //列联系电话 RELATIONTELEPHONE

			#region 字段主治医师编码的常量定义

			/// <summary>
			/// 字段主治医师编码的常量定义 列名:"CHARGEDOCTORID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CHARGEDOCTORID = "CHARGEDOCTORID";

			#endregion //列主治医师编码 CHARGEDOCTORID

			#region 字段主治医师的常量定义

			/// <summary>
			/// 字段主治医师的常量定义 列名:"CHARGEDOCTOR"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CHARGEDOCTOR = "CHARGEDOCTOR";

			#endregion //列主治医师 CHARGEDOCTOR

			#region 字段入院诊断的常量定义

			/// <summary>
			/// 字段入院诊断的常量定义 列名:"ENTERHOSDIAGNOSEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSDIAGNOSEID = "ENTERHOSDIAGNOSEID";

			#endregion //列入院诊断 ENTERHOSDIAGNOSEID

			#region 字段入院方式 1普通2急诊3会诊4其它的常量定义

			/// <summary>
			/// 字段入院方式 1普通2急诊3会诊4其它的常量定义 列名:"ENTERMODE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERMODE = "ENTERMODE";

			#endregion //列入院方式 1普通2急诊3会诊4其它 ENTERMODE

			#region 字段入科日期的常量定义

			/// <summary>
			/// 字段入科日期的常量定义 列名:"ENTEROFFICEDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTEROFFICEDATE = "ENTEROFFICEDATE";

			#endregion //列入科日期 ENTEROFFICEDATE

			#region 字段床位编码的常量定义

			/// <summary>
			/// 字段床位编码的常量定义 列名:"OFFICEBEDID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_OFFICEBEDID = "OFFICEBEDID";

			#endregion //列床位编码 OFFICEBEDID

			#region 字段入科病床日期的常量定义

			/// <summary>
			/// 字段入科病床日期的常量定义 列名:"BEDDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_BEDDATE = "BEDDATE";

			#endregion //列入科病床日期 BEDDATE

			#region 字段住院押金的常量定义

			/// <summary>
			/// 字段住院押金的常量定义 列名:"ADVANCEMONEY"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ADVANCEMONEY = "ADVANCEMONEY";

			#endregion //列住院押金 ADVANCEMONEY

			#region 字段入院登记号码的常量定义

			/// <summary>
			/// 字段入院登记号码的常量定义 列名:"INHOSTRACK"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSTRACK = "INHOSTRACK";

			#endregion //列入院登记号码 INHOSTRACK

			#region 字段总消费金额的常量定义

			/// <summary>
			/// 字段总消费金额的常量定义 列名:"TOTALCONSUMEMONEY"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_TOTALCONSUMEMONEY = "TOTALCONSUMEMONEY";

			#endregion //列总消费金额 TOTALCONSUMEMONEY

			#region 字段结算余额的常量定义

			/// <summary>
			/// 字段结算余额的常量定义 列名:"BALANCEMONEY"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_BALANCEMONEY = "BALANCEMONEY";

			#endregion //列结算余额 BALANCEMONEY

			#region 字段接诊医师编码的常量定义

			/// <summary>
			/// 字段接诊医师编码的常量定义 列名:"CLINICDOCTORID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CLINICDOCTORID = "CLINICDOCTORID";

			#endregion //列接诊医师编码 CLINICDOCTORID

			#region 字段介绍人的常量定义

			/// <summary>
			/// 字段介绍人的常量定义 列名:"INTRODUCER"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INTRODUCER = "INTRODUCER";

			#endregion //列介绍人 INTRODUCER

			#region 字段折让后金额的常量定义

			/// <summary>
			/// 字段折让后金额的常量定义 列名:"AFTERABATEMOENY"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_AFTERABATEMOENY = "AFTERABATEMOENY";

			#endregion //列折让后金额 AFTERABATEMOENY

			#region 字段担保人编码的常量定义

			/// <summary>
			/// 字段担保人编码的常量定义 列名:"CAUTIONERID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CAUTIONERID = "CAUTIONERID";

			#endregion //列担保人编码 CAUTIONERID

			#region 字段入院目的编码的常量定义

			/// <summary>
			/// 字段入院目的编码的常量定义 列名:"INHOSPURPOSEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSPURPOSEID = "INHOSPURPOSEID";

			#endregion //列入院目的编码 INHOSPURPOSEID

			#region 字段住院次数的常量定义

			/// <summary>
			/// 字段住院次数的常量定义 列名:"INHOSTIMES"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSTIMES = "INHOSTIMES";

			#endregion //列住院次数 INHOSTIMES

			#region 字段住院状态标记的常量定义

			/// <summary>
			/// 字段住院状态标记的常量定义 列名:"INHOSSTATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSSTATE = "INHOSSTATE";

			#endregion //列住院状态标记 INHOSSTATE

			#region 字段母亲病例号的常量定义

			/// <summary>
			/// 字段母亲病例号的常量定义 列名:"MOTHERID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_MOTHERID = "MOTHERID";

			#endregion //列母亲病例号 MOTHERID

			#region 字段年龄的常量定义

			/// <summary>
			/// 字段年龄的常量定义 列名:"AGE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_AGE = "AGE";

			#endregion //列年龄 AGE

			#region 字段年龄单位的常量定义

			/// <summary>
			/// 字段年龄单位的常量定义 列名:"AGEUNIT"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_AGEUNIT = "AGEUNIT";

			#endregion //列年龄单位 AGEUNIT

			#region 字段入院办理人编码的常量定义

			/// <summary>
			/// 字段入院办理人编码的常量定义 列名:"ENTERHOSOPERATORID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSOPERATORID = "ENTERHOSOPERATORID";

			#endregion //列入院办理人编码 ENTERHOSOPERATORID

			#region 字段出院诊断名称的常量定义

			/// <summary>
			/// 字段出院诊断名称的常量定义 列名:"LEAVEHOSDIAGNOSEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LEAVEHOSDIAGNOSEID = "LEAVEHOSDIAGNOSEID";

			#endregion //列出院诊断名称 LEAVEHOSDIAGNOSEID

			#region 字段出院方式 1正常2死亡 3截止4其它的常量定义

			/// <summary>
			/// 字段出院方式 1正常2死亡 3截止4其它的常量定义 列名:"LEAVEHOSMODE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LEAVEHOSMODE = "LEAVEHOSMODE";

			#endregion //列出院方式 1正常2死亡 3截止4其它 LEAVEHOSMODE

			#region 字段入院办理时间的常量定义

			/// <summary>
			/// 字段入院办理时间的常量定义 列名:"ENTERHOSTRANSACTDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSTRANSACTDATE = "ENTERHOSTRANSACTDATE";

			#endregion //列入院办理时间 ENTERHOSTRANSACTDATE

			#region 字段出院日期的常量定义

			/// <summary>
			/// 字段出院日期的常量定义 列名:"LEAVEHOSDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LEAVEHOSDATE = "LEAVEHOSDATE";

			#endregion //列出院日期 LEAVEHOSDATE

			#region 字段病人性质 1正常3新生儿4死亡的常量定义

			/// <summary>
			/// 字段病人性质 1正常3新生儿4死亡的常量定义 列名:"MARK"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_MARK = "MARK";

			#endregion //列病人性质 1正常3新生儿4死亡 MARK

			#region 字段住院天数的常量定义

			/// <summary>
			/// 字段住院天数的常量定义 列名:"INHOSDAYS"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSDAYS = "INHOSDAYS";

			#endregion //列住院天数 INHOSDAYS

			#region 字段出院办理人编码的常量定义

			/// <summary>
			/// 字段出院办理人编码的常量定义 列名:"LEAVEHOSOPERATORID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LEAVEHOSOPERATORID = "LEAVEHOSOPERATORID";

			#endregion //列出院办理人编码 LEAVEHOSOPERATORID

			#region 字段出院办理时间的常量定义

			/// <summary>
			/// 字段出院办理时间的常量定义 列名:"LEAVEHOSTRANSACTDATE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LEAVEHOSTRANSACTDATE = "LEAVEHOSTRANSACTDATE";

			#endregion //列出院办理时间 LEAVEHOSTRANSACTDATE

			#region 字段住院流水号的常量定义

			/// <summary>
			/// 字段住院流水号的常量定义 列名:"INHOSID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSID = "INHOSID";

			#endregion //列住院流水号 INHOSID

			#region 字段当前住院标记的常量定义

			/// <summary>
			/// 字段当前住院标记的常量定义 列名:"CURRENTINHOSMARK"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";

			#endregion //列当前住院标记 CURRENTINHOSMARK

			#region 字段住院诊断的常量定义

			/// <summary>
			/// 字段住院诊断的常量定义 列名:"DIAGNOSEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_DIAGNOSEID = "DIAGNOSEID";

			#endregion //列住院诊断 DIAGNOSEID

			#region 字段病历号的常量定义

			/// <summary>
			/// 字段病历号的常量定义 列名:"CASEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CASEID = "CASEID";

			#endregion //列病历号 CASEID

			#region 字段费用类别的常量定义

			/// <summary>
			/// 字段费用类别的常量定义 列名:"FEETYPEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_FEETYPEID = "FEETYPEID";

			#endregion //列费用类别 FEETYPEID

			#region 字段病种描述的常量定义

			/// <summary>
			/// 字段病种描述的常量定义 列名:"SICKTYPEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_SICKTYPEID = "SICKTYPEID";

			#endregion //列病种描述 SICKTYPEID

			#region 字段入院科室编码的常量定义

			/// <summary>
			/// 字段入院科室编码的常量定义 列名:"ENTERHOSOFFICEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";

			#endregion //列入院科室编码 ENTERHOSOFFICEID

			#region 字段联系人名称的常量定义

			/// <summary>
			/// 字段联系人名称的常量定义 列名:"LINKMAN"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LINKMAN = "LINKMAN";

			#endregion //列联系人名称 LINKMAN

			#region 字段联系人关系的常量定义

			/// <summary>
			/// 字段联系人关系的常量定义 列名:"RELATION"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_RELATION = "RELATION";

			#endregion //列联系人关系 RELATION

			#region 字段入科科室编码的常量定义

			/// <summary>
			/// 字段入科科室编码的常量定义 列名:"INHOSOFFICEID"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSOFFICEID = "INHOSOFFICEID";

			#endregion //列入科科室编码 INHOSOFFICEID

			#region 字段科室名称的常量定义

			/// <summary>
			/// 字段科室名称的常量定义 列名:"INHOSOFFICE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_INHOSOFFICE = "INHOSOFFICE";

			#endregion //列科室名称 INHOSOFFICE

			#region 字段病人地址的常量定义

			/// <summary>
			/// 字段病人地址的常量定义 列名:"ADDRESS"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ADDRESS = "ADDRESS";

			#endregion //列病人地址 ADDRESS

			#region 字段联系人邮编的常量定义

			/// <summary>
			/// 字段联系人邮编的常量定义 列名:"RELATIONPOSTCODE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_RELATIONPOSTCODE = "RELATIONPOSTCODE";

			#endregion //列联系人邮编 RELATIONPOSTCODE

			#region 字段可支付费用的常量定义

			/// <summary>
			/// 字段可支付费用的常量定义 列名:"CHARGEFEE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CHARGEFEE = "CHARGEFEE";

			#endregion //列可支付费用 CHARGEFEE

			#region 字段支票付款的常量定义

			/// <summary>
			/// 字段支票付款的常量定义 列名:"CHEQUEFEE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CHEQUEFEE = "CHEQUEFEE";

			#endregion //列支票付款 CHEQUEFEE

			#region 字段可用信用额度的常量定义

			/// <summary>
			/// 字段可用信用额度的常量定义 列名:"LIMITFUND"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_LIMITFUND = "LIMITFUND";

			#endregion //列可用信用额度 LIMITFUND

			#region 字段费用类别描述的常量定义

			/// <summary>
			/// 字段费用类别描述的常量定义 列名:"FEETYPE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_FEETYPE = "FEETYPE";

			#endregion //列费用类别描述 FEETYPE

			#region 字段担保人名称的常量定义

			/// <summary>
			/// 字段担保人名称的常量定义 列名:"CAUTIONER"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CAUTIONER = "CAUTIONER";

			#endregion //列担保人名称 CAUTIONER

			#region 字段接诊医师名称的常量定义

			/// <summary>
			/// 字段接诊医师名称的常量定义 列名:"CLINICDOCTOR"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CLINICDOCTOR = "CLINICDOCTOR";

			#endregion //列接诊医师名称 CLINICDOCTOR

			#region 字段入院诊断描述的常量定义

			/// <summary>
			/// 字段入院诊断描述的常量定义 列名:"ENTERHOSDIAGNOSE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSDIAGNOSE = "ENTERHOSDIAGNOSE";

			#endregion //列入院诊断描述 ENTERHOSDIAGNOSE

			#region 字段入院科室描述的常量定义

			/// <summary>
			/// 字段入院科室描述的常量定义 列名:"ENTERHOSOFFICE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_ENTERHOSOFFICE = "ENTERHOSOFFICE";

			#endregion //列入院科室描述 ENTERHOSOFFICE

			#region 字段付费方式编码的常量定义

			/// <summary>
			/// 字段付费方式编码的常量定义 列名:"PAYMODE"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_PAYMODE = "PAYMODE";

			#endregion //列付费方式编码 PAYMODE

			#region 字段合同单位编码的常量定义

			/// <summary>
			/// 字段合同单位编码的常量定义 列名:"CHARGEKIND"
			/// </summary>
			public const string H_LEAVEHOS_RECORD_CHARGEKIND = "CHARGEKIND";

			#endregion //列合同单位编码 CHARGEKIND

			#region 字段病人姓名的常量定义

			/// <summary>
			/// 字段病人姓名的常量定义 列名:"PATIENTNAME"
			/// </summary>
			public const string T_PATIENT_INFO_PATIENTNAME = "PATIENTNAME";

			#endregion //列病人姓名 PATIENTNAME

            #region 字段是否异地医保的常量定义

            /// <summary>
            /// 字段是否异地医保的常量定义 列名:"ISNOTMEDINSURANCE"
            /// </summary>
            public const string H_LEAVEHOS_RECORD_ISNOTMEDINSURANCE = "ISNOTMEDINSURANCE";


            #endregion //列是否异地医保 ISNOTMEDINSURANCE
 
            
            #region 字段上级医师编码的常量定义

            /// <summary>
            /// 字段上级医师编码的常量定义 列名:"SUPDOCTORID"
            /// </summary>
            public const string H_INHOS_RECORD_SUPDOCTORID = "SUPDOCTORID";

            #endregion //列上级医师编码 SUPDOCTORID

            #region 字段主任医师编码的常量定义

            /// <summary>
            /// 字段主任医师编码的常量定义 列名:"DIRECTORDOCTORID"
            /// </summary>
            public const string H_INHOS_RECORD_DIRECTORDOCTORID = "DIRECTORDOCTORID";

            #endregion //列主任医师编码 DIRECTORDOCTORID

            #region 字段责任护士编码的常量定义

            /// <summary>
            /// 字段责任护士编码的常量定义 列名:"DUTYNURSEID"
            /// </summary>
            public const string H_INHOS_RECORD_DUTYNURSEID = "DUTYNURSEID";

            #endregion //列责任护士编码 DUTYNURSEID

            #region 字段状态的常量定义

            /// <summary>
            /// 字段状态的常量定义 列名:"STATUS"
            /// </summary>
            public const string H_INHOS_RECORD_STATUS = "STATUS";

            #endregion //列状态 STATUS
            #endregion 

            #region Private Function

        /// <summary>
        /// Builds the schema in three steps: create the named table, add each column with its CLR
        /// type, then set the primary key and attach the table. The key lookups must come after the
        /// columns, because Columns[name] returns null for a name the table does not yet have.
        /// Attaching the table last means the set only ever holds it fully built.
        /// </summary>
        private void BuildDataTables()
		{
			// H_LEAVEHOS_RECORD
			table = new DataTable("H_LEAVEHOS_RECORD");
			// The DateTime columns, here and below, are not in the key, so each of them accepts
			// DBNull.Value as well as a DateTime; a row may leave any date unset.
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSDATE,typeof(System.DateTime));
			table.Columns.Add(H_LEAVEHOS_RECORD_LINKMODE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_RELATIONTELEPHONE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CHARGEDOCTORID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CHARGEDOCTOR,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSDIAGNOSEID,typeof(string));
			// ENTERMODE is typed string although its listed codes are digits, so finding an
			// emergency admission means comparing with "2", not the number 2.
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERMODE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTEROFFICEDATE,typeof(System.DateTime));
			table.Columns.Add(H_LEAVEHOS_RECORD_OFFICEBEDID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_BEDDATE,typeof(System.DateTime));
			// Money columns use decimal, which keeps cents exact: 500.10 minus 200.05 gives
			// exactly 300.05, with no binary rounding drift when amounts are summed.
			table.Columns.Add(H_LEAVEHOS_RECORD_ADVANCEMONEY,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSTRACK,typeof(string));
			// TOTALCONSUMEMONEY, BALANCEMONEY and, below, AFTERABATEMOENY are independent stored
			// columns; nothing here computes one from another, so whatever loads the row must fill
			// each one.
			table.Columns.Add(H_LEAVEHOS_RECORD_TOTALCONSUMEMONEY,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_BALANCEMONEY,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_CLINICDOCTORID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_INTRODUCER,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_AFTERABATEMOENY,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_CAUTIONERID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSPURPOSEID,typeof(string));
			// INHOSTIMES and INHOSSTATE hold whole numbers but are typed decimal, so they must be
			// read with Convert.ToInt32 or a decimal cast; unboxing a cell directly to int throws
			// InvalidCastException.
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSTIMES,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSSTATE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_MOTHERID,typeof(string));
			// AGE holds only the number, and AGEUNIT holds its unit in a separate string column,
			// so an age has to be read from the pair.
			table.Columns.Add(H_LEAVEHOS_RECORD_AGE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_AGEUNIT,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSOPERATORID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_LEAVEHOSDIAGNOSEID,typeof(string));
			// LEAVEHOSMODE, and MARK a little further on, also keep their listed codes as strings.
			table.Columns.Add(H_LEAVEHOS_RECORD_LEAVEHOSMODE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSTRANSACTDATE,typeof(System.DateTime));
			table.Columns.Add(H_LEAVEHOS_RECORD_LEAVEHOSDATE,typeof(System.DateTime));
			table.Columns.Add(H_LEAVEHOS_RECORD_MARK,typeof(string));
			// INHOSDAYS is decimal, so it can hold a fractional count such as 3.5 as well as whole
			// days.
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSDAYS,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_LEAVEHOSOPERATORID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_LEAVEHOSTRANSACTDATE,typeof(System.DateTime));
			// INHOSID becomes the first key column, and setting the key makes it reject DBNull, so
			// a row needs a value here before it can be added.
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSID,typeof(string));
			// CURRENTINHOSMARK completes the key, so one INHOSID can appear in several rows as
			// long as each has a different mark. INHOSID "A1" with marks 0 and 1 may coexist, but
			// adding "A1" with 1 a second time throws ConstraintException.
			table.Columns.Add(H_LEAVEHOS_RECORD_CURRENTINHOSMARK,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_DIAGNOSEID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CASEID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_FEETYPEID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_SICKTYPEID,typeof(string));
			// The admitting office code here and INHOSOFFICEID below are separate columns, each
			// paired with its own name column (ENTERHOSOFFICE and INHOSOFFICE) added later.
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSOFFICEID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_LINKMAN,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_RELATION,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSOFFICEID,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_INHOSOFFICE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ADDRESS,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_RELATIONPOSTCODE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CHARGEFEE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_CHEQUEFEE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_LIMITFUND,typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_RECORD_FEETYPE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CAUTIONER,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CLINICDOCTOR,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSDIAGNOSE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_ENTERHOSOFFICE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_PAYMODE,typeof(string));
			table.Columns.Add(H_LEAVEHOS_RECORD_CHARGEKIND,typeof(string));

            // Added after all the others, so code that reads columns by position rather than by
            // name finds ISNOTMEDINSURANCE at index 56.
            table.Columns.Add(H_LEAVEHOS_RECORD_ISNOTMEDINSURANCE, typeof(string));

            // The order in which columns go into this list becomes the key order. Rows.Find must
            // receive its values in that order, for example new object[] { "A1", 1m } with INHOSID
            // first.
            list = new ArrayList();
            // Looking the column up through the same constant used to add it keeps the lookup
            // correct if that constant's value is ever changed.
            col = table.Columns[H_LEAVEHOS_RECORD_INHOSID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOS_RECORD_CURRENTINHOSMARK];
            list.Add(col);
            // ToArray(typeof(DataColumn)) returns an array whose element type is DataColumn, so
            // the cast to DataColumn[] succeeds. Assigning PrimaryKey adds a unique constraint
            // over both columns and makes both reject DBNull.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // Only the public constructor calls BuildDataTables. A second call on the same set
            // would throw DuplicateNameException when it tried to add another table with the same
            // name.
            this.Tables.Add(table);
		}

		#endregion
	}
}
