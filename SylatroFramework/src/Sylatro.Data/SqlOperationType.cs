namespace Sylatro.Data
{
    /// <summary>
    /// SqlGenerator生成的语句种类
    /// </summary>
    public enum SqlOperationType
    {
        /// <summary>插入一行，参数取行的当前值</summary>
        Insert,
        /// <summary>按主键更新一行：SET取当前值，WHERE取原始值</summary>
        Update,
        /// <summary>按主键删除一行，参数取行的当前值（已删除的行须先RejectChanges）</summary>
        Delete,
        /// <summary>按主键查询，参数依次是主键列</summary>
        FindByPrimaryKey,
        /// <summary>删除子表中外键等于父行主键的所有行，参数取子表行外键列的当前值</summary>
        DeleteByForeignKey,
        /// <summary>按外键查询子表，参数依次是外键列</summary>
        FindByForeignKey
    }
}
