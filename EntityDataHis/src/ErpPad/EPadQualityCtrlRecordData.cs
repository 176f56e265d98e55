/*
 * Holds the rows of one E_PADQUALITYCTRL_RECORD table, which the constructor builds from ten typed
 * columns. It then sets a primary key over INHOSID, CURRENTINHOSMARK and CHECKEDDATE and adds the
 * table to the DataSet. Restored instances get their tables from the serialized stream instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.ErpPad
{
  [Serializable]
  [DesignerCategory("Code")]
  public class EPadQualityCtrlRecordData : DataSet
  {
    #region 病案文书_评审_录入记录表(E_PADQUALITYCTRL_RECORD)
    public const String E_PADQUALITYCTRL_RECORD_INHOSID = "INHOSID";
    public const String E_PADQUALITYCTRL_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
    public const String E_PADQUALITYCTRL_RECORD_INHOSTIMES = "INHOSTIMES";
    public const String E_PADQUALITYCTRL_RECORD_DIAGNOSEID = "DIAGNOSEID";
    public const String E_PADQUALITYCTRL_RECORD_VISITTIMES = "VISITTIMES";
    public const String E_PADQUALITYCTRL_RECORD_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
    public const String E_PADQUALITYCTRL_RECORD_INHOSOFFICEID = "INHOSOFFICEID";
    public const String E_PADQUALITYCTRL_RECORD_CHECKEDBY = "CHECKEDBY";
    public const String E_PADQUALITYCTRL_RECORD_CHECKEDDATE = "CHECKEDDATE";
    public const String E_PADQUALITYCTRL_RECORD_CHECKESTATUS = "CHECKESTATUS";
    #endregion

    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Only the base DataSet restores state here; the private fields stay unassigned.
    /// </summary>
    private EPadQualityCtrlRecordData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public EPadQualityCtrlRecordData()
    {
      BuildDataTables();
    }

    private void BuildDataTables()
    {
      this.table = new DataTable("E_PADQUALITYCTRL_RECORD");
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_INHOSID, typeof(String));
      // CURRENTINHOSMARK, INHOSTIMES, VISITTIMES and CHECKESTATUS are int columns; the office ids
      // and CHECKEDBY are text.
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CURRENTINHOSMARK, typeof(int));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_INHOSTIMES, typeof(int));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_DIAGNOSEID, typeof(String));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_VISITTIMES, typeof(int));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_ENTERHOSOFFICEID, typeof(String));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_INHOSOFFICEID, typeof(String));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CHECKEDBY, typeof(String)); //评审医师
      // CHECKEDDATE is DateTime and part of the key, so it can never be left null on an added row.
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CHECKEDDATE, typeof(DateTime));
      this.table.Columns.Add(EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CHECKESTATUS, typeof(int));
      this.list = new ArrayList();
      this.col = this.table.Columns[EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_INHOSID];
      this.list.Add(this.col);
      this.col = this.table.Columns[EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CURRENTINHOSMARK];
      this.list.Add(this.col);
      // Including the timestamp in the key lets one INHOSID and CURRENTINHOSMARK pair hold several
      // records; two rows collide only when CHECKEDDATE matches to the tick, so 10:00:00.000 and
      // 10:00:00.001 are distinct keys, and Rows.Find needs INHOSID, CURRENTINHOSMARK and
      // CHECKEDDATE in that order.
      this.col = this.table.Columns[EPadQualityCtrlRecordData.E_PADQUALITYCTRL_RECORD_CHECKEDDATE];
      this.list.Add(this.col);
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      this.Tables.Add(this.table);
    }
  }
}
