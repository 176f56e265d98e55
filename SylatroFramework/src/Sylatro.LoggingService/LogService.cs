/*
 * Named loggers write timestamped lines to the file named by the appSettings key LogFile, or to
 * the console when that key is unset or empty. Createinstance hands out one instance per name from
 * a shared dictionary. Each instance stores only its name, while the level, the log writer and the
 * output lock are static. Level maps LogLevel to 0 for Debug, 2 for Error and 1 for anything else,
 * and Write drops messages below it. Writer lets the class serve as an ILogWriter by turning an
 * operation log entry into an Info line. The Global helpers log through the instance named
 * "Global".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using SystemFramework.LoggingService;

namespace Sylatro.LoggingService
{
    /// <summary>
    /// 日志服务。appSettings中LogFile是日志文件（为空时写到控制台），
    /// LogLevel是Debug、Info或Error（默认Info）。也可作为操作日志的写入者，把操作日志作为Info写入本日志。
    /// </summary>
    public class LogService : ILogWriter
    {
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, LogService> instances = new Dictionary<string, LogService>();
        /// <summary>
        /// -1 means LogLevel has not been read yet; Level reads the setting once and keeps the
        /// result here.
        /// </summary>
        private static int level = -1;
        private static ILogWriter logWriter;
        private readonly string name;

        private LogService(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// 取得指定名称的日志服务
        /// </summary>
        public static LogService Createinstance(string name)
        {
            lock (syncRoot)
            {
                LogService log;
                if (!instances.TryGetValue(name, out log))
                {
                    log = new LogService(name);
                    instances[name] = log;
                }
                return log;
            }
        }

        private static int Level
        {
            get
            {
                if (level < 0)
                {
                    // The match goes through ToUpper, so "debug" also selects Debug; a missing key
                    // falls back to Info.
                    switch ((ConfigurationManager.AppSettings["LogLevel"] ?? "Info").ToUpper())
                    {
                        case "DEBUG": level = 0; break;
                        case "ERROR": level = 2; break;
                        default: level = 1; break;
                    }
                }
                return level;
            }
        }

        public bool IsDebugEnabled
        {
            get { return Level == 0; }
        }

        public bool IsInfoEnabled
        {
            get { return Level <= 1; }
        }

        /// <summary>
        /// 写操作日志的对象，为null时操作日志只作为调试信息输出
        /// </summary>
        public static ILogWriter LogWriter
        {
            get { return logWriter; }
            set { logWriter = value; }
        }

        public void Debug(string message)
        {
            Write(0, "DEBUG", message);
        }

        public void Info(string message)
        {
            Write(1, "INFO", message);
        }

        public void Error(string message)
        {
            Write(2, "ERROR", message);
        }

        /// <summary>
        /// 把一条操作日志写入本日志
        /// </summary>
        public void Writer(LogWriterEntity entity)
        {
            // The entry's own time is formatted to the second, and Write adds its own timestamp,
            // so each operation line carries two times.
            Info(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", entity.CurrentTime, entity.OperatorInfo, entity.Content));
        }

        public static void GlobalInfoMessage(string message)
        {
            Createinstance("Global").Info(message);
        }

        public static void GlobalErrorMessage(string message)
        {
            Createinstance("Global").Error(message);
        }

        public static void GlobalDebugTest(string message)
        {
            Createinstance("Global").Debug(message);
        }

        private void Write(int messageLevel, string levelName, string message)
        {
            // Example: with LogLevel Error (2), Debug (0) and Info (1) messages return here and
            // only Error lines are written.
            if (messageLevel < Level) return;
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}", DateTime.Now, levelName, name, message);
            string file = ConfigurationManager.AppSettings["LogFile"];
            // The lock is static, so writes from every named instance are serialized and whole
            // lines from different loggers do not interleave in the file.
            lock (syncRoot)
            {
                if (string.IsNullOrEmpty(file))
                {
                    Console.WriteLine(line);
                }
                else
                {
                    File.AppendAllText(file, line + Environment.NewLine);
                }
            }
        }
    }

    /// <summary>
    /// 操作日志的写入者
    /// </summary>
    public interface ILogWriter
    {
        void Writer(LogWriterEntity entity);
    }
}
