/*
 * Maps one T_SCOREINFO row to an object whose properties carry ColumnMap attributes giving column
 * name, table, DbType and size, with the class-level TableMap listing SCOREID. Every setter
 * follows one pattern: when the new value differs, it stores the value and moves EditState from
 * UnChanged to Modified, unless _isInitalize is set. A batch of assignments made while
 * _isInitalize is true therefore leaves the state untouched, and only the first real change
 * afterwards marks the object Modified.
 */
using System;
using SystemFramework.NewCommon;
namespace EntityData.His.ErpPad
{
	/// <summary>
	/// TScoreinfoData:病历数据
	/// </summary>
    [TableMap("T_SCOREINFO", new string[] { "SCOREID" })]
    [Serializable()]
    public class TScoreinfoData:EntityBase
	{
		// The field initializers set the starting values. The strings start empty except
		// examinetypeid, the ints start at 0, gradedate starts at DateTime.MinValue, and the
		// nullable fields start null.
		public TScoreinfoData(){}
        // Adds no checks of its own and returns whatever the base Validate reports.
        public override bool Validate()
        {
            bool result = base.Validate();
            return result;
        }
        // Returns the table name "T_SCOREINFO" rather than any field values.
        public override string ToString()
        {
            return "T_SCOREINFO";
        }
		#region Model
		// Backing fields are protected, so a subclass can write them directly without passing
		// through the setters and without changing EditState.
		protected string inhosid = string.Empty;
		protected string scoreid = string.Empty;
		protected int examinetype = 0;
		// Unlike the other string fields, examinetypeid has no initializer and starts null.
		protected string examinetypeid ;
		// gradedate is a non-nullable DateTime, so "no date" is held as DateTime.MinValue rather
		// than null.
		protected DateTime gradedate = DateTime.MinValue;
		// examinetypedate and finalscore are nullable and start null.
		protected DateTime? examinetypedate =null;
		protected string gradeuser = string.Empty;
		protected int inhostime = 0;
		protected decimal? finalscore =null;
		protected string casehistorylevel = string.Empty;
		#region 属性
		/// <summary>
		/// inhosid
		/// </summary>
        [ColumnMap("INHOSID", "T_SCOREINFO", System.Data.DbType.String, false, "", 12)]
		public string Inhosid
		{
			get{ return inhosid; }
			// Setting the value it already holds does nothing. For example, assigning "" to a
			// fresh object keeps EditState as it was, while assigning null replaces "" and can
			// mark the object Modified.
			set 
			{
                if (this.inhosid != value)
                {
                    this.inhosid = value;
                    // Only the UnChanged state is promoted. Any other EditState is left as it is,
                    // and no change is recorded while _isInitalize is true.
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// scoreid
		/// </summary>
        [ColumnMap("SCOREID", "T_SCOREINFO", System.Data.DbType.String, false, "", 40)]
        public string Scoreid
		{
			get{ return scoreid; }
			set 
			{
                if (this.scoreid != value)
                {
                    this.scoreid = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// examinetype
		/// </summary>
        [ColumnMap("EXAMINETYPE", "T_SCOREINFO", System.Data.DbType.Int32, false, "", 4)]
        public int Examinetype
		{
			get{ return examinetype; }
			set 
			{
                if (this.examinetype != value)
                {
                    this.examinetype = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// examinetypeid
		/// </summary>
        [ColumnMap("EXAMINETYPEID", "T_SCOREINFO", System.Data.DbType.String, true, "", 50)]
        public string Examinetypeid
		{
			get{ return examinetypeid; }
			// The fourth ColumnMap argument is true here and on Examinetypedate and Finalscore,
			// the three members whose default is null.
			set 
			{
                if (this.examinetypeid != value)
                {
                    this.examinetypeid = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// gradedate
		/// </summary>
        [ColumnMap("GRADEDATE", "T_SCOREINFO", System.Data.DbType.DateTime, false, "", 10)]
        public DateTime Gradedate
		{
			get{ return gradedate; }
			set 
			{
                // DateTime comparison uses exact ticks, so the same day with a different time of
                // day counts as a change.
                if (this.gradedate != value)
                {
                    this.gradedate = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// examinetypedate
		/// </summary>
        [ColumnMap("EXAMINETYPEDATE", "T_SCOREINFO", System.Data.DbType.DateTime, true, "", 10)]
        public DateTime? Examinetypedate
		{
			get{ return examinetypedate; }
			set 
			{
                // Lifted nullable comparison treats null and a date as different, so both null →
                // date and date → null go through the update and mark the object.
                if (this.examinetypedate != value)
                {
                    // For a non-null value, Convert.ToDateTime yields the same DateTime, so the
                    // stored date equals the one assigned.
                    if (value != null)
                        this.examinetypedate = Convert.ToDateTime(value);
                    else
                        this.examinetypedate = null;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// gradeuser
		/// </summary>
        [ColumnMap("GRADEUSER", "T_SCOREINFO", System.Data.DbType.String, false, "", 30)]
        public string Gradeuser
		{
			get{ return gradeuser; }
			set 
			{
                if (this.gradeuser != value)
                {
                    this.gradeuser = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// inhostime
		/// </summary>
        [ColumnMap("INHOSTIME", "T_SCOREINFO", System.Data.DbType.Int32, false, "", 4)]
        public int Inhostime
		{
			get{ return inhostime; }
			set 
			{
                if (this.inhostime != value)
                {
                    this.inhostime = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// finalscore
		/// </summary>
        [ColumnMap("FINALSCORE", "T_SCOREINFO", System.Data.DbType.Decimal, true, "", 18)]
        public decimal? Finalscore
		{
			get{ return finalscore; }
			set 
			{
                // Decimal equality ignores scale. If finalscore holds 1.0 and 1.00 is assigned,
                // the two compare equal, nothing is stored, and the value keeps its original
                // scale.
                if (this.finalscore != value)
                {
                    this.finalscore = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		/// <summary>
		/// casehistorylevel
		/// </summary>
        [ColumnMap("CASEHISTORYLEVEL", "T_SCOREINFO", System.Data.DbType.String, false, "", 10)]
        public string Casehistorylevel
		{
			get{ return casehistorylevel; }
			set 
			{
                // Follows the same pattern: it compares, stores and then marks the object Modified
                // when the value changes.
                if (this.casehistorylevel != value)
                {
                    this.casehistorylevel = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
			}
		}
		#endregion
		#endregion
	}
}
