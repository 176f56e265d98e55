/*
 * Base classes for the business layer. BusinessRulesBase gets a data access object from
 * DataAccessFactory: it uses the numbered connection string when an index is given and the default
 * one when the index is null. The parameterless overload and
 * CreateDataAccessByConnectionStringIndex both go through that choice, and the latter keeps the
 * result in the shared dataAccess field. BusinessFacadeBase adds nothing to MarshalByRefObject,
 * which lets subclasses be called by reference across application domains.
 */
using Sylatro.Data;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 业务规则的基类
    /// </summary>
    public class BusinessRulesBase
    {
        /// <summary>
        /// CreateDataAccessByConnectionStringIndex创建的共用数据访问对象
        /// </summary>
        protected IDataAccess dataAccess;

        /// <summary>
        /// 按连接串序号创建共用的数据访问对象dataAccess，null为默认连接串
        /// </summary>
        protected void CreateDataAccessByConnectionStringIndex(int? otherConnectionStringIndex)
        {
            // Each call replaces dataAccess with a new object; the previous one is not closed
            // here.
            dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
        }

        /// <summary>
        /// 按连接串序号创建数据访问对象，null为默认连接串
        /// </summary>
        protected IDataAccess GetDataAccessByConnectionStringIndex(int? otherConnectionStringIndex)
        {
            if (otherConnectionStringIndex.HasValue)
            {
                return DataAccessFactory.instance.CreateDataAccess(otherConnectionStringIndex.Value);
            }
            return DataAccessFactory.instance.CreateDataAccess();
        }

        /// <summary>
        /// 在默认连接串上创建数据访问对象
        /// </summary>
        protected IDataAccess GetDataAccessByConnectionStringIndex()
        {
            return GetDataAccessByConnectionStringIndex(null);
        }
    }

    /// <summary>
    /// 业务外观的基类：客户端通过.NET Remoting调用
    /// </summary>
    public class BusinessFacadeBase : System.MarshalByRefObject
    {
    }
}
