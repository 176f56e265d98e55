/*
 * Serializable carrier for one operation log entry: its text, the operator information and the
 * time, as plain properties with no checks. LogService.Writer formats these three into a single
 * Info line.
 */
using System;

namespace SystemFramework.LoggingService
{
    /// <summary>
    /// 客户端提交的一条操作日志
    /// </summary>
    [Serializable]
    public class LogWriterEntity
    {
        private string content;
        private string operatorInfo;
        private DateTime currentTime;

        /// <summary>日志内容</summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>操作员信息</summary>
        public string OperatorInfo
        {
            get { return operatorInfo; }
            set { operatorInfo = value; }
        }

        /// <summary>记录时间</summary>
        public DateTime CurrentTime
        {
            get { return currentTime; }
            set { currentTime = value; }
        }
    }
}
