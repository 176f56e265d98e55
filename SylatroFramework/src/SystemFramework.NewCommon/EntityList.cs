/*
 * List of entities that records deletions for saving. Remove and RemoveAt hide List's own
 * versions, so removals are recorded only through an EntityList reference; Clear, RemoveAll and
 * RemoveRange record nothing. An entity still Added just leaves the list. Any other entity is
 * marked Deleted and moved to DeleteList, and AcceptChange marks the remaining entities UnChanged
 * and empties that list.
 */
using System;
using System.Collections.Generic;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 实体列表：移出列表的已存实体记在DeleteList中，保存时删除
    /// </summary>
    [Serializable]
    public class EntityList<T> : List<T> where T : EntityBase
    {
        private List<T> deleteList = new List<T>();

        public EntityList()
        {
        }

        public EntityList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// 已移出列表、须从数据库删除的实体
        /// </summary>
        public List<T> DeleteList
        {
            get { return deleteList; }
            set { deleteList = value; }
        }

        /// <summary>
        /// 移出实体；不是新建的实体标为Deleted并记入DeleteList
        /// </summary>
        public new bool Remove(T item)
        {
            if (!base.Remove(item)) return false;
            if (item.EditState != EntityState.Added)
            {
                item.EditState = EntityState.Deleted;
                deleteList.Add(item);
            }
            return true;
        }

        public new void RemoveAt(int index)
        {
            // Goes through Remove so the deletion is recorded; an out-of-range index throws from
            // the indexer before anything changes.
            Remove(this[index]);
        }

        /// <summary>
        /// 接受所有实体的修改并清空DeleteList
        /// </summary>
        public void AcceptChange()
        {
            foreach (T item in this)
            {
                item.AcceptChange();
            }
            deleteList.Clear();
        }
    }
}
