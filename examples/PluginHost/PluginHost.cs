using System;
using System.Windows.Forms;
using Sylatro.Framework;

namespace PluginHost
{
    /// <summary>
    /// The host's part, as a client program plays it: an MDI main window that loads a plug-in window
    /// through IPlugin and shows it inside itself.
    /// </summary>
    public class MainWindow : Form
    {
        public MainWindow()
        {
            this.IsMdiContainer = true;
            this.Text = "HIS client (plug-in host)";
            this.Width = 800;
            this.Height = 600;
            this.Shown += delegate
            {
                IPlugin plugin = new BaseModeFormPlugin();
                plugin.IPParentForm = this;
                plugin.IPName = "BaseModeFormPlugin";
                plugin.DealObject = "patient 0001";
                plugin.Exe();
            };
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
