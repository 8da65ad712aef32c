using Omron.Controls.Flowchart.Elements;
using Omron.Controls.Toolbox;
using Omron.Common.CXDrive.Resources;
using Omron.Common.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Omron.Controls.Flowchart
{
    public partial class FlowchartToolbox
    {
        private ContextMenuStrip contextMenuToolbox;
        private ToolStripMenuItem toolStripMenuLargeIcons;
        private ToolStripMenuItem toolStripMenuSmallIcons;
        private ToolStripMenuItem toolStripMenuList;
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.LargeImageList != null)
            {
                this.LargeImageList.Images.Clear();
                this.LargeImageList.Dispose();
                this.LargeImageList = null;
            }

            if (this.SmallImageList != null)
            {
                this.SmallImageList.Images.Clear();
                this.SmallImageList.Dispose();
                this.SmallImageList = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuToolbox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuLargeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuList = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuToolbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuToolbox
            // 
            this.contextMenuToolbox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuLargeIcons,
            this.toolStripMenuSmallIcons,
            this.toolStripMenuList});
            this.contextMenuToolbox.Name = "contextMenuToolbox";
            this.contextMenuToolbox.Size = new System.Drawing.Size(153, 92);
            // 
            // toolStripMenuLargeIcons
            // 
            this.toolStripMenuLargeIcons.Checked = true;
            this.toolStripMenuLargeIcons.CheckOnClick = true;
            this.toolStripMenuLargeIcons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuLargeIcons.Name = "toolStripMenuLargeIcons";
            this.toolStripMenuLargeIcons.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuLargeIcons.Text = "Large Icons";
            this.toolStripMenuLargeIcons.Click += new System.EventHandler(this.ToolStripMenuLargeIcons_Click);
            // 
            // toolStripMenuSmallIcons
            // 
            this.toolStripMenuSmallIcons.CheckOnClick = true;
            this.toolStripMenuSmallIcons.Name = "toolStripMenuSmallIcons";
            this.toolStripMenuSmallIcons.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuSmallIcons.Text = "Small Icons";
            this.toolStripMenuSmallIcons.Click += new System.EventHandler(this.ToolStripMenuSmallIcons_Click);
            // 
            // toolStripMenuList
            // 
            this.toolStripMenuList.CheckOnClick = true;
            this.toolStripMenuList.Name = "toolStripMenuList";
            this.toolStripMenuList.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuList.Text = "List";
            this.toolStripMenuList.Click += new System.EventHandler(this.ToolStripMenuList_Click);
            // 
            // FlowchartToolbox
            // 
            this.Name = "FlowchartToolbox";
            this.SelectedTabIndex = 4;
            this.contextMenuToolbox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
