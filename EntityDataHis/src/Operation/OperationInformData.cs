/*
 * Defines two DataSet subclasses that each build one in-memory table of operation records:
 * OperationInformData builds O_OPERATIONINFORM keyed on OPERATIONINFORMNO, and OperationChangeData
 * builds O_OPERATIONCHANGE keyed on CHANGENO. Each class publishes its column names as string
 * constants, so callers can reach cells by name. The public constructor calls BuildDataTables,
 * which adds typed columns, sets a one-column primary key and only then attaches the table. The
 * classes share no state, and no relation links the two tables, even though both carry an
 * OPERATIONINFORMNO column.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Operation
{
	/// <summary>
	/// 具有DataSet的一些操作功能如保存和装载其自身到文件或者从文件中恢复等，适合单独存在的表结构，无FK联系
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperationInformData:DataSet
	{
        #region 列名
        #region O_OPERATIONINFORM
        /// <summary>
        /// Each constant's value is the exact DataColumn name, so changing a value renames the
        /// column and breaks every lookup that uses the old text.
        /// </summary>
        public const string O_OPERATIONINFORM_REGISTERLOCUS = "REGISTERLOCUS";
        public const string O_OPERATIONINFORM_DIAGNOSEID = "DIAGNOSEID";
        public const string O_OPERATIONINFORM_OPERATIONNAMEID = "OPERATIONNAMEID";
        public const string O_OPERATIONINFORM_OPERATIONDOCTORID = "OPERATIONDOCTORID";
        public const string O_OPERATIONINFORM_OPERATIONINFORMNO = "OPERATIONINFORMNO";
        public const string O_OPERATIONINFORM_OPERATIONNO = "OPERATIONNO";
        public const string O_OPERATIONINFORM_OFFICEID = "OFFICEID";
        public const string O_OPERATIONINFORM_SICKROOM = "SICKROOM";
        public const string O_OPERATIONINFORM_BEDID = "BEDID";
        public const string O_OPERATIONINFORM_CLINICID = "CLINICID";
        public const string O_OPERATIONINFORM_INHOSID = "INHOSID";
        public const string O_OPERATIONINFORM_PATIENTNAME = "PATIENTNAME";
        public const string O_OPERATIONINFORM_AGE = "AGE";
        public const string O_OPERATIONINFORM_SEX = "SEX";
        public const string O_OPERATIONINFORM_XRAYNO = "XRAYNO";
        public const string O_OPERATIONINFORM_OCCUPATION = "OCCUPATION";
        public const string O_OPERATIONINFORM_OPERATEDTIME = "OPERATEDTIME";
        public const string O_OPERATIONINFORM_ATTENDINGDOCTORID = "ATTENDINGDOCTORID";
        public const string O_OPERATIONINFORM_PROPOSERID = "PROPOSERID";
        public const string O_OPERATIONINFORM_EXAMSTATE = "EXAMSTATE";
        public const string O_OPERATIONINFORM_OPERATIONOFFICEID = "OPERATIONOFFICEID";
        public const string O_OPERATIONINFORM_APPLYTIME = "APPLYTIME";
        public const string O_OPERATIONINFORM_EXAMERID = "EXAMERID";
        public const string O_OPERATIONINFORM_EXAMTIME = "EXAMTIME";
        public const string O_OPERATIONINFORM_STATE = "STATE";

        /// <summary>
        /// The constants from here name string columns that are added after STATE, except OFFICE,
        /// which is added early; the order of the constants says nothing about column positions.
        /// </summary>
        public const string O_OPERATIONINFORM_DIAGNOSE = "DIAGNOSE";
        public const string O_OPERATIONINFORM_OPERATIONNAME = "OPERATIONNAME";
        public const string O_OPERATIONINFORM_OPERATIONDOCTOR = "OPERATIONDOCTOR";
        public const string O_OPERATIONINFORM_NARCOSISDOCTOR = "NARCOSISDOCTOR";
        public const string O_OPERATIONINFORM_NARCOSISDOCTOR2 = "NARCOSISDOCTOR2";
        public const string O_OPERATIONINFORM_ASSISTANT1 = "ASSISTANT1";
        public const string O_OPERATIONINFORM_ASSISTANT2 = "ASSISTANT2";
        public const string O_OPERATIONINFORM_WASHNURSE = "WASHNURSE";
        public const string O_OPERATIONINFORM_WASHNURSE2 = "WASHNURSE2";
        public const string O_OPERATIONINFORM_NARCOSISTYPE = "NARCOSISTYPE";
        public const string O_OPERATIONINFORM_ATTENDINGDOCTOR = "ATTENDINGDOCTOR";
        public const string O_OPERATIONINFORM_PROPOSER = "PROPOSER";
        public const string O_OPERATIONINFORM_OPERATIONOFFICE = "OPERATIONOFFICE";
        public const string O_OPERATIONINFORM_EXAMER = "EXAMER";
        public const string O_OPERATIONINFORM_OFFICE = "OFFICE";
        public const string O_OPERATIONINFORM_REMARK = "REMARK";
        #endregion
        #endregion
		/// <summary>
		/// Scratch references used only inside BuildDataTables; afterwards table points at the
		/// built table, col at the key column and list at the key list. A deserialized instance
		/// never runs BuildDataTables, so all three stay null there.
		/// </summary>
		DataTable table=null;
		DataColumn col=null;
		ArrayList list=null;
		
		/// <summary>
		/// The base DataSet constructor restores the tables, key and rows from info. Calling
		/// BuildDataTables after it would try to add a second O_OPERATIONINFORM and throw
		/// DuplicateNameException.
		/// </summary>
		private OperationInformData(SerializationInfo info,StreamingContext context):base(info,context)
		{
		}
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public OperationInformData()
		{
			//设置强类型与之相关的TABLE
			BuildDataTables();
		}
		
		/// <summary>
		/// Order matters: create the table, add every column, set the key, then add it to Tables.
		/// Column positions follow these Add calls, so code that reads by index must use this
		/// order.
		/// </summary>
		private void BuildDataTables()
		{
            #region O_OPERATIONINFORM
            //初始化存储信息表
            table = new DataTable("O_OPERATIONINFORM");
            // Most columns are strings; only AGE, XRAYNO, EXAMSTATE and STATE are int, and
            // OPERATEDTIME, APPLYTIME and EXAMTIME are DateTime, so a value that will not convert
            // to those types throws when it is assigned.
            table.Columns.Add(O_OPERATIONINFORM_REGISTERLOCUS, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_DIAGNOSEID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONNAMEID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONDOCTORID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONINFORMNO, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONNO, typeof(string));
            // OFFICE is inserted here, before OFFICEID, so it takes zero-based position 6 even
            // though its constant is declared near the end.
            table.Columns.Add(O_OPERATIONINFORM_OFFICE, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OFFICEID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_SICKROOM, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_BEDID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_CLINICID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_INHOSID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_PATIENTNAME, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_AGE, typeof(int));
            table.Columns.Add(O_OPERATIONINFORM_SEX, typeof(string));
            // XRAYNO is int, so a value such as "007" is stored as 7 and read back without the
            // leading zeros.
            table.Columns.Add(O_OPERATIONINFORM_XRAYNO, typeof(int));
            table.Columns.Add(O_OPERATIONINFORM_OCCUPATION, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATEDTIME, typeof(DateTime));
            // This column comes from a literal with no constant of its own, so it can be reached
            // only by this exact text; NARCOSISTYPE further down is a separate column.
            table.Columns.Add("NARCOSISTYPEID", typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_ATTENDINGDOCTORID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_PROPOSERID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_EXAMSTATE, typeof(int));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONOFFICEID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_APPLYTIME, typeof(DateTime));
            table.Columns.Add(O_OPERATIONINFORM_EXAMERID, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_EXAMTIME, typeof(DateTime));
            table.Columns.Add(O_OPERATIONINFORM_STATE, typeof(int));

            table.Columns.Add(O_OPERATIONINFORM_DIAGNOSE, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONNAME, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_NARCOSISDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_NARCOSISDOCTOR2, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_ASSISTANT1, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_ASSISTANT2, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_WASHNURSE, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_WASHNURSE2, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_NARCOSISTYPE, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_ATTENDINGDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_PROPOSER, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_OPERATIONOFFICE, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_EXAMER, typeof(string));
            table.Columns.Add(O_OPERATIONINFORM_REMARK, typeof(string));
            //设置主键
            list = new ArrayList();
            //再加COLUMN
            col = table.Columns[O_OPERATIONINFORM_OPERATIONINFORMNO];
            // The key holds only OPERATIONINFORMNO. This makes the column unique and non-null, so
            // adding a second row with the same number throws ConstraintException, and a row
            // without a number is rejected.
            list.Add(col);
            // ToArray(typeof(DataColumn)) builds a DataColumn[] and not an object[], which is why
            // the cast succeeds; the key also lets Rows.Find take a single inform number.
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            // The table is attached only after its key is set, and it is the only table, at
            // Tables[0].
            Tables.Add(table);
            #endregion
		}
	}
	
	
	/// <summary>
	/// 具有DataSet的一些操作功能如保存和装载其自身到文件或者从文件中恢复等，适合单独存在的表结构，无FK联系
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperationChangeData:DataSet
	{
        #region 列名
        #region O_OPERATIONCHANGE
        /// <summary>
        /// Several values match O_OPERATIONINFORM names, such as BEDID and OPERATIONINFORMNO, but
        /// staff columns differ, for example FIRSTASSISTANT against ASSISTANT1 and HOCUSDOCTOR
        /// against NARCOSISDOCTOR, so copying rows by column name matches only the shared names.
        /// </summary>
        public const string O_OPERATIONCHANGE_BEDID = "BEDID";
        public const string O_OPERATIONCHANGE_CLINICID = "CLINICID";
        public const string O_OPERATIONCHANGE_INHOSID = "INHOSID";
        public const string O_OPERATIONCHANGE_PATIENTNAME = "PATIENTNAME";
        public const string O_OPERATIONCHANGE_AGE = "AGE";
        public const string O_OPERATIONCHANGE_SEX = "SEX";
        public const string O_OPERATIONCHANGE_XRAYNO = "XRAYNO";
        public const string O_OPERATIONCHANGE_OCCUPATION = "OCCUPATION";
        public const string O_OPERATIONCHANGE_REGISTERLOCUS = "REGISTERLOCUS";
        public const string O_OPERATIONCHANGE_DIAGNOSEID = "DIAGNOSEID";
        public const string O_OPERATIONCHANGE_OPERATIONNAMEID = "OPERATIONNAMEID";
        public const string O_OPERATIONCHANGE_OPERATIONDOCTOR = "OPERATIONDOCTOR";
        public const string O_OPERATIONCHANGE_FIRSTASSISTANT = "FIRSTASSISTANT";
        public const string O_OPERATIONCHANGE_SECONDASSISTANT = "SECONDASSISTANT";
        public const string O_OPERATIONCHANGE_WASHNURSE = "WASHNURSE";
        public const string O_OPERATIONCHANGE_SECONDWASHNURSE = "SECONDWASHNURSE";
        public const string O_OPERATIONCHANGE_HOCUSTYPE = "HOCUSTYPE";
        public const string O_OPERATIONCHANGE_HOCUSDOCTOR = "HOCUSDOCTOR";
        public const string O_OPERATIONCHANGE_SECONDHOCUSDOCTOR = "SECONDHOCUSDOCTOR";
        public const string O_OPERATIONCHANGE_OPERATEDTIME = "OPERATEDTIME";
        public const string O_OPERATIONCHANGE_DOCTORINCHARGEID = "DOCTORINCHARGEID";
        public const string O_OPERATIONCHANGE_OPERATORID = "OPERATORID";
        public const string O_OPERATIONCHANGE_EXAMSTATE = "EXAMSTATE";
        public const string O_OPERATIONCHANGE_OPERATIONOFFICE = "OPERATIONOFFICE";
        public const string O_OPERATIONCHANGE_APPLYTIME = "APPLYTIME";
        public const string O_OPERATIONCHANGE_EXAMERID = "EXAMERID";
        public const string O_OPERATIONCHANGE_EXAMTIME = "EXAMTIME";
        /// <summary>
        /// CHANGENO, not OPERATIONINFORMNO, is this table's key, so one inform number may appear on
        /// many change rows.
        /// </summary>
        public const string O_OPERATIONCHANGE_CHANGENO = "CHANGENO";
        public const string O_OPERATIONCHANGE_STATE = "STATE";
        /// <summary>
        /// A plain string column; no constraint ties it to O_OPERATIONINFORM, so it may hold a
        /// number that appears in no inform row.
        /// </summary>
        public const string O_OPERATIONCHANGE_OPERATIONINFORMNO = "OPERATIONINFORMNO";
        public const string O_OPERATIONCHANGE_OPERATIONNO = "OPERATIONNO";
        public const string O_OPERATIONCHANGE_OFFICEID = "OFFICEID";
        public const string O_OPERATIONCHANGE_SICKROOM = "SICKROOM";
        public const string O_OPERATIONCHANGE_OPERATIONDOCTORID = "OPERATIONDOCTORID";

        public const string O_OPERATIONCHANGE_DOCTORINCHARGE = "DOCTORINCHARGE";
        public const string O_OPERATIONCHANGE_OPERATIONOFFICEID = "OPERATIONOFFICEID";
        #endregion
        #endregion
		DataTable table=null;
		DataColumn col=null;
		ArrayList list=null;

		/// <summary>
		/// Deserialization path: the base constructor restores the table and its rows, and
		/// BuildDataTables is not called, so the scratch fields above stay null.
		/// </summary>
		private OperationChangeData(SerializationInfo info,StreamingContext context):base(info,context)
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public OperationChangeData()
		{
			//设置强类型与之相关的TABLE
			BuildDataTables();
		}
		
		/// <summary>
		/// Follows the same build order as OperationInformData, but sets the key on CHANGENO.
		/// </summary>
		private void BuildDataTables()
		{
            #region O_OPERATIONCHANGE
            //初始化存储信息表
            table = new DataTable("O_OPERATIONCHANGE");
            table.Columns.Add(O_OPERATIONCHANGE_BEDID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_CLINICID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_INHOSID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_PATIENTNAME, typeof(string));
            // The int and DateTime columns match their types in O_OPERATIONINFORM; every other
            // column here is a string.
            table.Columns.Add(O_OPERATIONCHANGE_AGE, typeof(int));
            table.Columns.Add(O_OPERATIONCHANGE_SEX, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_XRAYNO, typeof(int));
            table.Columns.Add(O_OPERATIONCHANGE_OCCUPATION, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_REGISTERLOCUS, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_DIAGNOSEID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONNAMEID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_FIRSTASSISTANT, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_SECONDASSISTANT, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_WASHNURSE, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_SECONDWASHNURSE, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_HOCUSTYPE, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_HOCUSDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_SECONDHOCUSDOCTOR, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATEDTIME, typeof(DateTime));
            table.Columns.Add(O_OPERATIONCHANGE_DOCTORINCHARGEID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATORID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_EXAMSTATE, typeof(int));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONOFFICE, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_APPLYTIME, typeof(DateTime));
            table.Columns.Add(O_OPERATIONCHANGE_EXAMERID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_EXAMTIME, typeof(DateTime));
            // CHANGENO sits at zero-based position 27, so the key is not the first value in a full
            // row array.
            table.Columns.Add(O_OPERATIONCHANGE_CHANGENO, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_STATE, typeof(int));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONINFORMNO, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONNO, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OFFICEID, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_SICKROOM, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONDOCTORID, typeof(string));

            table.Columns.Add(O_OPERATIONCHANGE_DOCTORINCHARGE, typeof(string));
            table.Columns.Add(O_OPERATIONCHANGE_OPERATIONOFFICEID, typeof(string));

            //设置主键
            list = new ArrayList();
            //再加COLUMN
            col = table.Columns[O_OPERATIONCHANGE_CHANGENO];
            // Single-column key: a duplicate CHANGENO throws ConstraintException when the row is
            // added.
            list.Add(col);
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            Tables.Add(table);
            #endregion
		}
	}
	
}
