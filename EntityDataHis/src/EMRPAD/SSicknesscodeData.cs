/*
 * Maps one row of the S_SICKNESSCODE table onto a change-tracked entity keyed by SICKNESSID. Every
 * property setter follows the same path: it compares the new value with the field and stores it
 * only if they differ. It then moves EditState from UnChanged to Modified, but only when
 * _isInitalize is false. Setters therefore share two pieces of EntityBase state, _isInitalize and
 * EditState. Values assigned while _isInitalize is true are stored without touching the state.
 * Once it is false, the first differing assignment on an UnChanged entity marks it Modified.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// 疾病词典表(S_SICKNESSCODE)
    /// </summary>
    [Serializable]
    [TableMap("S_SICKNESSCODE", new string[] {"SICKNESSID"})]
    public class SSicknesscodeData : EntityBase
    {
    
    // Only sicknessid and haschild start non-null, matching the only two non-nullable columns.
    // Every other field starts at null.
    protected string codeno = null;
    protected string customno = null;
    // Haschild is an int flag, non-nullable, and defaults to 0.
    protected int haschild = 0;
    protected string icd = null;
    protected string icd1 = null;
    protected string icd2 = null;
    protected string icd3 = null;
    protected string parentid = null;
    // Sicknessid is the sole TableMap key and starts as an empty string rather than null, so a new
    // entity that never assigns it carries an empty key.
    protected string sicknessid = string.Empty;
    protected string sicknessname = null;
    protected string spellno = null;
    protected string strokeno = null;
    
    /// <summary>
    /// Property 编码
    /// </summary>
    [ColumnMap( "CODENO","S_SICKNESSCODE", DbType.String, true, "", 16)]
    public string Codeno
    {
        get {
                return this.codeno;
            }
        set
        {
            // The setter uses ordinal string comparison. A case-only edit counts as a change, and
            // so does a switch between null and "".
            if (this.codeno != value)
            {
                // The field is written even while _isInitalize is true. Loading values therefore
                // fills the entity without changing EditState.
                this.codeno = value;

                // Only UnChanged is promoted. An entity already Modified, or in any other state,
                // keeps that state, so a second edit does not reset or re-mark anything.
                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 自定义码
    /// </summary>
    [ColumnMap( "CUSTOMNO","S_SICKNESSCODE", DbType.String, true, "", 16)]
    public string Customno
    {
        get {
                return this.customno;
            }
        set
        {
            if (this.customno != value)
            {
                this.customno = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 是否含有子类
    /// </summary>
    [ColumnMap( "HASCHILD","S_SICKNESSCODE", DbType.Int32, false, "", 4)]
    public int Haschild
    {
        get {
                return this.haschild;
            }
        set
        {
            // Plain int comparison: assigning 0 to a fresh entity, whose haschild already defaults
            // to 0, counts as no change and leaves EditState alone.
            if (this.haschild != value)
            {
                this.haschild = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property ICD10
    /// </summary>
    [ColumnMap( "ICD","S_SICKNESSCODE", DbType.String, true, "", 12)]
    public string Icd
    {
        // ICD allows 12 characters, while ICD1 to ICD3 allow only 8 each.
        get {
                return this.icd;
            }
        set
        {
            if (this.icd != value)
            {
                // The setter does not check length. A value longer than the 12 characters in
                // ColumnMap is stored here as given.
                this.icd = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    // Icd1, Icd2 and Icd3 have no summary. Each is a nullable 8-character string with the same
    // compare-then-mark setter.
    [ColumnMap( "ICD1","S_SICKNESSCODE", DbType.String, true, "", 8)]
    public string Icd1
    {
        get {
                return this.icd1;
            }
        set
        {
            // Both sides may be null. Assigning null to a field that is already null compares
            // equal and is skipped, while null replaced by any string, even "", counts as a
            // change.
            if (this.icd1 != value)
            {
                this.icd1 = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "ICD2","S_SICKNESSCODE", DbType.String, true, "", 8)]
    public string Icd2
    {
        get {
                return this.icd2;
            }
        set
        {
            if (this.icd2 != value)
            {
                this.icd2 = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "ICD3","S_SICKNESSCODE", DbType.String, true, "", 8)]
    public string Icd3
    {
        get {
                return this.icd3;
            }
        set
        {
            if (this.icd3 != value)
            {
                this.icd3 = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 父ID，与EMR对应
    /// </summary>
    [ColumnMap( "PARENTID","S_SICKNESSCODE", DbType.String, true, "", 12)]
    public string Parentid
    {
        get {
                return this.parentid;
            }
        set
        {
            // Parentid has the same 12-character size as SICKNESSID, the single key column of this
            // table.
            if (this.parentid != value)
            {
                // The setter only compares and stores. Nothing here ties Parentid to an existing
                // Sicknessid, so any string is accepted.
                this.parentid = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 标志
    /// </summary>
    [ColumnMap( "SICKNESSID","S_SICKNESSCODE", DbType.String, false, "", 12)]
    public string Sicknessid
    {
        get {
                return this.sicknessid;
            }
        set
        {
            if (this.sicknessid != value)
            {
                // Sicknessid is the only key in TableMap. Changing it on a loaded entity marks it
                // modified like any other field.
                this.sicknessid = value;

                // A key change on an entity that is already Modified leaves EditState as it is.
                // Nothing in this class records the previous key value.
                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 疾病名
    /// </summary>
    [ColumnMap( "SICKNESSNAME","S_SICKNESSCODE", DbType.String, true, "", 100)]
    public string Sicknessname
    {
        // Sicknessname is the widest column in the table at 100 characters, against 16 for the
        // code columns.
        get {
                return this.sicknessname;
            }
        set
        {
            if (this.sicknessname != value)
            {
                this.sicknessname = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 拼音编码
    /// </summary>
    [ColumnMap( "SPELLNO","S_SICKNESSCODE", DbType.String, true, "", 16)]
    public string Spellno
    {
        get {
                return this.spellno;
            }
        set
        {
            // Spellno and Strokeno are separate nullable 16-character columns. Setting one never
            // derives or updates the other, so each must be assigned on its own.
            if (this.spellno != value)
            {
                this.spellno = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 五笔编码
    /// </summary>
    [ColumnMap( "STROKENO","S_SICKNESSCODE", DbType.String, true, "", 16)]
    public string Strokeno
    {
        get {
                return this.strokeno;
            }
        set
        {
            if (this.strokeno != value)
            {
                this.strokeno = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    
    // The constructor adds nothing. Fields keep their initializers, and the starting EditState and
    // _isInitalize come from EntityBase.
    public SSicknesscodeData()
    {
    }
    
    public override bool Validate()
    {
        // Validate adds no rules beyond the base check.
        bool result = base.Validate();

        
		return result; 
    }
    
    public override string ToString()
    {
        // ToString returns the mapped table name, not any field values.
        return "S_SICKNESSCODE";
    }
    }
}
