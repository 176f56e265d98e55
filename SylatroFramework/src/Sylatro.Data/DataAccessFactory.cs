/*
 * Reads appSettings to choose a data-access class and a connection string, then builds instances
 * by reflection. Each call resolves the class name from DataAccessType again through
 * DataAccessClass, which throws if the key is empty or the type cannot be loaded. Create passes
 * the connection string to a constructor that takes one string argument. CreateDbTypeEnum searches
 * the same assembly for a concrete IDbTypeEnum class. PersistenceProperty calls the factory once,
 * on the default connection string, and caches the database type it reports.
 */
using System;
using System.Configuration;

namespace Sylatro.Data
{
    /// <summary>
    /// 按配置文件创建数据访问对象。
    /// appSettings中DataAccessType是IDataAccess类的类型名（如"LorvaLia.DB2DataAccess, LorvaLia"），
    /// ConnectionString是默认连接串，ConnectionString1、ConnectionString2……是其他连接串。
    /// </summary>
    public class DataAccessFactory
    {
        /// <summary>
        /// 工厂的唯一实例
        /// </summary>
        public static readonly DataAccessFactory instance = new DataAccessFactory();

        /// <summary>
        /// The constructor is private, so the static field instance is the only way to reach the
        /// factory.
        /// </summary>
        private DataAccessFactory()
        {
        }

        /// <summary>
        /// 在默认连接串上创建数据访问对象
        /// </summary>
        public IDataAccess CreateDataAccess()
        {
            // Reads the key ConnectionString without a number; the numbered keys are reached only
            // through the indexed overload.
            return Create(ConfigurationManager.AppSettings["ConnectionString"]);
        }

        /// <summary>
        /// 在第otherConnectionStringIndex个其他连接串上创建数据访问对象
        /// </summary>
        public IDataAccess CreateDataAccess(int otherConnectionStringIndex)
        {
            // Index 2 gives the key "ConnectionString2". Index 0 gives "ConnectionString0", not
            // the default key.
            string key = "ConnectionString" + otherConnectionStringIndex;
            string connectionString = ConfigurationManager.AppSettings[key];
            // A missing numbered key throws a ConfigurationErrorsException that names the key,
            // instead of passing null to the constructor.
            if (connectionString == null)
            {
                throw new ConfigurationErrorsException("appSettings中没有连接串" + key);
            }
            return Create(connectionString);
        }

        private IDataAccess Create(string connectionString)
        {
            // Activator needs a public constructor on the configured class that takes one string.
            // Without one it throws MissingMethodException.
            return (IDataAccess)Activator.CreateInstance(DataAccessClass(), connectionString);
        }

        /// <summary>
        /// 创建与配置的数据访问类同一程序集中的IDbTypeEnum实现，用于把数据库类型名称转换成类型枚举值
        /// </summary>
        public IDbTypeEnum CreateDbTypeEnum()
        {
            Type dataAccessType = DataAccessClass();
            // The first concrete class found that implements IDbTypeEnum is used. It must have a
            // public parameterless constructor.
            foreach (Type type in dataAccessType.Assembly.GetTypes())
            {
                if (typeof(IDbTypeEnum).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                {
                    return (IDbTypeEnum)Activator.CreateInstance(type);
                }
            }
            // Reached only when the assembly has no non-abstract class implementing IDbTypeEnum.
            throw new ConfigurationErrorsException(dataAccessType.Assembly.GetName().Name + "中没有IDbTypeEnum的实现");
        }

        private static Type DataAccessClass()
        {
            string typeName = ConfigurationManager.AppSettings["DataAccessType"];
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ConfigurationErrorsException("appSettings中没有DataAccessType");
            }
            // With throwOnError set to true, an unresolvable name throws instead of returning
            // null. Types outside the calling assembly need an assembly-qualified name, such as
            // "Type, Assembly".
            return Type.GetType(typeName, true);
        }
    }

    /// <summary>
    /// 当前配置的持久化属性
    /// </summary>
    public static class PersistenceProperty
    {
        /// <summary>
        /// Stays null until DatabaseType is first read, and holds the cached value after that.
        /// </summary>
        private static DatabaseType? databaseType;

        /// <summary>
        /// 配置文件所指数据访问类的数据库类型
        /// </summary>
        public static DatabaseType DatabaseType
        {
            get
            {
                if (databaseType == null)
                {
                    // A data-access object is created only to read its type. It is not opened or
                    // kept.
                    databaseType = DataAccessFactory.instance.CreateDataAccess().DatabaseType;
                }
                return databaseType.Value;
            }
        }
    }
}
