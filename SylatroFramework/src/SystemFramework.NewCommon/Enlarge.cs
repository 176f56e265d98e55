/*
 * Adds ToEntityList, which copies any sequence of entities into a new EntityList so that removals
 * are tracked; the entities themselves are shared, not cloned.
 */
using System.Collections.Generic;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 实体集合的扩展方法
    /// </summary>
    public static class Enlarge
    {
        /// <summary>
        /// 把实体序列复制成新的EntityList（DeleteList为空）
        /// </summary>
        public static EntityList<T> ToEntityList<T>(this IEnumerable<T> source) where T : EntityBase
        {
            return new EntityList<T>(source);
        }
    }
}
