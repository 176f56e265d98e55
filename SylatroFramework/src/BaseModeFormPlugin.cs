using System.Windows.Forms;

namespace Sylatro.Framework
{
	/// <summary>
	/// 说明：BaseModeFormPlugin 类
	/// </summary>
	public class BaseModeFormPlugin : Form,IPlugin
	{
		private System.ComponentModel.IContainer components = null;
		private object		parentForm;		//父窗体对象
		private string	pluginName;		//插件名称
		private object	dealObject;		//处理对象,在动态加载插件的时候由主应用赋值

		public BaseModeFormPlugin()
		{
			//初始化
			InitializeComponent();
		}
		#region IPlugin 成员
		//父窗体
		public object IPParentForm
		{
			// Write-only. Read only by ShowNewForm.
			set {parentForm = value;}
		}

		//插件名称
		public string IPName	
		{
			get {return pluginName;}
			set {pluginName = value;}
		}

		//处理对象,在主应用动态加载该插件的时候赋值
		public object DealObject			
		{
			get {return dealObject;}
			set {dealObject = value;}
		}

		//开始执行插件内容，显示对话框
		public void Exe()
		{
			this.ShowNewForm();
		}

		#endregion

		#region 公用函数
		//为父窗体parentForm显示内部窗体
		public void ShowNewForm()
		{
			// The parent must be a Form, or this cast throws. Null leaves the window without a
			// parent.
			if(parentForm != null)
				//设置父窗体为mdiParent
				this.MdiParent = (Form)parentForm;
			//用以保证内部窗口最大化
			this.WindowState = FormWindowState.Maximized;
			// An MDI child can't be modal, so the window is shown inside its parent without blocking.
			this.Show();
		}

		/// <summary>
		/// Does nothing by default. Subclasses override it.
		/// </summary>
		public virtual void RefreshShow(string[] para)
		{
		}
		#endregion

		#region 资源管理
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "BaseModeFormPlugin";
		}
		#endregion
	}
}
