/*
 * Holds process-wide settings and the current operator in static state. SystemConfigs is filled
 * lazily: the first get under syncRoot runs Load. Load opens a data access object from
 * DataAccessFactory's default connection, reads every row of T_SYSTEM_CONFIG into a SystemConfig
 * with each column trimmed, and closes the connection even if the query throws. Later gets return
 * the same collection until a set replaces it, and setting null makes the next get load again.
 * SysOperatorInfo only keeps the operator's ID and name in static fields without a lock; both are
 * null until something assigns them.
 */
using System.Data;
using Sylatro.Data;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 本进程的系统信息
    /// </summary>
    public static class SystemInfo
    {
        private static readonly object syncRoot = new object();
        private static SystemConfigCollection systemConfigs;

        /// <summary>
        /// 系统设置。第一次读取时从默认连接的T_SYSTEM_CONFIG表读入，赋值则替换整个集合。
        /// </summary>
        public static SystemConfigCollection SystemConfigs
        {
            get
            {
                // Load runs inside the lock, so threads that read at the same time on first use
                // wait, and the table is read once rather than once per thread.
                lock (syncRoot)
                {
                    if (systemConfigs == null)
                    {
                        // If Load throws, the field stays null and the next get tries the query
                        // again.
                        systemConfigs = Load();
                    }
                    return systemConfigs;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    systemConfigs = value;
                }
            }
        }

        private static SystemConfigCollection Load()
        {
            SystemConfigCollection configs = new SystemConfigCollection();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = data.ExecuteDataset("SELECT CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE,DETAIL,OPTIONALPARA FROM T_SYSTEM_CONFIG");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SystemConfig config = new SystemConfig();
                    // ToString on a DBNull column gives an empty string, so a NULL column becomes
                    // "" here rather than null.
                    config.ConfigureNo = dr["CONFIGURENO"].ToString().Trim();
                    config.SetType = dr["SETTYPE"].ToString().Trim();
                    config.SetContent = dr["SETCONTENT"].ToString().Trim();
                    config.DefaultValue = dr["DEFAULTVALUE"].ToString().Trim();
                    config.Detail = dr["DETAIL"].ToString().Trim();
                    config.OptionalPara = dr["OPTIONALPARA"].ToString().Trim();
                    configs.Add(config);
                }
            }
            finally
            {
                data.Close();
            }
            return configs;
        }
    }

    /// <summary>
    /// 本进程当前的操作员
    /// </summary>
    public static class SysOperatorInfo
    {
        private static string operatorID;
        private static string operatorName;

        /// <summary>操作员编号</summary>
        public static string OperatorID
        {
            get { return operatorID; }
            set { operatorID = value; }
        }

        /// <summary>操作员姓名</summary>
        public static string OperatorName
        {
            get { return operatorName; }
            set { operatorName = value; }
        }
    }
}
