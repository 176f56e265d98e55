/*
 * Creates one instance per type name with the type's parameterless constructor and keeps it for
 * the life of the process. FindType searches the assemblies already loaded in the current
 * AppDomain before it loads assemblyName. The key is typeName alone, so the same type name with a
 * different assembly name returns the cached object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SystemFramework.NewCommon
{
    /// <summary>
    /// 按类型名创建并缓存对象，每个类型只创建一次
    /// </summary>
    public static class Cache
    {
        private static readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        /// <summary>
        /// 取得类型typeName的缓存实例。先在已加载的程序集中找这个类型，找不到再加载程序集assemblyName。
        /// </summary>
        public static object GetObject(string assemblyName, string typeName)
        {
            lock (objects)
            {
                object obj;
                if (!objects.TryGetValue(typeName, out obj))
                {
                    // Creation happens under the lock, so concurrent callers build each type once;
                    // a constructor that throws leaves nothing cached.
                    obj = Activator.CreateInstance(FindType(assemblyName, typeName));
                    objects[typeName] = obj;
                }
                return obj;
            }
        }

        private static Type FindType(string assemblyName, string typeName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(typeName);
                if (type != null) return type;
            }
            return Assembly.Load(assemblyName).GetType(typeName, true);
        }
    }
}
