/*
 * Maps one row of the E_CA_IDIOGRAPHRECORD table, keyed on CAID, to an entity object with five
 * properties. Each property setter keeps EditState in step with the data: a real change to a value
 * moves an UnChanged entity to Modified, unless the base class's _isInitalize flag is true, in
 * which case EditState is left untouched. Validate adds no checks beyond the base class, and
 * ToString returns the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    [TableMap("E_CA_IDIOGRAPHRECORD", new string[] { "CAID" })]
    [Serializable]
    public class ECaIdiographrecordData:EntityBase
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ECaIdiographrecordData() { }

        #region 属性
        protected int caid = 0;
        [ColumnMapAttribute("CAID", "E_CA_IDIOGRAPHRECORD", DbType.Int32, false, "", 8)]
        public int Caid
        {
            get { return this.caid; }
            set
            {
                // The inequality check means that assigning the same value again, including null
                // to null, neither writes the field nor touches EditState; for strings, !=
                // compares contents, not references.
                if (this.caid != value)
                {
                    this.caid = value;
                    // Only the UnChanged state is promoted, so an entity already in any other
                    // state keeps it; for example, a Modified entity stays Modified after further
                    // edits.
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
            }
        }
        protected string cavalue = null;
        [ColumnMapAttribute("CAVALUE", "E_CA_IDIOGRAPHRECORD", DbType.String, true, "", 1048576)]
        public string Cavalue
        {
            get { return this.cavalue; }
            set
            {
                if (this.cavalue != value)
                {
                    this.cavalue = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
            }
        }
        protected string certsn = null;
        [ColumnMapAttribute("CERTSN", "E_CA_IDIOGRAPHRECORD", DbType.String, true, "", 50)]
        public string Certsn
        {
            get { return this.certsn; }
            set
            {
                if (this.certsn != value)
                {
                    this.certsn = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
            }
        }
        protected string idiographrecordid = null;
        [ColumnMapAttribute("IDIOGRAPHRECORDID", "E_CA_IDIOGRAPHRECORD", DbType.String, true, "", 10)]
        public string Idiographrecordid
        {
            get { return this.idiographrecordid; }
            set
            {
                if (this.idiographrecordid != value)
                {
                    this.idiographrecordid = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
            }
        }
        protected string reporttimes = null;
        [ColumnMapAttribute("REPORTTIMES", "E_CA_IDIOGRAPHRECORD", DbType.String, true, "", 1048576)]
        public string Reporttimes
        {
            get { return this.reporttimes; }
            set
            {
                if (this.reporttimes != value)
                {
                    this.reporttimes = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                        this.EditState = EntityState.Modified;
                }
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 数据验证函数
        /// </summary>
        /// <returns>数据检验是否成功标志</returns>
        public override bool Validate()
        {
            // The result is exactly base.Validate(); no property of this entity is checked here.
            bool isValid = base.Validate();
            return isValid;
        }
        /// <summary>
        /// 返回数据表名称
        /// </summary>
        public override string ToString()
        {
            // The returned text is the same table name given to the TableMap attribute on the
            // class.
            return @"E_CA_IDIOGRAPHRECORD";
        }
        #endregion
    }
}
