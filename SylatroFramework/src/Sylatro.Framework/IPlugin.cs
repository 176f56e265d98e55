/*
 * Contract a host uses to run a plug-in: it sets the parent form, the name and the object to work
 * on, then calls Exe.
 */
namespace Sylatro.Framework
{
    /// <summary>
    /// 客户端程序动态加载的插件
    /// </summary>
    public interface IPlugin
    {
        /// <summary>父窗体</summary>
        object IPParentForm { set; }
        /// <summary>插件名称</summary>
        string IPName { get; set; }
        /// <summary>处理对象，主应用加载插件时赋值</summary>
        object DealObject { get; set; }
        /// <summary>开始执行插件内容</summary>
        void Exe();
        void RefreshShow(string[] para);
    }
}
