namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 实体的编辑状态
    /// </summary>
    public enum EntityState
    {
        /// <summary>与数据库一致</summary>
        UnChanged,
        /// <summary>新建，尚未写入数据库</summary>
        Added,
        /// <summary>已读出后被修改</summary>
        Modified,
        /// <summary>待删除</summary>
        Deleted,
        /// <summary>同Modified</summary>
        Changed = Modified,
        /// <summary>EntityBase与EntityList不设此状态（新建的实体为Added）</summary>
        New = Deleted + 1,
        /// <summary>EntityBase与EntityList不设此状态（Added的实体被修改后仍为Added）</summary>
        ModifiedAndAdded
    }
}
