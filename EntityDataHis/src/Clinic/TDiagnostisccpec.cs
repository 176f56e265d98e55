/*
 * Maps one row of table T_DIAGNOSTICSSPEC, keyed by ID, to an entity with five column properties,
 * all stored in protected fields. Each setter stores a new value only when it differs from the
 * current one. After a real change, the setter moves the inherited EditState from UnChanged to
 * Modified, unless the inherited _isInitalize flag is set. Validate and ToString add nothing
 * row-specific.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.Clinic
{
    /// <summary>
    /// 表名是T_DIAGNOSTICSSPEC
    /// </summary>
    [Serializable]
    [TableMap("T_DIAGNOSTICSSPEC", new string[] { "ID" })]
    public class TDiagnostisccpec : EntityBase
    {
	  #region Fields
        // Key column named in TableMap; starts at 0, not null.
        protected int id = 0;

        /// <summary>
        /// 关联ID1诊断数据类型2手术类型3诊断描述
        /// </summary>
        protected Nullable<int> spectypeid = null;

        /// <summary>
        /// 描述
        /// </summary>
        protected string diagnosticsitem = null;

        /// <summary>
        /// 诊断详细描述
        /// </summary>
        protected string specification = null;

        /// <summary>
        /// 医保编码
        /// </summary>
        protected string medicalcode = null;

	  #endregion

        #region Constructors

        // Leaves id at 0 and the other four fields null.
        public TDiagnostisccpec()
        {
        }

        #endregion

        #region Methods
        public override bool Validate()
        {
            // Adds no checks of its own, so the result is exactly the base class's.
            bool result = base.Validate();
            if (!result) return false;

            return result;
        }

        // Returns the table name, so every instance prints the same text.
        public override string ToString()
        {
            return "T_DIAGNOSTICSSPEC";
        }
        #endregion
	   
        #region Properties
        // The fourth ColumnMap argument is false only here; the other four columns, whose fields
        // start null, pass true.
        [ColumnMap("ID", "T_DIAGNOSTICSSPEC", DbType.Int32, false, "", 4)]
        public int Id
        {
            get { return id; }
            set
            {
                // Assigning the current value, such as 5 over 5, leaves EditState untouched.
                if (id != value)
                {
                    id = value;
                    // Only UnChanged becomes Modified; any other state is kept as it is.
                    if (!_isInitalize 
                        && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        /// <summary>
        /// 关联ID<br/>
        /// 1诊断数据类型<br/>
        /// 2手术类型<br/>
        /// 3诊断描述
        /// </summary>
        [ColumnMap("SPECTYPEID", "T_DIAGNOSTICSSPEC", DbType.Int32, true, "", 4)]
        public Nullable<int> Spectypeid
        {
            get { return spectypeid; }
            set
            {
                // Lifted Nullable comparison: null versus 3 differs, while null versus null is
                // equal and changes nothing.
                if (spectypeid != value)
                {
                    spectypeid = value;
                    if (!_isInitalize 
                        && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [ColumnMap("DIAGNOSTICSITEM", "T_DIAGNOSTICSSPEC", DbType.String, true, "", 150)]
        public string Diagnosticsitem
        {
            get { return diagnosticsitem; }
            set
            {
                // String inequality compares text, so null to "" counts as a change, but the same
                // text in a new string does not.
                if (diagnosticsitem != value)
                {
                    diagnosticsitem = value;
                    if (!_isInitalize 
                        && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        /// <summary>
        /// 诊断详细描述
        /// </summary>
        [ColumnMap("SPECIFICATION", "T_DIAGNOSTICSSPEC", DbType.String, true, "", 1048576)]
        public string Specification
        {
            get { return specification; }
            set
            {
                // Same rule applies to this column, mapped with size 1048576.
                if (specification != value)
                {
                    specification = value;
                    if (!_isInitalize 
                        && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        /// <summary>
        /// 医保编码
        /// </summary>
        [ColumnMap("MEDICALCODE", "T_DIAGNOSTICSSPEC", DbType.String, true, "", 50)]
        public string Medicalcode
        {
            get { return medicalcode; }
            set
            {
                // Same rule applies to this column, mapped with size 50.
                if (medicalcode != value)
                {
                    medicalcode = value;
                    if (!_isInitalize 
                        && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        #endregion
    }
}
