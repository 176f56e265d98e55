/*
 * Maps one row of T_LEECHDOM_ALLERGY onto an entity keyed on ALLERGYID. Each property's ColumnMap
 * gives the column name, table, database type, a flag, a label and a length. Each setter stores
 * the new value and, when the value has really changed, marks the entity Modified. It does not do
 * this while the entity is initializing or when it is already marked Added. Validate and ToString
 * add no field-level logic of their own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    [Serializable]
    [TableMap("T_LEECHDOM_ALLERGY", new string[] { "ALLERGYID" })]
    public class TLeechdomAllergyData : EntityBase
    {
        protected string allergycode = string.Empty;
        protected string allergyid = string.Empty;
        protected string allergyname = string.Empty;
        // MARK starts as null while the other fields start empty; it is also the only property
        // here whose ColumnMap fourth argument is true.
        protected string mark = null;
        protected string spellno = string.Empty;
        public TLeechdomAllergyData()
            : base()
        { }

        // Returns the base result unchanged, so no column rule such as the declared length is
        // checked in this class.
        public override bool Validate()
        {
            bool isValidate = base.Validate();

            return isValidate;
        }

        // Returns the mapped table name rather than any field values.
        public override string ToString()
        {
            return "T_LEECHDOM_ALLERGY";
        }

        [ColumnMap("ALLERGYCODE", "T_LEECHDOM_ALLERGY", DbType.String, false, "", 20)]
        public string Allergycode
        {
            set
            {
                // String != compares by value, so assigning the same text again leaves EditState
                // untouched, while going from null to an empty string counts as a change.
                if (this.allergycode != value)
                {
                    this.allergycode = value;
                    // An entity already in the Added state keeps it, and a setter run while
                    // _isInitalize is true changes the field without touching EditState.
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return allergycode;
            }
        }

        [ColumnMap("ALLERGYID", "T_LEECHDOM_ALLERGY", DbType.String, false, "", 10)]
        public string Allergyid
        {
            set
            {
                if (this.allergyid != value)
                {
                    this.allergyid = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return allergyid;
            }
        }

        [ColumnMap("ALLERGYNAME", "T_LEECHDOM_ALLERGY", DbType.String, false, "", 50)]
        public string Allergyname
        {
            set
            {
                if (this.allergyname != value)
                {
                    this.allergyname = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return allergyname;
            }
        }

        [ColumnMap("MARK", "T_LEECHDOM_ALLERGY", DbType.String, true, "", 20)]
        public string Mark
        {
            set
            {
                if (this.mark != value)
                {
                    this.mark = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return mark;
            }
        }

        [ColumnMap("SPELLNO", "T_LEECHDOM_ALLERGY", DbType.String, false, "", 20)]
        public string Spellno
        {
            set
            {
                if (this.spellno != value)
                {
                    this.spellno = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return spellno;
            }
        }
    }
}
