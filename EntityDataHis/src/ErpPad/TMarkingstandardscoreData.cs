/*
 * Represents one row of T_MARKINGSTANDARDSCORE as an entity keyed, per TableMap, by the pair
 * STANDARDID and STENCILID. Each property is tied to its column through ColumnMap. Every setter
 * keeps one rule: a differing value is stored, and if the inherited _isInitalize flag is clear and
 * EditState is UnChanged, the entity becomes Modified. Validate and ToString add nothing beyond
 * the base check and the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.ErpPad
{
    /// <summary>
    /// (T_MARKINGSTANDARDSCORE)
    /// </summary>
    [Serializable]
    [TableMap("T_MARKINGSTANDARDSCORE", new string[] {"STANDARDID", "STENCILID"})]
    public class TMarkingstandardscoreData : EntityBase
    {
    
    // The members whose ColumnMap passes true as the fourth argument start as null: Item,
    // Scoreexplain, Scoreunits and Vetotype. The rest start at an empty string or zero.
    protected string content = string.Empty;
    // Isindividualveto and Isqualified are plain ints, so a new entity reads 0 for both until they
    // are set.
    protected int isindividualveto = 0;
    protected int isqualified = 0;
    protected int? item = null;
    protected decimal score = 0;
    protected string scoreexplain = null;
    protected string scoreunits = null;
    protected string standardid = string.Empty;
    protected int standardindex = 0;
    protected string stencilid = string.Empty;
    protected string vetotype = null;
    
    [ColumnMap( "CONTENT","T_MARKINGSTANDARDSCORE", DbType.String, false, "", 300)]
    public string Content
    {
        get {
                return this.content;
            }
        set
        {
            // Only a differing value is stored and can mark the entity; assigning the same text
            // again leaves EditState as it was.
            if (this.content != value)
            {
                this.content = value;

                // The state moves only from UnChanged to Modified, and any other state is kept.
                // Nothing is recorded while _isInitalize is set.
                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "ISINDIVIDUALVETO","T_MARKINGSTANDARDSCORE", DbType.Int32, false, "", 4)]
    public int Isindividualveto
    {
        get {
                return this.isindividualveto;
            }
        set
        {
            if (this.isindividualveto != value)
            {
                this.isindividualveto = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "ISQUALIFIED","T_MARKINGSTANDARDSCORE", DbType.Int32, false, "", 4)]
    public int Isqualified
    {
        get {
                return this.isqualified;
            }
        set
        {
            if (this.isqualified != value)
            {
                this.isqualified = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 评分内容sortid
    /// </summary>
    [ColumnMap( "ITEM","T_MARKINGSTANDARDSCORE", DbType.Int32, true, "", 4)]
    public int? Item
    {
        get {
                return this.item;
            }
        set
        {
            // The comparison is on the nullable value, so going from null to 1 or from 1 to null
            // both count as changes, while null to null does not.
            if (this.item != value)
            {
                this.item = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "SCORE","T_MARKINGSTANDARDSCORE", DbType.Decimal, false, "", 18)]
    public decimal Score
    {
        get {
                return this.score;
            }
        set
        {
            // Decimal equality ignores trailing zeros. Setting 5.0 while 5.00 is held is therefore
            // not seen as a change, and the stored value keeps its old scale.
            if (this.score != value)
            {
                this.score = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 评分说明
    /// </summary>
    [ColumnMap( "SCOREEXPLAIN","T_MARKINGSTANDARDSCORE", DbType.String, true, "", 300)]
    public string Scoreexplain
    {
        get {
                return this.scoreexplain;
            }
        set
        {
            if (this.scoreexplain != value)
            {
                this.scoreexplain = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 单位
    /// </summary>
    [ColumnMap( "SCOREUNITS","T_MARKINGSTANDARDSCORE", DbType.String, true, "", 20)]
    public string Scoreunits
    {
        get {
                return this.scoreunits;
            }
        set
        {
            if (this.scoreunits != value)
            {
                this.scoreunits = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 评分标准ID
    /// </summary>
    [ColumnMap( "STANDARDID","T_MARKINGSTANDARDSCORE", DbType.String, false, "", 40)]
    public string Standardid
    {
        get {
                return this.standardid;
            }
        // Standardid and Stencilid together form the key, and both start empty, so a new entity
        // carries an empty key pair until both are set.
        set
        {
            if (this.standardid != value)
            {
                this.standardid = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    [ColumnMap( "STANDARDINDEX","T_MARKINGSTANDARDSCORE", DbType.Int32, false, "", 4)]
    public int Standardindex
    {
        get {
                return this.standardindex;
            }
        set
        {
            if (this.standardindex != value)
            {
                this.standardindex = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 评分表ID
    /// </summary>
    [ColumnMap( "STENCILID","T_MARKINGSTANDARDSCORE", DbType.String, false, "", 40)]
    public string Stencilid
    {
        get {
                return this.stencilid;
            }
        set
        {
            if (this.stencilid != value)
            {
                this.stencilid = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    /// <summary>
    /// Property 1:一票否决2:强制扣分
    /// </summary>
    [ColumnMap( "VETOTYPE","T_MARKINGSTANDARDSCORE", DbType.String, true, "", 30)]
    public string Vetotype
    {
        get {
                return this.vetotype;
            }
        set
        {
            // Vetotype is stored as text and may be null; this setter does not check the value
            // against the codes listed above.
            if (this.vetotype != value)
            {
                this.vetotype = value;

                if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                {
                    this.EditState = EntityState.Modified;
                }
            }
        }
    }
    
    
    public TMarkingstandardscoreData()
    {
    }
    
    // Returns the base result unchanged; no rule on Score, the key columns or the flag fields is
    // added here.
    public override bool Validate()
    {
        bool result = base.Validate();

        
		return result; 
    }
    
    // Returns the mapped table name rather than any field value, so every instance gives the same
    // text.
    public override string ToString()
    {
        return "T_MARKINGSTANDARDSCORE";
    }
    }
}
