/*
 * Holds one row of the CP_CANELINPATHREASON table as an entity whose TableMap names REASONID as
 * its key. Each property is tied to a column through ColumnMap. Every setter follows one pattern:
 * it stores a value only when it differs from the current one. Then, unless the inherited
 * _isInitalize flag is set, it moves EditState from UnChanged to Modified. Validate and ToString
 * add nothing beyond the base check and the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// CP_CANELINPATHREASON(CP_CANELINPATHREASON)
    /// </summary>
    [Serializable]
    [TableMap("CP_CANELINPATHREASON", new string[] {"REASONID"})]
    public class CPCanelinpathreasonData : EntityBase
    {
    
    // The fields that start as null are exactly those whose ColumnMap passes true as the fourth
    // argument. The others start at string.Empty or DateTime.MinValue, so an untouched entity
    // holds no null in those members.
    protected int? currentinhosmark = null;
    protected string icdcode = string.Empty;
    protected string inhosid = null;
    protected DateTime operatortime = DateTime.MinValue;
    protected string operatoruser = string.Empty;
    protected string reasoncontent = string.Empty;
    protected string reasonid = string.Empty;
    
    /// <summary>
    /// Property currentinhosmark
    /// </summary>
    [ColumnMap( "CURRENTINHOSMARK","CP_CANELINPATHREASON", DbType.Int32, true, "", 4)]
    public int? Currentinhosmark
    {
        get {
                return this.currentinhosmark;
            }
        set
        {
            // An equal value is ignored, so reassigning what is already held leaves EditState
            // untouched. For this nullable int, going from null to 3 or from 3 to null counts as a
            // change, while null to null does not.
            if (this.currentinhosmark != value)
            {
                this.currentinhosmark = value;

                // Only an UnChanged entity is moved to Modified, and any other state is kept as it
                // is. While _isInitalize is set, no change is recorded at all, although the new
                // value is still stored.
                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property icdcode
    /// </summary>
    [ColumnMap( "ICDCODE","CP_CANELINPATHREASON", DbType.String, false, "", 40)]
    public string Icdcode
    {
        get {
                return this.icdcode;
            }
        set
        {
            if (this.icdcode != value)
            {
                this.icdcode = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property inhosid
    /// </summary>
    [ColumnMap( "INHOSID","CP_CANELINPATHREASON", DbType.String, true, "", 30)]
    public string Inhosid
    {
        get {
                return this.inhosid;
            }
        set
        {
            if (this.inhosid != value)
            {
                this.inhosid = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property operatortime
    /// </summary>
    [ColumnMap( "OPERATORTIME","CP_CANELINPATHREASON", DbType.DateTime, false, "", 10)]
    public DateTime Operatortime
    {
        get {
                return this.operatortime;
            }
        set
        {
            // DateTime comparison is by value, so setting the time already held does not mark the
            // entity. A new entity keeps DateTime.MinValue here until a time is assigned.
            if (this.operatortime != value)
            {
                this.operatortime = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property operatoruser
    /// </summary>
    [ColumnMap( "OPERATORUSER","CP_CANELINPATHREASON", DbType.String, false, "", 30)]
    public string Operatoruser
    {
        get {
                return this.operatoruser;
            }
        set
        {
            if (this.operatoruser != value)
            {
                this.operatoruser = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property reasoncontent
    /// </summary>
    [ColumnMap( "REASONCONTENT","CP_CANELINPATHREASON", DbType.String, false, "", 300)]
    public string Reasoncontent
    {
        get {
                return this.reasoncontent;
            }
        set
        {
            if (this.reasoncontent != value)
            {
                this.reasoncontent = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property reasonid
    /// </summary>
    [ColumnMap( "REASONID","CP_CANELINPATHREASON", DbType.String, false, "", 40)]
    public string Reasonid
    {
        get {
                return this.reasonid;
            }
        set
        {
            // Reasonid is the key named in TableMap. It starts as an empty string, so a new entity
            // carries an empty key until this is set.
            if (this.reasonid != value)
            {
                this.reasonid = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    
    public CPCanelinpathreasonData()
    {
    }
    
    // Returns whatever the base check gives; no column-level rule is added here.
    public override bool Validate()
    {
        bool result = base.Validate();

        
		return result; 
    }
    
    // Returns the mapped table name rather than any field value, so every instance prints the same
    // text.
    public override string ToString()
    {
        return "CP_CANELINPATHREASON";
    }
    }
}
