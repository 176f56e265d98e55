/*
 * Defines the temporary medical order row set as a DataSet subclass with one table named
 * C_TEMPMEDORD. The public constructor runs BuildDataTables, which adds a typed column per name
 * constant, builds a four-column composite primary key from PARENTNO, CHILDNO, INHOSID and
 * CURRENTINHOSMARK, and only then adds the table to Tables. Rows are indexed through the
 * constants, so each constant must match its Columns.Add name. Instances restored through runtime
 * serialization take schema and rows from the stream through the base constructor and skip
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Doctor
{
  /// <summary>
  /// Marked [Serializable] with a matching private serialization constructor;
  /// DesignerCategory("Code") keeps the designer showing it as code.
  /// </summary>
  [Serializable]
  [DesignerCategory("Code")]
  public class TempMedOrdData : DataSet
  {
    #region 临时医嘱字段名
    /// <summary>
    /// These strings are the actual column names; the table name itself is passed as a literal in
    /// BuildDataTables rather than through a constant.
    /// </summary>
    public const String C_TEMPMEDORD_MEDORDDOCTORID = "MEDORDDOCTORID";
    public const String C_TEMPMEDORD_MEDORDNURSEID = "MEDORDNURSEID";
    public const String C_TEMPMEDORD_INHOSID = "INHOSID";
    public const String C_TEMPMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
    public const String C_TEMPMEDORD_OPERATORID = "OPERATORID";
    public const String C_TEMPMEDORD_DIAGNOSEID = "DIAGNOSEID";
    public const String C_TEMPMEDORD_STARTTIME = "STARTTIME";
    public const String C_TEMPMEDORD_PARENTNO = "PARENTNO";
    public const String C_TEMPMEDORD_CHILDNO = "CHILDNO";
    public const String C_TEMPMEDORD_ITEMNO = "ITEMNO";
    public const String C_TEMPMEDORD_MEDORDTYPE = "MEDORDTYPE";
    public const String C_TEMPMEDORD_MEDORD = "MEDORD";
    public const String C_TEMPMEDORD_FREQID = "FREQID";
    public const String C_TEMPMEDORD_USAGEID = "USAGEID";
    public const String C_TEMPMEDORD_DOSE = "DOSE";
    public const String C_TEMPMEDORD_DOSEUNIT = "DOSEUNIT";
    public const String C_TEMPMEDORD_DOSECOUNT = "DOSECOUNT";
    public const String C_TEMPMEDORD_AMOUNT = "AMOUNT";
    public const String C_TEMPMEDORD_TOTALAMOUNT = "TOTALAMOUNT";
    public const String C_TEMPMEDORD_EXECOFFICEID = "EXECOFFICEID";
    public const String C_TEMPMEDORD_UNITPRICE = "UNITPRICE";
    public const String C_TEMPMEDORD_PAYSUM = "PAYSUM";
    public const String C_TEMPMEDORD_IRRRESULT = "IRRRESULT";
    public const String C_TEMPMEDORD_CHILDREN = "CHILDREN";
    public const String C_TEMPMEDORD_OCCURDATE = "OCCURDATE";
    public const String C_TEMPMEDORD_LSTEXECDATE = "LSTEXECDATE";
    public const String C_TEMPMEDORD_EXECTIMES = "EXECTIMES";
    public const String C_TEMPMEDORD_OUTHOSMED = "OUTHOSMED";
    public const String C_TEMPMEDORD_MEDICARETYPE = "MEDICARETYPE";
    public const String C_TEMPMEDORD_PERFORMFREQ = "PERFORMFREQ";
    public const String C_TEMPMEDORD_TIMES = "TIMES";
    public const String C_TEMPMEDORD_MEDUSAGE = "MEDUSAGE";
    public const String C_TEMPMEDORD_TYPE = "TYPE";
    public const String C_TEMPMEDORD_EXECOFFICENAME = "EXECOFFICENAME";
    public const String C_TEMPMEDORD_WARN = "WARN";
    public const String C_TEMPMEDORD_MEDORDDOCTOR = "MEDORDDOCTOR";
    public const String C_TEMPMEDORD_MEDORDNURSE = "MEDORDNURSE";
    public const String C_TEMPMEDORD_OPERATOR = "OPERATOR";
    public const String C_TEMPMEDORD_UNIT = "UNIT";
    public const String C_TEMPMEDORD_NOTE = "NOTE";
    public const String C_TEMPMEDORD_STORAGE = "STORAGE";
    public const String C_TEMPMEDORD_LINK = "LINK";
    public const String C_TEMPMEDORD_INVALIDMARK = "INVALIDMARK";
    public const String C_TEMPMEDORD_INVALIDOPERATOR = "INVALIDOPERATOR";
    public const String C_TEMPMEDORD_INVALIDTIME = "INVALIDTIME";
    public const String C_TEMPMEDORD_SPEC = "SPEC";
    public const String C_TEMPMEDORD_PACK = "PACK";
    public const String C_TEMPMEDORD_POSITION = "POSITION";
    public const String C_TEMPMEDORD_CHANGERATIO = "CHANGERATIO";
    public const String C_TEMPMEDORD_OPERATIONID= "OPERATIONID";
    public const String C_TEMPMEDORD_NARID= "NARID";
    public const String C_TEMPMEDORD_ISAPPLICATION= "ISAPPLICATION";
    public const String C_TEMPMEDORD_AFFIRMANT= "AFFIRMANT";
    public const String C_TEMPMEDORD_ISAFFIRM= "ISAFFIRM";
    public const String C_TEMPMEDORD_AFFIRMTIME= "AFFIRMTIME";
    public const String C_TEMPMEDORD_TRUEEXECDATE = "TRUEEXECDATE";
    public const String C_TEMPMEDORD_TRUEEXECOPERATORID = "TRUEEXECOPERATORID";
    public const String C_TEMPMEDORD_PATIENTSDOCTORINFO = "PATIENTSDOCTORINFO";
    public const String C_TEMPMEDORD_AUSECHOICE = "AUSECHOICE";
    public const String C_TEMPMEDORD_AUSESPECIALDRUGR = "AUSESPECIALDRUGR";
    public const String C_TEMPMEDORD_ANTIBACTERIALLEVEL = "ANTIBACTERIALLEVEL";
    #endregion

    /// <summary>
    /// Scratch references filled by BuildDataTables: table ends up as the one DataTable in Tables,
    /// col as the last key column added, and list as the key columns in key order.
    /// </summary>
    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Leaves table, col and list unassigned, because BuildDataTables does not run here.
    /// </summary>
    private TempMedOrdData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Constructs the schema at once, so a new instance holds one empty table ready to be filled.
    /// </summary>
    public TempMedOrdData()
    {
      this.BuildDataTables();
    }

    private void BuildDataTables()
    {
      // Tables["C_TEMPMEDORD"] finds this table after construction.
      this.table = new DataTable("C_TEMPMEDORD");
      // Add order fixes each column's ordinal and differs in places from the constant order:
      // POSITION precedes PACK and ISAFFIRM precedes AFFIRMANT, so positional access must follow
      // this sequence.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORDDOCTORID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORDNURSEID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_INHOSID, typeof(String));
      // Flag and counter fields such as CURRENTINHOSMARK, WARN, INVALIDMARK, ISAFFIRM and
      // ISAPPLICATION are typed int, so values assigned to them must convert to Int32.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_CURRENTINHOSMARK, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_OPERATORID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_DIAGNOSEID, typeof(String));
      // Timestamp columns such as STARTTIME, OCCURDATE, LSTEXECDATE, INVALIDTIME, AFFIRMTIME and
      // TRUEEXECDATE are DateTime; an unset cell reads as DBNull.Value.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_STARTTIME, typeof(DateTime));
      // PARENTNO and CHILDNO are integer parts of the primary key built below, so they compare
      // numerically rather than as text.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_PARENTNO, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_CHILDNO, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_ITEMNO, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORDTYPE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORD, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_FREQID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_USAGEID, typeof(String));
      // DOSE, AMOUNT, TOTALAMOUNT, UNITPRICE, PAYSUM and SPEC are Decimal, so quantities and money
      // keep exact decimal digits instead of binary floating-point rounding.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_DOSE, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_DOSEUNIT, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_DOSECOUNT, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_AMOUNT, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_TOTALAMOUNT, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_EXECOFFICEID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_UNITPRICE, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_PAYSUM, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_IRRRESULT, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_CHILDREN, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_OCCURDATE, typeof(DateTime));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_LSTEXECDATE, typeof(DateTime));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_EXECTIMES, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_OUTHOSMED, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDICARETYPE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_PERFORMFREQ, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_TIMES, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDUSAGE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_TYPE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_EXECOFFICENAME, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_WARN, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORDDOCTOR, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_MEDORDNURSE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_OPERATOR, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_UNIT, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_NOTE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_STORAGE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_LINK, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_INVALIDMARK, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_INVALIDOPERATOR, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_INVALIDTIME, typeof(DateTime));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_SPEC, typeof(Decimal));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_POSITION, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_PACK, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_CHANGERATIO, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_ISAFFIRM, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_AFFIRMTIME, typeof(DateTime));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_AFFIRMANT, typeof(String));
      // OPERATIONID, NARID and the affirmation fields are ordinary nullable columns; only the four
      // key columns reject null.
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_OPERATIONID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_NARID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_ISAPPLICATION, typeof(int));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_TRUEEXECDATE, typeof(DateTime));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_TRUEEXECOPERATORID, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_PATIENTSDOCTORINFO, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_AUSECHOICE, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_AUSESPECIALDRUGR, typeof(String));
      this.table.Columns.Add(TempMedOrdData.C_TEMPMEDORD_ANTIBACTERIALLEVEL, typeof(String));
      // The key columns are collected in this order, which is the order Rows.Find expects:
      // PARENTNO, CHILDNO, INHOSID, CURRENTINHOSMARK.
      this.list = new ArrayList();
      // Rows that share INHOSID and CURRENTINHOSMARK are told apart by the PARENTNO/CHILDNO pair:
      // (1, 1, "A", 0) and (1, 2, "A", 0) can coexist, but adding (1, 1, "A", 0) twice throws
      // ConstraintException.
      this.col = this.table.Columns[TempMedOrdData.C_TEMPMEDORD_PARENTNO];
      this.list.Add(this.col);
      this.col = this.table.Columns[TempMedOrdData.C_TEMPMEDORD_CHILDNO];
      this.list.Add(this.col);
      this.col = this.table.Columns[TempMedOrdData.C_TEMPMEDORD_INHOSID];
      this.list.Add(this.col);
      // Setting PrimaryKey also marks all four columns non-nullable, so a row added without any
      // one of them, such as a missing CURRENTINHOSMARK, throws NoNullAllowedException.
      this.col = this.table.Columns[TempMedOrdData.C_TEMPMEDORD_CURRENTINHOSMARK];
      this.list.Add(this.col);
      // The cast works because ToArray with typeof(DataColumn) returns a DataColumn[] rather than
      // an object[].
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      // Adding the table last means the DataSet only ever exposes it with its full schema and key
      // in place.
      this.Tables.Add(this.table);
    }
  }
}
