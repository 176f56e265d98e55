/*
 * Maps one row of C_MEDRECTYPE onto an entity keyed on MEDRECID, with properties for codes, the
 * type text, an optional order number and a usage type. Each mapped setter stores a changed value
 * and marks the entity Modified, unless the entity is initializing or already Added. IsChecked
 * stands apart: its ColumnMap names E_GRADEMEDRECTYPE with a shorter argument list, and its setter
 * does no change tracking.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    [Serializable]
    [TableMap("C_MEDRECTYPE", new string[] { "MEDRECID" })]
    public class CMedrectypeData : EntityBase
    {
        // CODENO, MEDRECID and MEDRECTYPE start as empty strings and the rest start null; the null
        // ones are exactly the properties whose ColumnMap fourth argument is true.
        protected string codeno = string.Empty;
        protected string customno = null;
        protected string medrecid = string.Empty;
        protected string medrectype = string.Empty;
        // Nullable, so an absent order number stays null instead of becoming 0.
        protected Nullable<int> orderid = null;
        protected string spellno = null;
        protected string strokeno = null;
        protected string usetype = null;
        /// <summary>
        /// 是否在E_GRADEMEDRECTYPE中存在
        /// </summary>
        private bool _ischecked;
        // IsChecked starts false, since _ischecked has no initializer.
        public CMedrectypeData()
            : base()
        { }

        /// <summary>
        /// 是否在E_GRADEMEDRECTYPE中存在
        /// </summary>
        [ColumnMap("ISCHECKED", "E_GRADEMEDRECTYPE", "是否被选中")]
        public bool IsChecked
        {
            get { return _ischecked; }
            // This setter skips the EditState logic, so toggling IsChecked never marks the entity
            // Modified.
            set {_ischecked = value; }
        }
        // Returns the base result unchanged; this class adds no checks of its own.
        public override bool Validate()
        {
            bool isValidate = base.Validate();

            return isValidate;
        }

        public override string ToString()
        {
            // Returns the table name from TableMap, not the row's values.
            return "C_MEDRECTYPE";
        }

        /// <summary>
        ///  代码
        /// </summary>
        [ColumnMap("CODENO", "C_MEDRECTYPE", DbType.String, false, "代码", 10)]
        public string Codeno
        {
            set
            {
                // The comparison runs before the assignment, so setting CODENO to its current
                // value leaves change tracking untouched.
                if (this.codeno != value)
                {
                    this.codeno = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return codeno;
            }
        }

        /// <summary>
        ///  自定义码
        /// </summary>
        [ColumnMap("CUSTOMNO", "C_MEDRECTYPE", DbType.String, true, "自定义码", 10)]
        public string Customno
        {
            set
            {
                if (this.customno != value)
                {
                    this.customno = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return customno;
            }
        }

        /// <summary>
        ///  内码
        /// </summary>
        [ColumnMap("MEDRECID", "C_MEDRECTYPE", DbType.String, false, "内码", 10)]
        public string Medrecid
        {
            set
            {
                // MEDRECID is the TableMap key, yet changing it is tracked like any other column
                // and marks a loaded entity Modified.
                if (this.medrecid != value)
                {
                    this.medrecid = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return medrecid;
            }
        }

        /// <summary>
        ///  病例类型
        /// </summary>
        [ColumnMap("MEDRECTYPE", "C_MEDRECTYPE", DbType.String, false, "病例类型", 20)]
        public string Medrectype
        {
            set
            {
                if (this.medrectype != value)
                {
                    this.medrectype = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return medrectype;
            }
        }

        /// <summary>
        ///  序号
        /// </summary>
        [ColumnMap("ORDERID", "C_MEDRECTYPE", DbType.Int32, true, "序号", 4)]
        public Nullable<int> Orderid
        {
            set
            {
                // The lifted != on Nullable<int> treats null to 5, or 5 to 6, as a change. Null to
                // null and 5 to 5 are not changes, so those two cases leave EditState unchanged.
                if (this.orderid != value)
                {
                    this.orderid = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return orderid;
            }
        }

        /// <summary>
        ///  拼音码
        /// </summary>
        [ColumnMap("SPELLNO", "C_MEDRECTYPE", DbType.String, true, "拼音码", 10)]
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

        /// <summary>
        ///  五笔码
        /// </summary>
        [ColumnMap("STROKENO", "C_MEDRECTYPE", DbType.String, true, "五笔码", 10)]
        public string Strokeno
        {
            set
            {
                if (this.strokeno != value)
                {
                    this.strokeno = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return strokeno;
            }
        }

        /// <summary>
        ///  病人类型
        /// </summary>
        [ColumnMap("USETYPE", "C_MEDRECTYPE", DbType.String, true, "病人类型", 20)]
        public string Usetype
        {
            set
            {
                if (this.usetype != value)
                {
                    this.usetype = value;

                    if (!this._isInitalize && this.EditState != EntityState.Added)
                    {
                        this.EditState = EntityState.Modified;

                    }
                }
            }
            get
            {
                return usetype;
            }
        }
    }
}
