/*
 * Declares the DataSet-based insert, update, delete and primary-key lookup that a table's data
 * access object provides.
 */
using System.Data;

namespace Sylatro.Framework
{
    /// <summary>
    /// 以数据集增删改查一张表的数据访问对象
    /// </summary>
    public interface IEntityDAO
    {
        void insertEntity(DataSet entityData);
        void updateEntity(DataSet entityData);
        void deleteEntity(DataSet entityData);
        DataSet FindByPrimaryKey(object strKeyValue);
    }
}
