/*
 * Provides a typed DataSet with one table, PER_BONUSALLOT_PLANS, of nineteen columns named by the
 * constants below and keyed on PLANID. The columns mix string identifiers and names, int ids and
 * levels, and three decimal value columns. The public constructor builds this schema in
 * BuildDataTables. The serialization constructor restores schema and rows through the base DataSet
 * and does not call BuildDataTables.
 */
namespace EntityData.His.Performance {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class BonusAllotPlansData : DataSet {
      /// <summary>
      /// Constant values are the exact column names; code reads and writes cells with them, as in
      /// row[PER_BONUSALLOT_PLANS_PLANVALUE].
      /// </summary>
      public const string PER_BONUSALLOT_PLANS_PLANID = "PLANID";
      public const string PER_BONUSALLOT_PLANS_FORMSID = "FORMSID";
      public const string PER_BONUSALLOT_PLANS_FORMSNAME = "FORMSNAME";
      public const string PER_BONUSALLOT_PLANS_HEADID = "HEADID";
      public const string PER_BONUSALLOT_PLANS_HEADNAME = "HEADNAME";
      public const string PER_BONUSALLOT_PLANS_BONUSOBJ = "BONUSOBJ";
      public const string PER_BONUSALLOT_PLANS_BONUSOBJNAME = "BONUSOBJNAME";
      public const string PER_BONUSALLOT_PLANS_BONUSOBJSTYLE = "BONUSOBJSTYLE";
      public const string PER_BONUSALLOT_PLANS_PLANNAME = "PLANNAME";
      public const string PER_BONUSALLOT_PLANS_PLANTYPE = "PLANTYPE";
      public const string PER_BONUSALLOT_PLANS_CONSULTVALUE = "CONSULTVALUE";
      public const string PER_BONUSALLOT_PLANS_LOSSADDVALUE = "LOSSADDVALUE";
      public const string PER_BONUSALLOT_PLANS_PLANVALUE = "PLANVALUE";
      public const string PER_BONUSALLOT_PLANS_PLANLEVEL = "PLANLEVEL";
      public const string PER_BONUSALLOT_PLANS_SPELLNO = "SPELLNO";
      public const string PER_BONUSALLOT_PLANS_CUSTOMNO = "CUSTOMNO";
      public const string PER_BONUSALLOT_PLANS_STROKENO = "STROKENO";
      public const string PER_BONUSALLOT_PLANS_CODENO = "CODENO";
      public const string PER_BONUSALLOT_PLANS_COMMENTARY = "COMMENTARY";
      /// <summary>
      /// Set in BuildDataTables and not read after it. table is the same object later reachable as
      /// Tables["PER_BONUSALLOT_PLANS"].
      /// </summary>
      DataTable table;
      DataColumn col;
      ArrayList list;
      BonusAllotPlansData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public BonusAllotPlansData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("PER_BONUSALLOT_PLANS");
            // PLANID is a string key, so "01" and "1" count as different plans.
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_PLANID, typeof(string));
            // Int columns such as FORMSID and HEADID keep DBNull until written, so a plan row may
            // exist with these left empty.
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_FORMSID, typeof(int));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_FORMSNAME, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_HEADID, typeof(int));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_HEADNAME, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_BONUSOBJ, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_BONUSOBJNAME, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_BONUSOBJSTYLE, typeof(int));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_PLANNAME, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_PLANTYPE, typeof(string));
            // The three value columns are decimal, so fractional amounts stay exact. For example,
            // 0.1 and 0.2 read from two rows sum to exactly 0.3.
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_CONSULTVALUE, typeof(decimal));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_LOSSADDVALUE, typeof(decimal));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_PLANVALUE, typeof(decimal));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_PLANLEVEL, typeof(int));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_SPELLNO, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_CUSTOMNO, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_STROKENO, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_CODENO, typeof(string));
            this.table.Columns.Add(PER_BONUSALLOT_PLANS_COMMENTARY, typeof(string));
            // A one-column key: Rows.Find("P1") returns that plan's row or null, and adding a
            // second "P1" row throws ConstraintException.
            this.list = new ArrayList();
            this.col = this.table.Columns[PER_BONUSALLOT_PLANS_PLANID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
