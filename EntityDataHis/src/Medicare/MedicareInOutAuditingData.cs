// 此文件由代码自动生成。
// 不要编辑!!

using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// MedicareInOutAuditingData  的摘要说明。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class MedicareInOutAuditingData :DataSet{

		// 字段名
        public const String T_MEDICARE_INOUTAUDITING_INHOSID = "INHOSID";
        /// <summary>
        /// Each constant's text is the column name itself. The T_MEDICARE_INOUTAUDITING_ prefix
        /// belongs only to the C# name, so this constant names the column INHOSNUMBER in the table
        /// T_MEDICARE_INOUTAUDITING.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_INHOSNUMBER = "INHOSNUMBER";
        public const String T_MEDICARE_INOUTAUDITING_PATIENTNAME = "PATIENTNAME";
        public const String T_MEDICARE_INOUTAUDITING_SEX = "SEX";
        public const String T_MEDICARE_INOUTAUDITING_BIRTHDAY = "BIRTHDAY";
        public const String T_MEDICARE_INOUTAUDITING_WORKUNIT = "WORKUNIT";
        public const String T_MEDICARE_INOUTAUDITING_TELEPHONE = "TELEPHONE";
        public const String T_MEDICARE_INOUTAUDITING_FEETYPEID = "FEETYPEID";
        public const String T_MEDICARE_INOUTAUDITING_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
        public const String T_MEDICARE_INOUTAUDITING_INHOSOFFICEID = "INHOSOFFICEID";
        public const String T_MEDICARE_INOUTAUDITING_ENTERHOSDIAGNOSEID = "ENTERHOSDIAGNOSEID";
        public const String T_MEDICARE_INOUTAUDITING_INHOSTIMES = "INHOSTIMES";
        public const String T_MEDICARE_INOUTAUDITING_REBATEID = "REBATEID";
        public const String T_MEDICARE_INOUTAUDITING_PERSONTYPEID = "PERSONTYPEID";
        public const String T_MEDICARE_INOUTAUDITING_INHOSDIAGNOSE = "INHOSDIAGNOSE";
        /// <summary>
        /// MAXARREARAGE, MEDICAREPAYMENT, MEDICARETOTAL, BASICMONEY, MEDICPAY, OFFICIAL,
        /// TOTALASSISTANCE, SINGLELIMITMONEY and SINGLEREMINDMONEY name the Decimal columns built
        /// below.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_MAXARREARAGE = "MAXARREARAGE";
        public const String T_MEDICARE_INOUTAUDITING_MEDICAREPAYMENT = "MEDICAREPAYMENT";
        public const String T_MEDICARE_INOUTAUDITING_OUTAUDITINGPERSONID = "OUTAUDITINGPERSONID";
        /// <summary>
        /// OUTAUDITINGTIME, INAUDITINGTIME, BIRTHDAY, INHOSDATE, REGISTERDATE and
        /// C_TIMEJOINMEDICARE name DateTime columns, so a stored cell in one of them holds either a
        /// DateTime or DBNull.Value.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_OUTAUDITINGTIME = "OUTAUDITINGTIME";
        public const String T_MEDICARE_INOUTAUDITING_INAUDITINGCONCEIT = "INAUDITINGCONCEIT";
        public const String T_MEDICARE_INOUTAUDITING_INAUDITINGPERSONID = "INAUDITINGPERSONID";
        public const String T_MEDICARE_INOUTAUDITING_INAUDITINGTIME = "INAUDITINGTIME";
        public const String T_MEDICARE_INOUTAUDITING_OUTHOSDIAGNOSE = "OUTHOSDIAGNOSE";
        public const String T_MEDICARE_INOUTAUDITING_HEALCOMPLEXION = "HEALCOMPLEXION";
        public const String T_MEDICARE_INOUTAUDITING_MEDICARETOTAL = "MEDICARETOTAL";
        public const String T_MEDICARE_INOUTAUDITING_DIAGNOSEID = "DIAGNOSEID";
        public const String T_MEDICARE_INOUTAUDITING_ENTEROFFICE = "ENTEROFFICE";
        public const String T_MEDICARE_INOUTAUDITING_INOFFICE = "INOFFICE";
        public const String T_MEDICARE_INOUTAUDITING_MEDICAREINHOSNUMBER = "MEDICAREINHOSNUMBER";
        public const String T_MEDICARE_INOUTAUDITING_RETIRE = "RETIRE";
        public const String T_MEDICARE_INOUTAUDITING_BASICMONEY = "BASICMONEY";
        public const String T_MEDICARE_INOUTAUDITING_INHOSTYPE = "INHOSTYPE";
        public const String T_MEDICARE_INOUTAUDITING_MEDICPAY = "MEDICPAY";
        public const String T_MEDICARE_INOUTAUDITING_OFFICIAL = "OFFICIAL";
        public const String T_MEDICARE_INOUTAUDITING_TOTALASSISTANCE = "TOTALASSISTANCE";
        /// <summary>
        /// REGISTERID is the column picked as the primary key in BuildDataTables, so every row
        /// added to the table must carry a value here that no other row already holds.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_REGISTERID = "REGISTERID";
        public const String T_MEDICARE_INOUTAUDITING_DIAGNOSECARDID = "DIAGNOSECARDID";
        public const String T_MEDICARE_INOUTAUDITING_INHOSDATE = "INHOSDATE";
        public const String T_MEDICARE_INOUTAUDITING_REGISTERDATE = "REGISTERDATE";
        public const String T_MEDICARE_INOUTAUDITING_SINGLEDISEASEID = "SINGLEDISEASEID";
        /// <summary>
        /// The constant name lacks a T, but the column it names is SINGLELIMITMONEY. Use the
        /// constant rather than retyping the text.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_SINGLELIMIMONEY = "SINGLELIMITMONEY";
        public const String T_MEDICARE_INOUTAUDITING_SINGLEREMINDMONEY = "SINGLEREMINDMONEY";
        /// <summary>
        /// STATUSFLAG is an int column, and the table adds no constraint on which int values it may
        /// hold.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_STATUSFLAG = "STATUSFLAG";
        /// <summary>
        /// The C_ and R_ prefixes are part of the column names themselves, so lookups must use the
        /// full text, such as C_HOUSEHOLDCARDNUM.
        /// </summary>
        public const String T_MEDICARE_INOUTAUDITING_C_HOUSEHOLDCARDNUM = "C_HOUSEHOLDCARDNUM";
        public const String T_MEDICARE_INOUTAUDITING_C_COMMUNITYNUM = "C_COMMUNITYNUM";
        public const String T_MEDICARE_INOUTAUDITING_C_COMMUNITYNAME = "C_COMMUNITYNAME";
        public const String T_MEDICARE_INOUTAUDITING_C_TIMEJOINMEDICARE = "C_TIMEJOINMEDICARE";
        public const String T_MEDICARE_INOUTAUDITING_R_TREATMENT = "R_TREATMENT";
        public const String T_MEDICARE_INOUTAUDITING_R_RELATIVETEL = "R_RELATIVETEL";
        public const String T_MEDICARE_INOUTAUDITING_SICKNESSNAME = "SICKNESSNAME";
        public const String T_MEDICARE_INOUTAUDITING_WORKUNITTYPE = "WORKUNITTYPE";
        public const String T_MEDICARE_INOUTAUDITING_INDUSTRIALINJURY = "INDUSTRIALINJURY";
        public const String T_MEDICARE_INOUTAUDITING_WORKUNITID = "WORKUNITID";

        #region 构造函数

        /// <summary>
        /// Used only when deserializing. The table and its key are restored from the serialized
        /// data rather than rebuilt by BuildDataTables.
        /// </summary>
        private MedicareInOutAuditingData( SerializationInfo info, StreamingContext context) : base(info, context){}

        /// <summary>
        /// A new instance always holds the one empty table T_MEDICARE_INOUTAUDITING with its key
        /// already set.
        /// </summary>
        public MedicareInOutAuditingData()
		{
			// This must run only once per instance. DataSet.Tables.Add throws a
			// DuplicateNameException if a table named T_MEDICARE_INOUTAUDITING is already present.
			BuildDataTables();
		}
        #endregion

        #region 生成数据表

        /// <summary>
        /// Builds one DataTable by adding columns in the same order as the constants, so a column's
        /// ordinal follows that order. INHOSID is 0, INHOSNUMBER is 1, and REGISTERID is 35. It
        /// then sets the key and finally attaches the table to this DataSet, using the fields
        /// table, col and list as working holders along the way.
        /// </summary>
        private void BuildDataTables()
		{
			// Column names come from the constants above, so rows can be read with the same
			// constants that build the table.
			table = new DataTable("T_MEDICARE_INOUTAUDITING");
			// This is the first column, at ordinal 0. As a non-key column it accepts DBNull and
			// repeated values.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSID, typeof(string));
			// INHOSNUMBER, INHOSTIMES, PERSONTYPEID, MEDICAREINHOSNUMBER and STATUSFLAG are int
			// columns. A value that cannot convert to int is rejected when it is stored in the
			// row.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSNUMBER,
				typeof(int));
			// No MaxLength is set on any string column here, so the DataTable itself enforces no
			// length limit on text such as PATIENTNAME.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_PATIENTNAME,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_SEX, typeof(string));
			// BIRTHDAY has no default value, so a new row holds DBNull.Value here until it is set.
			// Check IsNull before casting the cell to DateTime.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_BIRTHDAY,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_WORKUNIT,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_TELEPHONE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_FEETYPEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_ENTERHOSOFFICEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSOFFICEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_ENTERHOSDIAGNOSEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSTIMES,
				typeof(int));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_REBATEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_PERSONTYPEID,
				typeof(int));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSDIAGNOSE,
				typeof(string));
			// Money amounts use Decimal, so sums of them avoid the rounding of binary floating
			// point.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_MAXARREARAGE,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_MEDICAREPAYMENT,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_OUTAUDITINGPERSONID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_OUTAUDITINGTIME,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INAUDITINGCONCEIT,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INAUDITINGPERSONID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INAUDITINGTIME,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_OUTHOSDIAGNOSE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_HEALCOMPLEXION,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_MEDICARETOTAL,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_DIAGNOSEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_ENTEROFFICE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INOFFICE,
				typeof(string));
			// MEDICAREINHOSNUMBER is an int column while INHOSID and REGISTERID are string
			// columns, so a value moved between them needs an explicit conversion.
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_MEDICAREINHOSNUMBER,
				typeof(int));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_RETIRE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_BASICMONEY,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSTYPE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_MEDICPAY,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_OFFICIAL,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_TOTALASSISTANCE,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_REGISTERID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_DIAGNOSECARDID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INHOSDATE,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_REGISTERDATE,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_SINGLEDISEASEID,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_SINGLELIMIMONEY,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_SINGLEREMINDMONEY,
				typeof(Decimal));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_STATUSFLAG,
				typeof(int));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_C_HOUSEHOLDCARDNUM,
				typeof(string));
			// This column is named by a literal that equals
			// T_MEDICARE_INOUTAUDITING_C_COMMUNITYNUM. The two texts must stay equal for a lookup
			// by that constant to find the column.
			table.Columns.Add("C_COMMUNITYNUM",
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_C_COMMUNITYNAME,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_C_TIMEJOINMEDICARE,
				typeof(DateTime));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_R_TREATMENT,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_R_RELATIVETEL,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_SICKNESSNAME,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_WORKUNITTYPE,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_INDUSTRIALINJURY,
				typeof(string));
			table.Columns.Add(T_MEDICARE_INOUTAUDITING_WORKUNITID,
				typeof(string));

			// A one-element list becomes the key array. For a composite key, add the columns here
			// in key order.
			list = new ArrayList();
			// REGISTERID is the key, not INHOSID. Several rows may share an INHOSID, but no two
			// may share a REGISTERID. Once it is the key, REGISTERID cannot be null.
			col = table.Columns[T_MEDICARE_INOUTAUDITING_REGISTERID];
			// col is the REGISTERID column, at ordinal 35 in the order above. With this single
			// element in the list, the key is that one column.
			list.Add(col);
			// ToArray(typeof(DataColumn)) builds a real DataColumn[], so the cast succeeds. The
			// parameterless ToArray returns object[], which this cast would reject. Once
			// PrimaryKey is set, Rows.Find accepts a single REGISTERID value to locate a row.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			// The table is added only after its columns and key are in place.
			Tables.Add(table);
		}

		/// <summary>
		/// After the public constructor runs, this refers to the same object as
		/// Tables["T_MEDICARE_INOUTAUDITING"]. In an instance made by the deserializing constructor
		/// it stays null, so reach the table through Tables there.
		/// </summary>
		private DataTable table;
		/// <summary>
		/// Holds the key column picked in BuildDataTables. Nothing else in the class reads it
		/// afterwards.
		/// </summary>
		private DataColumn col;
		/// <summary>
		/// Working list for the key columns. After BuildDataTables it still holds the REGISTERID
		/// column, and nothing else in the class reads it.
		/// </summary>
		private ArrayList list;
        #endregion
    }
}
