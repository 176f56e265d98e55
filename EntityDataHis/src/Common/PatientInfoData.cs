/*
 * Defines the patient master record as a DataSet subclass holding one table named T_PATIENT_INFO.
 * Construction runs BuildDataTables, which adds a column for each name constant with its CLR type,
 * sets DIAGNOSEID as the sole primary key and adds the table to Tables. Each constant's string
 * must stay equal to the name passed to Columns.Add, since rows are indexed by those strings.
 * Deserialized instances take their schema and rows from the serialized stream through the base
 * constructor instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{
  /// <summary>
  /// [Serializable] together with the private serialization constructor lets instances travel
  /// through runtime serialization; DesignerCategory("Code") makes the designer open the file as
  /// code.
  /// </summary>
  [Serializable]
  [DesignerCategory("Code")]
  public class PatientInfoData : DataSet
  {
    #region 病人基本信息表(T_PATIENT_INFO)
    /// <summary>
    /// Each constant is both the key used to index a DataRow and the column name added in
    /// BuildDataTables; changing a string renames the column in the table.
    /// </summary>
    public const String T_PATIENT_INFO_POLICY = "POLICY";
    public const String T_PATIENT_INFO_COMPACTUNIT = "COMPACTUNIT";
    public const String T_PATIENT_INFO_CODENO = "CODENO";
    public const String T_PATIENT_INFO_DIAGNOSEID = "DIAGNOSEID";
    public const String T_PATIENT_INFO_IDENTITYNAME = "IDENTITYNAME";
    public const String T_PATIENT_INFO_SPELLNO = "SPELLNO";
    public const String T_PATIENT_INFO_CUSTOMNO = "CUSTOMNO";
    public const String T_PATIENT_INFO_STROKENO = "STROKENO";
    public const String T_PATIENT_INFO_PATIENTNAME = "PATIENTNAME";
    public const String T_PATIENT_INFO_SEX = "SEX";
    public const String T_PATIENT_INFO_BIRTHDAY = "BIRTHDAY";
    public const String T_PATIENT_INFO_AGE = "AGE";
    public const String T_PATIENT_INFO_MARRIAGESTATUS = "MARRIAGESTATUS";
    public const String T_PATIENT_INFO_NATIONALITY = "NATIONALITY";
    public const String T_PATIENT_INFO_COUNTYSANJAK = "COUNTYSANJAK";
    public const String T_PATIENT_INFO_CSD_COUNTY = "CSD_COUNTY";
    public const String T_PATIENT_INFO_IDENTITYCARD = "IDENTITYCARD";
    public const String T_PATIENT_INFO_ADDRESS = "ADDRESS";
    public const String T_PATIENT_INFO_CASENUMBER = "CASENUMBER";
    public const String T_PATIENT_INFO_EMPLOYMENT = "EMPLOYMENT";
    public const String T_PATIENT_INFO_TELEPHONE = "TELEPHONE";
    public const String T_PATIENT_INFO_MOBILE = "MOBILE";
    public const String T_PATIENT_INFO_UNITPOSTCODE = "UNITPOSTCODE";
    public const String T_PATIENT_INFO_SICKTYPE = "SICKTYPE";
    public const String T_PATIENT_INFO_UNITTELEPHONE = "UNITTELEPHONE";
    public const String T_PATIENT_INFO_CARDID = "CARDID";
    public const String T_PATIENT_INFO_MEDICARESAFETYID = "MEDICARESAFETYID";
    public const String T_PATIENT_INFO_MARK = "MARK";
    public const String T_PATIENT_INFO_MEDICARETYPE = "MEDICARETYPE";
    public const String T_PATIENT_INFO_WORKUNIT = "WORKUNIT";
    public const String T_PATIENT_INFO_REGISTEREDADDRESS = "REGISTEREDADDRESS";
    public const String T_PATIENT_INFO_NATION = "NATION";
    public const String T_PATIENT_INFO_POSTALCODE = "POSTALCODE";
    public const String T_PATIENT_INFO_REGISTEREDTELE = "REGISTEREDTELE";
    public const String T_PATIENT_INFO_ACCESSIONTIME = "ACCESSIONTIME";
    public const String T_PATIENT_INFO_HOMEPLACE = "HOMEPLACE";
    public const String T_PATIENT_INFO_INSURER = "INSURER";
    public const String T_PATIENT_INFO_HANGID = "HANGID";
    public const String T_PATIENT_INFO_HANGTIME = "HANGTIME";
    public const String T_PATIENT_INFO_REGISTERID = "REGISTERID";
    public const String T_PATIENT_INFO_AGEUNIT = "AGEUNIT";
    public const String T_PATIENT_INFO_AVOIRDUPOIS = "AVOIRDUPOIS";
    public const String T_PATIENT_INFO_PATHOPHYSIOLOGICAL = "PATHOPHYSIOLOGICAL";
    public const String T_PATIENT_INFO_ALLERGY = "ALLERGY";
    public const String T_PATIENT_INFO_RANK = "RANK";
    public const String T_PATIENT_INFO_SECRECYCLASS = "SECRECYCLASS";
    public const String T_PATIENT_INFO_PERSONPHOTO = "PERSONPHOTO";
    public const String T_PATIENT_INFO_CHARGEKIND = "CHARGEKIND";
    public const String T_PATIENT_INFO_JKIND = "JKIND";//1:医保病人2:离休病人3:农合病人4:职工病人5:居民病人
    public const String T_PATIENT_INFO_DIAGNOSTIC = "DIAGNOSTIC";//统筹保险号
    #endregion

    /// <summary>
    /// Working references used while BuildDataTables assembles the schema; after construction,
    /// table points at the same DataTable held in Tables and col at the key column.
    /// </summary>
    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Runtime serialization constructor: only the base DataSet restores schema and rows,
    /// BuildDataTables does not run, and the three private fields remain unassigned.
    /// </summary>
    private PatientInfoData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Builds the schema immediately, so a new instance already holds the empty table, ready to be
    /// filled or given rows by hand.
    /// </summary>
    public PatientInfoData()
    {
      BuildDataTables();
    }

    private void BuildDataTables()
    {
      // Columns are added in this order, which fixes their ordinal positions; SECRECYCLASS, for
      // example, is added before RANK, so code that reads by index must follow this list rather
      // than the constant order above.
      this.table = new DataTable("T_PATIENT_INFO");
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_POLICY, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_COMPACTUNIT, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CODENO, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_DIAGNOSEID, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_IDENTITYNAME, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_SPELLNO, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CUSTOMNO, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_STROKENO, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_PATIENTNAME, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_SEX, typeof(String));
      // BIRTHDAY, ACCESSIONTIME and HANGTIME are typed DateTime, so assigned values must convert
      // to DateTime; unset cells read back as DBNull.Value, not DateTime.MinValue.
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_BIRTHDAY, typeof(DateTime));
      // AGE and AVOIRDUPOIS are Decimal columns, while AGEUNIT is kept separately as text.
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_AGE, typeof(Decimal));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_MARRIAGESTATUS, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_NATIONALITY, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_COUNTYSANJAK, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CSD_COUNTY, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_IDENTITYCARD, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_ADDRESS, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CASENUMBER, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_EMPLOYMENT, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_TELEPHONE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_MOBILE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_UNITPOSTCODE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_SICKTYPE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_UNITTELEPHONE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CARDID, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_MEDICARESAFETYID, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_MARK, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_MEDICARETYPE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_WORKUNIT, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_REGISTEREDADDRESS, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_NATION, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_POSTALCODE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_REGISTEREDTELE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_ACCESSIONTIME, typeof(DateTime));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_HOMEPLACE, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_INSURER, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_HANGID, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_HANGTIME, typeof(DateTime));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_REGISTERID, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_AGEUNIT, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_AVOIRDUPOIS, typeof(Decimal));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_PATHOPHYSIOLOGICAL, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_ALLERGY, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_SECRECYCLASS, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_RANK, typeof(String));
      // Holds the whole image as a byte array inside each row.
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_PERSONPHOTO, typeof(Byte[]));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_CHARGEKIND, typeof(String));
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_DIAGNOSTIC, typeof(String));
      // Columns.Add returns the new column, so DefaultValue is set on JKIND directly; rows made
      // with NewRow start with an empty string here, while every other column starts as DBNull.
      this.table.Columns.Add(PatientInfoData.T_PATIENT_INFO_JKIND, typeof(String)).DefaultValue = "";//1:医保病人2:离休病人3:农合病人4:职工病人5:居民病人
      this.list = new ArrayList();
      // DIAGNOSEID alone forms the key: setting PrimaryKey makes it non-nullable and unique, so
      // adding a second row with the same DIAGNOSEID throws ConstraintException, and adding a row
      // that leaves it unset throws NoNullAllowedException.
      this.col = this.table.Columns[PatientInfoData.T_PATIENT_INFO_DIAGNOSEID];
      this.list.Add(this.col);
      // ArrayList.ToArray(typeof(DataColumn)) yields a DataColumn[] that the cast accepts; with
      // one key column, Rows.Find takes a single DIAGNOSEID value, e.g. Rows.Find("D1") returns
      // that row or null.
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      // The table is registered with the DataSet last, after its schema and key are complete.
      this.Tables.Add(this.table);
    }
  }
}
