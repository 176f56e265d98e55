/*
 * Defines two DataSet classes, each of which builds one table with typed columns and a primary key
 * when constructed with no arguments; the public string constants name the columns.
 * EPathologicalFirstPageThirdData builds E_PATHOLOGICALFIRSTPAGE_THIRD with seventy-two columns:
 * twelve record-level fields followed by twelve groups of five numbered slots (suffixes _0 to _4),
 * keyed on INHOSID together with CURRENTINHOSMARK. CTranConceitData builds C_TranConceit with five
 * string columns keyed on ID alone. In both, the default constructor calls a private
 * BuildDataTables that creates the table, adds columns, sets the key and only then adds the table
 * to the DataSet, while the serialization constructor skips that step.
 */
namespace EntityData.His.Common
{
    using System;
    using System.Data;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    /// <summary>
    ///		表明E_PATHOLOGICALFIRSTPAGE数据集表的属性数据集管理类
    /// </summary>
    [Serializable,DesignerCategory("Code")]
    public class EPathologicalFirstPageThirdData : DataSet
    {
        /// <summary>
        /// 住院号
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_INHOSID = "INHOSID";
        /// <summary>
        /// 住院标记
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        /// <summary>
        /// 病历号
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_CASEID = "CASEID";
        /// <summary>
        /// 操作员填报时间
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPERATORDATETIME = "OPERATORDATETIME";
        /// <summary>
        /// 操作员
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPERATOR = "OPERATOR";
        /// <summary>
        /// [1]医源性气胸（Y/N）
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_IsLatrogenicPneumothorax = "IsLatrogenicPneumothorax";
        /// <summary>
        /// [1]医源性穿孔（Y/N）
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_IsLatrogenicPenetrating = "IsLatrogenicPenetrating";
        /// <summary>
        /// [2]住院期间跌倒（Y/N）
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_IsFaLLInHospital = "IsFaLLInHospital";
        /// <summary>
        /// [2]造成伤害程度
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_FaLLInHospitalDegree = "FaLLInHospitalDegree";
        /// <summary>
        /// [1]手术的病理状况（Y/N）
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_IsSurgicalPathologyCondition = "IsSurgicalPathologyCondition";
        /// <summary>
        /// 两次手术的间隔天数
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_IntervalDays = "IntervalDays";
        /// <summary>
        /// 分级类
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_WeightLevel = "WeightLevel";
        /// <summary>
        /// [1]手术编码［1];
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_0 = "OPSHANDLENO_0";
        /// <summary>
        /// [1]手术编码［2];
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_1 = "OPSHANDLENO_1";
        /// <summary>
        /// [1]手术编码［3];
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_2 = "OPSHANDLENO_2";
        /// <summary>
        /// [1]手术编码［4];
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_3 = "OPSHANDLENO_3";
        /// <summary>
        /// [1]手术编码［5];
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_4 = "OPSHANDLENO_4";
        /// <summary>
        /// [1]手术/操作日期［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_0 = "OPSDATE_0";
        /// <summary>
        /// [1]手术/操作日期［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_1 = "OPSDATE_1";
        /// <summary>
        /// [1]手术/操作日期［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_2 = "OPSDATE_2";
        /// <summary>
        /// [1]手术/操作日期［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_3 = "OPSDATE_3";
        /// <summary>
        /// [1]手术/操作日期［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_4 = "OPSDATE_4";
        /// <summary>
        /// [1]手术/操作名称［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_0 = "OPSHANDLENAME_0";
        /// <summary>
        /// [1]手术/操作名称［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_1 = "OPSHANDLENAME_1";
        /// <summary>
        /// [1]手术/操作名称［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_2 = "OPSHANDLENAME_2";
        /// <summary>
        /// [1]手术/操作名称［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_3 = "OPSHANDLENAME_3";
        /// <summary>
        /// [1]手术/操作名称［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_4 = "OPSHANDLENAME_4";
        /// <summary>
        /// [1]麻醉分级［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_0 = "NARCOSISLEVLE_0";
        /// <summary>
        /// [1]麻醉分级［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_1 = "NARCOSISLEVLE_1";
        /// <summary>
        /// [1]麻醉分级［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_2 = "NARCOSISLEVLE_2";
        /// <summary>
        /// [1]麻醉分级［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_3 = "NARCOSISLEVLE_3";
        /// <summary>
        /// [1]麻醉分级［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_4 = "NARCOSISLEVLE_4";
        /// <summary>
        /// [1]手术分型［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_1 = "OPSLEVEL_1";
        /// <summary>
        /// [1]手术分型［0］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_0 = "OPSLEVEL_0";
        /// <summary>
        /// [1]手术分型［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_2 = "OPSLEVEL_2";
        /// <summary>
        /// [1]手术分型［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_3 = "OPSLEVEL_3";
        /// <summary>
        /// [1]手术分型［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_4 = "OPSLEVEL_4";
        /// <summary>
        /// [1]回输（Y/N）［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_0 = "OPSBACK_0";
        /// <summary>
        /// [1]回输（Y/N）［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_1 = "OPSBACK_1";
        /// <summary>
        /// [1]回输（Y/N）［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_2 = "OPSBACK_2";
        /// <summary>
        /// [1]回输（Y/N）［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_3 = "OPSBACK_3";
        /// <summary>
        /// [1]回输（Y/N）［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_4 = "OPSBACK_4";
        /// <summary>
        /// [1]围术期(Y/N)［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_0 = "PERIOPERATIVEPERIOD_0";
        /// <summary>
        /// [1]围术期(Y/N)［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_1 = "PERIOPERATIVEPERIOD_1";
        /// <summary>
        /// [1]围术期(Y/N)［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_2 = "PERIOPERATIVEPERIOD_2";
        /// <summary>
        /// [1]围术期(Y/N)［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_3 = "PERIOPERATIVEPERIOD_3";
        /// <summary>
        /// [1]围术期(Y/N)［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_4 = "PERIOPERATIVEPERIOD_4";
        /// <summary>
        /// [1]异物植入（Y/N）［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_0 = "OPSFOREIGNBODY_0";
        /// <summary>
        /// [1]异物植入（Y/N）［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_1 = "OPSFOREIGNBODY_1";
        /// <summary>
        /// [1]异物植入（Y/N）［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_2 = "OPSFOREIGNBODY_2";
        /// <summary>
        /// [1]异物植入（Y/N）［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_3 = "OPSFOREIGNBODY_3";
        /// <summary>
        /// [1]异物植入（Y/N）［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_4 = "OPSFOREIGNBODY_4";
        /// <summary>
        /// [1]择期手术（Y/N）［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_0 = "ELECTIVE_0";
        /// <summary>
        /// [1]择期手术（Y/N）［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_1 = "ELECTIVE_1";
        /// <summary>
        /// [1]择期手术（Y/N）［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_2 = "ELECTIVE_2";
        /// <summary>
        /// [1]择期手术（Y/N）［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_3 = "ELECTIVE_3";
        /// <summary>
        /// [1]择期手术（Y/N）［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_4 = "ELECTIVE_4";
        /// <summary>
        /// [1]使用抗菌药物（Y/N）［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_0 = "ANTIBACTERIALDRUGS_0";
        /// <summary>
        /// [1]使用抗菌药物（Y/N）［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_1 = "ANTIBACTERIALDRUGS_1";
        /// <summary>
        /// [1]使用抗菌药物（Y/N）［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_2 = "ANTIBACTERIALDRUGS_2";
        /// <summary>
        /// [1]使用抗菌药物（Y/N）［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_3 = "ANTIBACTERIALDRUGS_3";
        /// <summary>
        /// [1]使用抗菌药物（Y/N）［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_4 = "ANTIBACTERIALDRUGS_4";
        /// <summary>
        /// [1]使用抗菌药物天数［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_0 = "ANTIBACTERIALDRUGSDAYS_0";
        /// <summary>
        /// [1]使用抗菌药物天数［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_1 = "ANTIBACTERIALDRUGSDAYS_1";
        /// <summary>
        /// [1]使用抗菌药物天数［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_2 = "ANTIBACTERIALDRUGSDAYS_2";
        /// <summary>
        /// [1]使用抗菌药物天数［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_3 = "ANTIBACTERIALDRUGSDAYS_3";
        /// <summary>
        /// [1]使用抗菌药物天数［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_4 = "ANTIBACTERIALDRUGSDAYS_4";
        /// <summary>
        /// [1]术前0.5小时内抗菌药物应用编码（Y/N）［1］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_0 = "PREOPERATIVEDRUG_0";
        /// <summary>
        /// [1]术前0.5小时内抗菌药物应用编码（Y/N）［2］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_1 = "PREOPERATIVEDRUG_1";
        /// <summary>
        /// [1]术前0.5小时内抗菌药物应用编码（Y/N）［3］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_2 = "PREOPERATIVEDRUG_2";
        /// <summary>
        /// [1]术前0.5小时内抗菌药物应用编码（Y/N）［4］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_3 = "PREOPERATIVEDRUG_3";
        /// <summary>
        /// [1]术前0.5小时内抗菌药物应用编码（Y/N）［5］;
        /// </summary>
        public const string E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_4 = "PREOPERATIVEDRUG_4";
        /// <summary>
        /// Holds the single table from BuildDataTables; it is null after the serialization
        /// constructor, since that path never assigns it.
        /// </summary>
        private System.Data.DataTable table;
        /// <summary>
        /// Scratch reference reused while collecting key columns; after construction it points at
        /// the last key column, CURRENTINHOSMARK.
        /// </summary>
        private System.Data.DataColumn col;
        /// <summary>
        /// Collects key columns in key order; ArrayList is untyped, so ToArray(typeof(DataColumn))
        /// is needed to get the DataColumn[] that PrimaryKey takes.
        /// </summary>
        private ArrayList list;

        /// <summary>
        /// Used by binary serialization; it passes info and context straight to the DataSet base
        /// constructor and does not call BuildDataTables, so the table comes only from the
        /// serialized data.
        /// </summary>
        private EPathologicalFirstPageThirdData(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }

        /// <summary>
        /// Of the two constructors, only this one defines the schema; code that relies on the named
        /// columns and key must create the object this way before adding rows.
        /// </summary>
        public EPathologicalFirstPageThirdData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        ///		建立数据集表
        /// </summary>
        private void BuildDataTables()
        {
            // The table name carries a _THIRD suffix, so lookups through Tables must use
            // E_PATHOLOGICALFIRSTPAGE_THIRD rather than the bare E_PATHOLOGICALFIRSTPAGE.
            this.table=new System.Data.DataTable("E_PATHOLOGICALFIRSTPAGE_THIRD");

            // Add order sets column ordinals: INHOSID is 0, CASEID 1 and CURRENTINHOSMARK 2, which
            // differs from the order the constants are declared in, so positional readers must
            // follow this sequence.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_INHOSID,typeof(string));
            // CASEID is a string column outside the key, so two rows may share a CASEID and it may
            // be DBNull.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_CASEID,typeof(string));
            // Typed as int and part of the key, so every row needs a value here, and rows with the
            // same INHOSID are told apart only by this number.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_CURRENTINHOSMARK,typeof(int));
            // Stores System.DateTime; like every non-key column it accepts DBNull when no value is
            // set.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPERATORDATETIME,typeof(System.DateTime));
            // OPERATOR is free text; the column sets no length or format limit.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPERATOR,typeof(string));
            // These flag columns are plain strings; nothing in the table limits them to particular
            // values, so any check belongs to the caller.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_IsLatrogenicPneumothorax,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_IsLatrogenicPenetrating,typeof(string));
            // IsFaLLInHospital and FaLLInHospitalDegree are separate string columns; nothing in
            // the schema links the degree to the flag, so a degree can be stored with any flag
            // value.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_IsFaLLInHospital,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_FaLLInHospitalDegree,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_IsSurgicalPathologyCondition,typeof(string));
            // IntervalDays is an int column, so a value set on it must convert to Int32 or the row
            // setter throws.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_IntervalDays,typeof(int));
            // WeightLevel is a string, so sorting or comparing it in a DataView is textual: "10"
            // sorts before "9".
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_WeightLevel,typeof(string));
            // From here on come twelve groups of five columns each, with the slot taken from the
            // suffix: slot _2 of one group lines up with slot _2 of the others in the same row, so
            // a row carries at most five values per group.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENO_4,typeof(string));
            // The five date slots are DateTime columns; unused slots can be left as DBNull.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_0,typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_1,typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_2,typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_3,typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSDATE_4,typeof(System.DateTime));
            // Name slots are strings matched by suffix with the code slots and date slots above;
            // the pairing exists only through the shared suffix.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSHANDLENAME_4,typeof(string));
            // These level slots are strings; numeric-looking values are neither validated nor
            // converted.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_NARCOSISLEVLE_4,typeof(string));
            // OPSLEVEL_1 is added before OPSLEVEL_0, so in this group ordinals do not follow the
            // suffix (32 for _1, 33 for _0); code that walks columns by index must not assume _0
            // comes first.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSLEVEL_4,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSBACK_4,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PERIOPERATIVEPERIOD_4,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_OPSFOREIGNBODY_4,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ELECTIVE_4,typeof(string));
            // ANTIBACTERIALDRUGS_n and ANTIBACTERIALDRUGSDAYS_n share slot n; nothing ties a flag
            // to its day count beyond that suffix.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGS_4,typeof(string));
            // The day-count slots are int columns, unlike the string flag slots around them;
            // values must convert to Int32.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_0,typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_1,typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_2,typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_3,typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_ANTIBACTERIALDRUGSDAYS_4,typeof(int));
            // PREOPERATIVEDRUG_0 to _4 are the last columns, ordinals 67 to 71, giving seventy-two
            // columns in all.
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_0,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_1,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_2,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_3,typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALFIRSTPAGEThird_PREOPERATIVEDRUG_4,typeof(string));

            // Key columns are gathered here in key order: INHOSID first, then CURRENTINHOSMARK.
            this.list=new ArrayList();

            // INHOSID is the first key column, so Rows.Find takes its value first.
            this.col=this.table.Columns[E_PATHOLOGICALFIRSTPAGEThird_INHOSID];
            this.list.Add(this.col);
            // CURRENTINHOSMARK is the second key column and holds an int.
            this.col=this.table.Columns[E_PATHOLOGICALFIRSTPAGEThird_CURRENTINHOSMARK];
            this.list.Add(this.col);

            // Setting the composite key marks both columns as not allowing DBNull and adds a
            // uniqueness constraint on the pair: rows ("A", 1) and ("A", 2) can coexist, but a
            // second ("A", 1) makes Rows.Add throw ConstraintException. Rows.Find expects the
            // values in this order, e.g. Find(new object[]{ inHosId, mark }).
            this.table.PrimaryKey=(System.Data.DataColumn[])this.list.ToArray(typeof(System.Data.DataColumn));

            // The table becomes part of the DataSet only here, after its schema and key are
            // complete, so anything that reads Tables sees the finished table.
            this.Tables.Add(this.table);
        }
    }

    /// <summary>
    ///		表明C_TRAN_CONCEIT数据集表的属性数据集管理类
    /// </summary>
    [Serializable,DesignerCategory("ID")]
    public class CTranConceitData : DataSet
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        public const string C_TranConceit_ID = "ID";
        /// <summary>
        /// 编码
        /// </summary>
        public const string C_TranConceit_Codeno = "Codeno";
        /// <summary>
        /// 拼音码
        /// </summary>
        public const string C_TranConceit_Spellno = "Spellno";
        /// <summary>
        /// 自定义码
        /// </summary>
        public const string C_TranConceit_Customno = "Customno";
        /// <summary>
        /// 术语
        /// </summary>
        public const string C_TranConceit_TranConceit = "TranConceit";
        /// <summary>
        /// Holds the C_TranConceit table; null when the object comes from the serialization
        /// constructor.
        /// </summary>
        private System.Data.DataTable table;
        /// <summary>
        /// Scratch reference used while collecting the key column; after construction it points at
        /// ID.
        /// </summary>
        private System.Data.DataColumn col;
        /// <summary>
        /// Holds the single key column so ToArray can produce the DataColumn[] that PrimaryKey
        /// requires.
        /// </summary>
        private ArrayList list;

        /// <summary>
        /// Deserialization path: hands info and context to the DataSet base and skips
        /// BuildDataTables, leaving table, col and list unset.
        /// </summary>
        private CTranConceitData(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }

        /// <summary>
        /// Builds the schema at once, so a new instance already holds an empty C_TranConceit table.
        /// </summary>
        public CTranConceitData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        ///		建立数据集表
        /// </summary>
        private void BuildDataTables()
        {
            // Lookups through Tables use this name, C_TranConceit.
            this.table=new System.Data.DataTable("C_TranConceit");

            // All five columns are strings, added in declaration order, so ID is ordinal 0 and
            // TranConceit ordinal 4.
            this.table.Columns.Add(C_TranConceit_ID,typeof(string));
            this.table.Columns.Add(C_TranConceit_Codeno,typeof(string));
            this.table.Columns.Add(C_TranConceit_Spellno,typeof(string));
            this.table.Columns.Add(C_TranConceit_Customno,typeof(string));
            this.table.Columns.Add(C_TranConceit_TranConceit,typeof(string));

            this.list=new ArrayList();

            // ID alone forms the key.
            this.col=this.table.Columns[C_TranConceit_ID];
            this.list.Add(this.col);

            // With ID as the sole key, every row needs a non-null ID, and adding a row whose ID
            // matches an existing one throws ConstraintException; Rows.Find(id) takes a single
            // value.
            this.table.PrimaryKey=(System.Data.DataColumn[])this.list.ToArray(typeof(System.Data.DataColumn));

            // Added last, once columns and key are in place.
            this.Tables.Add(this.table);
        }
    }
}
