/*
 * Maps one row of H_TENDTIME onto an entity keyed on TENDTIMEID, with properties for the id, the
 * TENDTIME text and an optional MARK. The setters use the same change tracking as the other
 * EntityBase types. A real change marks the entity Modified, except during initialization or when
 * the entity is already Added.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using SystemFramework.NewCommon;
namespace EntityData.His.Doctor
{
    [Serializable]
    [TableMap("H_TENDTIME", new string[] { "TENDTIMEID" })]
    public class HTendtimeData : EntityBase
    {
        // MARK is the only field that starts null, and its ColumnMap is the only one here with a
        // fourth argument of true.
        protected string mark = null;
        protected string tendtime = string.Empty;
        protected string tendtimeid = string.Empty;
        public HTendtimeData()
            : base()
        { }

        public override bool Validate()
        {
            bool isValidate = base.Validate();

            return isValidate;
        }

        public override string ToString()
        {
            // Returns the mapped table name, not a description of the row.
            return "H_TENDTIME";
        }
        [ColumnMap("MARK", "H_TENDTIME", DbType.String, true, "", 20)]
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

        [ColumnMap("TENDTIME", "H_TENDTIME", DbType.String, false, "", 20)]
        public string Tendtime
        {
            set
            {
                if (this.tendtime != value)
                {
                    this.tendtime = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return tendtime;
            }
        }

        [ColumnMap("TENDTIMEID", "H_TENDTIME", DbType.String, false, "", 10)]
        public string Tendtimeid
        {
            set
            {
                // The key column goes through the same change check as the others, so assigning a
                // new TENDTIMEID to a loaded entity marks it Modified.
                if (this.tendtimeid != value)
                {
                    this.tendtimeid = value;
                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return tendtimeid;
            }
        }
    }
}
