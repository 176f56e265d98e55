/*
 * Writes an exception's ToString text, which includes inner exceptions and stack trace, to
 * LogService's global error log.
 */
using System;
using Sylatro.LoggingService;

namespace Sylatro.ExceptionManagement
{
    /// <summary>
    /// 发布异常：写入错误日志
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        /// 把异常（含内部异常和调用栈）写入错误日志
        /// </summary>
        public static void Publish(Exception exception)
        {
            LogService.GlobalErrorMessage(exception.ToString());
        }
    }
}
