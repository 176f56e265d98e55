/*
 * Maps one row of E_PADTEMPLATE, keyed by TEMPLATEID, onto an EntityBase object through the
 * TableMap and ColumnMap attributes. Nine backing fields hold the stored columns. Each of their
 * setters writes the field only when the new value differs, then moves the entity from UnChanged
 * to Modified unless the base-class flag _isInitalize is set. Office and Padname carry ColumnMap
 * attributes that name T_OFFICE and E_PADTYPE and use plain setters, so filling them never changes
 * EditState. Validate defers entirely to the base class.
 */
using System;
using System.Data.SqlClient;
using System.Data;


using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Note:病历模板
    /// </summary>
    [Serializable]
    [TableMap("E_PADTEMPLATE", new string[] { "TEMPLATEID" })]
    public class EPadtemplateData : SystemFramework.NewCommon.EntityBase
    {

        #region 表字段属性

        /// <summary>
        /// 备注
        /// </summary>
        protected string commentary = null;

        /// <summary>
        /// 文件名
        /// </summary>
        protected string filename = null;

        /// <summary>
        /// 文件路径
        /// </summary>
        protected string filepath = null;

        /// <summary>
        /// 所有者ID
        /// </summary>
        protected string ownerid = null;

        /// <summary>
        /// 病历名称编号
        /// </summary>
        protected string padnameid = string.Empty;

        /// <summary>
        /// 科室ID
        /// </summary>
        protected string padofficeid = null;

        /// <summary>
        /// 模板代码ID
        /// </summary>
        protected string templateid = "0000";

        /// <summary>
        /// 模板名称
        /// </summary>
        protected string templatename = string.Empty;

        /// <summary>
        /// 模板类型
        /// </summary>
        protected string templatetype = string.Empty;

        /// <summary>
        /// 备注
        /// </summary>
        [ColumnMap("COMMENTARY", "E_PADTEMPLATE", DbType.String, true, "备注", 200)]
        public string Commentary
        {
            get { return commentary; }

            set
            {
                // The string != operator compares contents ordinally. Assigning an equal string,
                // even a different instance, leaves EditState alone, while a change of letter case
                // alone counts as an edit.
                if (commentary != value)
                {
                    commentary = value;
                    // Only an UnChanged entity moves to Modified, so an entity in any other state
                    // keeps that state. While _isInitalize is true, no state change happens at
                    // all.
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        [ColumnMap("FILENAME", "E_PADTEMPLATE", DbType.String, true, "文件名称", 50)]
        public string Filename
        {
            get { return filename; }

            set
            {
                if (filename != value)
                {
                    filename = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        [ColumnMap("FILEPATH", "E_PADTEMPLATE", DbType.String, true, "文件路径", 200)]
        public string Filepath
        {
            get { return filepath; }

            set
            {
                if (filepath != value)
                {
                    filepath = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 所有者ID
        /// </summary>
        [ColumnMap("OWNERID", "E_PADTEMPLATE", DbType.String, true, "所有者ID", 20)]
        public string Ownerid
        {
            get { return ownerid; }

            set
            {
                if (ownerid != value)
                {
                    ownerid = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 病历名称编号
        /// </summary>
        [ColumnMap("PADNAMEID", "E_PADTEMPLATE", DbType.String, false, "病历名称编号", 20)]
        public string Padnameid
        {
            // The four properties whose ColumnMap flag is false start non-null. Padnameid,
            // Templatename and Templatetype start as empty strings and Templateid as "0000". The
            // other five start as null.
            get { return padnameid; }

            set
            {
                if (padnameid != value)
                {
                    padnameid = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 科室ID
        /// </summary>
        [ColumnMap("PADOFFICEID", "E_PADTEMPLATE", DbType.String, true, "科室ID", 20)]
        public string Padofficeid
        {
            get { return padofficeid; }

            set
            {
                if (padofficeid != value)
                {
                    padofficeid = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 模板代码ID
        /// </summary>
        [ColumnMap("TEMPLATEID", "E_PADTEMPLATE", DbType.String, false, "模板代码ID", 10)]
        public string Templateid
        {
            get { return templateid; }

            set
            {
                if (templateid != value)
                {
                    // Templateid is the key named in TableMap. A new entity keeps "0000" until
                    // this is set, so two entities that never set it carry the same key.
                    templateid = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 模板名称
        /// </summary>
        [ColumnMap("TEMPLATENAME", "E_PADTEMPLATE", DbType.String, false, "模板名称", 50)]
        public string Templatename
        {
            get { return templatename; }

            set
            {
                if (templatename != value)
                {
                    templatename = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }
        /// <summary>
        /// 模板类型
        /// </summary>
        [ColumnMap("TEMPLATETYPE", "E_PADTEMPLATE", DbType.String, false, "模板类型", 20)]
        public string Templatetype
        {
            get { return templatetype; }

            set
            {
                if (templatetype != value)
                {
                    templatetype = value;
                    if (!_isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified;
                }
            }
        }

        string _office;

        // This three-argument ColumnMap names another table and gives no DbType or length, unlike
        // the E_PADTEMPLATE columns.
        [ColumnMap("OFFICE", "T_OFFICE", "科室")]
        public string Office
        {
            get { return _office; }
            // The plain assignment skips the change check, so setting Office never marks the
            // entity Modified.
            set { _office = value; }
        }

        string _padname;

        [ColumnMap("PADNAME", "E_PADTYPE", "病历名称")]
        public string Padname
        {
            get { return _padname; }
            // As with Office, setting Padname leaves EditState unchanged.
            set { _padname = value; }
        }
        #endregion


        #region 构造和重构方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public EPadtemplateData()
        {

        }

        // 检查数据的合法性
        public override bool Validate()
        {
            // No checks are added here; the result is exactly that of base.Validate().
            bool success = base.Validate();
            return success;
        }
        // 自定义调试
        public override string ToString()
        {
            // Returns the table name, so every instance prints the same text whatever its field
            // values.
            return "E_PADTEMPLATE";
        }

        #endregion
    }
}
