/*
 * Lets remote clients announce and withdraw a ClientInfo by raising events on a MarshalByRefObject
 * with no lease timeout. It also defines ClientInfo, a serializable holder of computer name, user,
 * IP address and login time.
 */
using System;
using System.Runtime.Remoting;


namespace BusinessFacade.His
{
    /// <summary>
    /// 远程处理远程通讯调用事件
    /// </summary>
    public class RemoteEventFacade : MarshalByRefObject
    {
        public event ClientEventHander onSetClientInfo;
        public void setClientInfo(ClientInfo info)
        {
            // Without subscribers the event is null and raising is skipped, so a call before any
            // handler is attached does nothing.
            if (onSetClientInfo != null)
            {
                onSetClientInfo(info);
            }
        }

        public event ClientEventHander onRemoveClientInfo;
        /// <summary>
        /// Raises onRemoveClientInfo with the given info when at least one handler is attached.
        /// </summary>
        public void remoteClientInfo(ClientInfo info)
        {
            if (onRemoveClientInfo != null)
            {
                onRemoveClientInfo(info);
            }
        }

        public override object InitializeLifetimeService()
        {
            // Returning null gives the object an unlimited remoting lease, so it is not
            // disconnected when a lease would time out.
            return null;
        }
    }

    /// <summary>
    /// 客户端信息对象
    /// </summary>
    [Serializable()]
    public class ClientInfo
    {
        private string _computerName;//登陆计算机名称
        private string _userName;//登陆用户名称
        private string _computerIP;//登陆用户计算机IP
        /// <summary>
        /// The login time is stored as a string, so its format is whatever the caller writes.
        /// </summary>
        private string _loginTime;//登陆时间

        public ClientInfo()
        { }
        /// <summary>
        /// 计算机名
        /// </summary>
        public string ComputerName
        {
            get { return _computerName; }
            set { _computerName = value; }
        }
        /// <summary>
        /// 登陆用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// 登陆计算机IP
        /// </summary>
        public string ComputerIP
        {
            get { return _computerIP; }
            set { _computerIP = value; }
        }
        /// <summary>
        /// 登陆时间
        /// </summary>
        public string LoginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }
    }
}
