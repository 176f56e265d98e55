/*
 * Base for entity classes. It keeps an edit state that starts as Added and becomes UnChanged on
 * AcceptChange, and it checks property values against their ColumnMap attributes. Validate walks
 * the public properties by reflection. It fails on the first mapped value that is null in a column
 * that is not nullable, or on a string longer than a positive Length.
 */
using System;
using System.Reflection;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 实体类的基类：保存编辑状态。新建的实体为Added，AcceptChange后为UnChanged，
    /// 各属性的setter把UnChanged的实体改为Modified。
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        /// <summary>
        /// 为true时属性赋值不改变编辑状态
        /// </summary>
        protected bool _isInitalize = false;

        private EntityState editState = EntityState.Added;

        /// <summary>
        /// 编辑状态
        /// </summary>
        public EntityState EditState
        {
            get { return editState; }
            set { editState = value; }
        }

        /// <summary>
        /// 接受修改：实体与数据库一致
        /// </summary>
        public void AcceptChange()
        {
            editState = EntityState.UnChanged;
        }

        /// <summary>
        /// 按ColumnMap校验：不可为空的列不能为null，字符串不能超过列的长度
        /// </summary>
        public virtual bool Validate()
        {
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                ColumnMapAttribute column = (ColumnMapAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnMapAttribute));
                // Indexers are skipped because GetValue without index arguments would throw on
                // them; unmapped properties are ignored.
                if (column == null || property.GetIndexParameters().Length > 0) continue;
                object value = property.GetValue(this, null);
                if (value == null)
                {
                    if (!column.IsNullable) return false;
                }
                else if (value is string && column.Length > 0 && ((string)value).Length > column.Length)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
