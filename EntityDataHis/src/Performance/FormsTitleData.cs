/*
 * Builds a DataSet with two tables in this order: PER_FORMS_TITLE, keyed by FORMSID, and
 * PER_FORMS_HEAD, keyed by the pair FORMSID and HEADID. The public constructor runs
 * BuildDataTables to create both. The two tables share a FORMSID column, but no DataRelation or
 * foreign-key constraint is set between them, so a head row whose FORMSID has no title row is
 * still accepted. The serialization constructor restores both tables from the stream without
 * calling BuildDataTables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Performance
{
  /// 类FormsTitleData 窗体表头表配置
  /// EntityData.His.Performance
  [Serializable]
  [DesignerCategoryAttribute("Code")]
  public class FormsTitleData : DataSet
  {
    //PER_FORMS_TITLE 窗体标题表
    public const string PER_FORMS_TITLE_FORMSID = "FORMSID";
    public const string PER_FORMS_TITLE_FORMSNAME = "FORMSNAME";
    public const string PER_FORMS_TITLE_FORMSCLASS = "FORMSCLASS";
    public const string PER_FORMS_TITLE_FORMSMETHOD = "FORMSMETHOD";
    public const string PER_FORMS_TITLE_CODENO = "CODENO";
    public const string PER_FORMS_TITLE_CUSTOMNO = "CUSTOMNO";
    public const string PER_FORMS_TITLE_SPELLNO = "SPELLNO";
    public const string PER_FORMS_TITLE_STORKENO = "STORKENO";
    public const string PER_FORMS_TITLE_COMMENTARY = "COMMENTARY";

    //PER_FORMS_HEAD  窗体名称表
    public const string PER_FORMS_HEAD_FORMSID = "FORMSID";
    /// <summary>
    /// Several head constants share their string with title constants (FORMSID, CODENO, SPELLNO,
    /// CUSTOMNO, STORKENO, COMMENTARY). Because each pair names same-named columns in different
    /// tables, either constant reaches the column in whichever table is indexed.
    /// </summary>
    public const string PER_FORMS_HEAD_HEADID = "HEADID";
    public const string PER_FORMS_HEAD_HEADNAME = "HEADNAME";
    public const string PER_FORMS_HEAD_CODENO = "CODENO";
    public const string PER_FORMS_HEAD_SPELLNO = "SPELLNO";
    public const string PER_FORMS_HEAD_CUSTOMNO = "CUSTOMNO";
    public const string PER_FORMS_HEAD_STORKENO = "STORKENO";
    public const string PER_FORMS_HEAD_ENCOURAGEMENTCHARGE = "ENCOURAGEMENTCHARGE";
    public const string PER_FORMS_HEAD_ENCOURAGEMENTPOR = "ENCOURAGEMENTPOR";
    public const string PER_FORMS_HEAD_ACCOUNTTYPE = "ACCOUNTTYPE";
    public const string PER_FORMS_HEAD_ACCOUNTTYPE_CH = "ACCOUNTTYPE_CH";
    public const string PER_FORMS_HEAD_STOPFLAG = "STOPFLAG";
    public const string PER_FORMS_HEAD_STOPFLAG_CH = "STOPFLAG_CH";
    public const string PER_FORMS_HEAD_CREATEOPERATORID = "CREATEOPERATORID";
    public const string PER_FORMS_HEAD_CREATEDATE = "CREATEDATE";
    public const string PER_FORMS_HEAD_EXPCODE = "EXPCODE";
    public const string PER_FORMS_HEAD_EXPNAME = "EXPNAME";
    public const string PER_FORMS_HEAD_COMMENTARY = "COMMENTARY";

    /// <summary>
    /// table holds PER_FORMS_TITLE and headTable holds PER_FORMS_HEAD. Both are set only by
    /// BuildDataTables and stay null after deserialization.
    /// </summary>
    private DataTable table;
    private DataTable headTable;
    private DataColumn col;
    private ArrayList list;

    /// 序列化构造 构造函数
    /// EntityData.His.Performance
    private FormsTitleData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// 类FormsTitleData 构造函数
    /// EntityData.His.Performance
    public FormsTitleData()
    {
      // Creates both tables. Without this call, Tables["PER_FORMS_TITLE"] and
      // Tables["PER_FORMS_HEAD"] return null.
      this.BuildDataTables();
    }

    /// 构建类FormsTitleData 的数据表结构
    /// EntityData.His.Performance
    private void BuildDataTables()
    {
      //构建窗体标题表
      this.table = new DataTable("PER_FORMS_TITLE");

      this.table.Columns.Add(PER_FORMS_TITLE_FORMSID, typeof(Int32));
      this.table.Columns.Add(PER_FORMS_TITLE_FORMSNAME, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_FORMSCLASS, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_FORMSMETHOD, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_CODENO, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_CUSTOMNO, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_SPELLNO, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_STORKENO, typeof(string));
      this.table.Columns.Add(PER_FORMS_TITLE_COMMENTARY, typeof(string));

      this.list = new ArrayList();

      this.col = this.table.Columns[PER_FORMS_TITLE_FORMSID];
      this.list.Add(this.col);

      // With this one-column key, Rows.Find(7) returns the row whose FORMSID is 7, or null when
      // there is none. Adding a second row with FORMSID 7 throws.
      this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

      this.Tables.Add(this.table);

      //构建窗体名称表
      this.headTable = new DataTable("PER_FORMS_HEAD");

      this.headTable.Columns.Add(PER_FORMS_HEAD_FORMSID, typeof(Int32));
      this.headTable.Columns.Add(PER_FORMS_HEAD_HEADID, typeof(Int32));
      this.headTable.Columns.Add(PER_FORMS_HEAD_HEADNAME, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_CODENO, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_SPELLNO, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_CUSTOMNO, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_STORKENO, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_ENCOURAGEMENTCHARGE, typeof(decimal));
      this.headTable.Columns.Add(PER_FORMS_HEAD_ENCOURAGEMENTPOR, typeof(decimal));
      // ACCOUNTTYPE and STOPFLAG hold Int32 codes, each with a separate string column beside it.
      // Nothing here keeps a code and its _CH text in step, so whoever fills a row sets both.
      this.headTable.Columns.Add(PER_FORMS_HEAD_ACCOUNTTYPE, typeof(Int32));
      this.headTable.Columns.Add(PER_FORMS_HEAD_ACCOUNTTYPE_CH, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_STOPFLAG, typeof(Int32));
      this.headTable.Columns.Add(PER_FORMS_HEAD_STOPFLAG_CH, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_CREATEOPERATORID, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_CREATEDATE, typeof(DateTime));
      this.headTable.Columns.Add(PER_FORMS_HEAD_EXPCODE, typeof(Int32));
      this.headTable.Columns.Add(PER_FORMS_HEAD_EXPNAME, typeof(string));
      this.headTable.Columns.Add(PER_FORMS_HEAD_COMMENTARY, typeof(string));

      // A fresh list is needed here. Reusing the title table's list would put that table's FORMSID
      // column into this key, and a primary key may only contain columns of its own table, so the
      // assignment below would throw.
      this.list = new ArrayList();

      this.col = this.headTable.Columns[PER_FORMS_HEAD_FORMSID];
      this.list.Add(this.col);

      this.col = this.headTable.Columns[PER_FORMS_HEAD_HEADID];
      this.list.Add(this.col);

      // The key order is FORMSID then HEADID, so a lookup is Rows.Find(new object[] { 7, 2 }).
      // Rows (7,2) and (7,3) may coexist, but a second (7,2) is rejected, as is DBNull in either
      // column.
      this.headTable.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

      this.Tables.Add(this.headTable);
    }
  }
}
