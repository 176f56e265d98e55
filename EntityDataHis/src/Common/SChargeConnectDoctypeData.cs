/*
 * Maps one row of S_CHARGE_CONNECT_DOCTYPE onto an EntityBase subclass whose TableMap names
 * CHARGEKINDID and DOCTYPE together as the key, with each property's ColumnMap giving its column,
 * DbType and a size. Each setter follows one pattern: it ignores values equal to the current one,
 * stores a changed value, and marks the entity Modified only when _isInitalize is false and
 * EditState still holds its default. Validate and ToString add nothing beyond the base check and
 * the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.Common
{
    /// <summary>
    ///<para targetDbType="Oracle" dbTableType="Table">主表</para>
    ///<para create_date="2012-5-4 16:11">费用来源与单据对应关系Entity类.此类代码是系统工具自动生成的，请不要手动修改这些代码.</para>
    /// </summary>
    [TableMap("S_CHARGE_CONNECT_DOCTYPE", new string[] { "CHARGEKINDID", "DOCTYPE" })]
    [Serializable]
    public class SChargeConnectDoctypeData:EntityBase
    {
        #region  变量
        // Both key fields start as string.Empty, while Memo starts as null.
        protected string chargekindid = string.Empty;
        [ColumnMap("CHARGEKINDID", "S_CHARGE_CONNECT_DOCTYPE", DbType.String, false, "", 10)]
        public string Chargekindid
        {
            get
            {
                return chargekindid;
            }
            set
            {
                // String == compares content, so assigning "01" over "01" does nothing; a changed
                // value set while _isInitalize is true is stored without marking the entity.
                if (! ( chargekindid == value   ))
            	{
            		chargekindid = value;
                    // Example: a new entity with _isInitalize false and EditState at its default
                    // becomes Modified on the first real change; if EditState already holds any
                    // other value it is left as is.
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string doctype = string.Empty;
        [ColumnMap("DOCTYPE", "S_CHARGE_CONNECT_DOCTYPE", DbType.String, false, "", 50)]
        public string Doctype
        {
            get
            {
                return doctype;
            }
            set
            {
                if (! ( doctype == value   ))
            	{
            		doctype = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        protected string memo = null;
        [ColumnMap("MEMO", "S_CHARGE_CONNECT_DOCTYPE", DbType.String, true, "", 50)]
        public string Memo
        {
            get
            {
                return memo;
            }
            set
            {
                // Because memo starts as null, assigning null to a new entity is ignored, while
                // assigning "" counts as a change and can mark it Modified.
                if (! ( memo == value   ))
            	{
            		memo = value;
                    if (!( _isInitalize == true || EditState != default(EntityState)))
            		{
            			EditState = EntityState.Modified;
            		}
            	}
            }
        }

        #endregion
        #region 构造函数和析构函数
        public SChargeConnectDoctypeData() 
        {
        }
        #endregion
        #region 复制和校验
        // Adds no checks of its own; the result is exactly base.Validate().
        public override bool Validate()
        {
            bool result = base.Validate();
            return result;            
        }
        /// <summary>
        /// 获取数据实体表名
        /// </summary>
        /// <returns>类名</returns>
        public override string ToString()
        {
            // Returns the mapped table name, the same string given to TableMap, rather than the
            // class name.
            return ("S_CHARGE_CONNECT_DOCTYPE");
        }
        #endregion

        
    }
}
