namespace Omron.Drives.Framework
{
	#region using

	using System.Drawing;
	using System.Windows.Forms;
	using Omron.Drives.Views;

	#endregion

	public partial class MainForm
	{
		private MenuStrip menu;
		private ToolStripMenuItem fileMenu;
		private ToolStripMenuItem driveMenu;
		private ToolStripMenuItem onlineMenuItem;
		private ToolStripMenuItem viewMenu;
		private ToolStripMenuItem actionMenu;
		private TabControl tabs;
		private TabControl windowTabs;
		private SplitContainer split;
		private ProgressBar progressBar;

		private void InitializeComponent()
		{
			this.menu = new MenuStrip();
			this.fileMenu = new ToolStripMenuItem("&File");
			this.driveMenu = new ToolStripMenuItem("&Drive");
			this.onlineMenuItem = new ToolStripMenuItem("&Online", null, this.OnlineClick);
			this.viewMenu = new ToolStripMenuItem("&View");
			this.actionMenu = new ToolStripMenuItem("&Action");
			this.tabs = new TabControl();
			this.windowTabs = new TabControl();
			this.split = new SplitContainer();
			this.progressBar = new ProgressBar();

			this.fileMenu.DropDownItems.Add("&New drive...", null, this.NewDriveClick);
			this.fileMenu.DropDownItems.Add("&Open drive...", null, this.OpenDriveClick);
			this.fileMenu.DropDownItems.Add("&Save drive...", null, this.SaveDriveClick);
			this.fileMenu.DropDownItems.Add("&Close view", null, this.CloseViewClick);
			this.fileMenu.DropDownItems.Add(new ToolStripSeparator());
			this.fileMenu.DropDownItems.Add("E&xit", null, (s, e) => this.Close());
			this.driveMenu.DropDownItems.Add(this.onlineMenuItem);
			foreach (var field in typeof(ActionConstants).GetFields())
			{
				string id = (string)field.GetRawConstantValue();
				this.actionMenu.DropDownItems.Add(new ToolStripMenuItem(id, null, this.ActionClick) { Tag = id });
			}

			this.menu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.driveMenu, this.viewMenu, this.actionMenu });

			this.tabs.Dock = DockStyle.Fill;
			this.tabs.SelectedIndexChanged += this.TabsSelectedIndexChanged;
			this.split.Dock = DockStyle.Fill;
			this.split.Orientation = Orientation.Horizontal;
			this.split.SplitterDistance = 420;
			this.split.Panel1.Controls.Add(this.tabs);
			this.windowTabs.Dock = DockStyle.Fill;
			this.split.Panel2.Controls.Add(this.windowTabs);
			this.progressBar.Dock = DockStyle.Bottom;
			this.progressBar.Height = 12;

			this.ClientSize = new Size(1000, 700);
			this.Controls.Add(this.split);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.menu);
			this.MainMenuStrip = this.menu;
			this.Text = "Drive Configuration";
		}
	}
}
