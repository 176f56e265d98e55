/*
 * Declares two serializable exceptions. ProjectException derives from ApplicationException, and
 * LogonException derives from ProjectException, so a catch for ProjectException also catches
 * LogonException. Each type has the usual four constructors and adds no fields.
 */
using System;
using System.Runtime.Serialization;

namespace Sylatro.ExceptionManagement
{
    /// <summary>
    /// 业务层和数据层抛给客户端的异常，内部异常保存原始错误
    /// </summary>
    [Serializable]
    public class LogonException : ProjectException
    {
        public LogonException()
        {
        }

        public LogonException(string message)
            : base(message)
        {
        }

        public LogonException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// This constructor rebuilds the exception during deserialization. Without it, a serialized
        /// LogonException could not be read back.
        /// </summary>
        protected LogonException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// 项目异常的基类
    /// </summary>
    [Serializable]
    public class ProjectException : ApplicationException
    {
        public ProjectException()
        {
        }

        public ProjectException(string message)
            : base(message)
        {
        }

        public ProjectException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ProjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
