namespace LansaTo
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crossHairsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.lstChannels = new LansaTo.ColouredCheckListBox();
            this.channelProperties = new LansaTo.ChannelProperties();
            this.panelRight = new System.Windows.Forms.Panel();
            this.lstValues = new System.Windows.Forms.ListView();
            this.colChannel = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colDelta = new System.Windows.Forms.ColumnHeader();
            this.colMin = new System.Windows.Forms.ColumnHeader();
            this.colMax = new System.Windows.Forms.ColumnHeader();
            this.gear = new LansaTo.Gear();
            this.scaleBar = new LansaTo.ScaleOffsetScrollbar();
            this.zedGraph = new ZedGraph.ZedGraphControl();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1150, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomOutAllToolStripMenuItem,
            this.crossHairsToolStripMenuItem,
            this.gridLinesToolStripMenuItem,
            this.backgroundToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // zoomOutAllToolStripMenuItem
            // 
            this.zoomOutAllToolStripMenuItem.Name = "zoomOutAllToolStripMenuItem";
            this.zoomOutAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.zoomOutAllToolStripMenuItem.Text = "&Zoom Out All";
            this.zoomOutAllToolStripMenuItem.Click += new System.EventHandler(this.zoomOutAllToolStripMenuItem_Click);
            // 
            // crossHairsToolStripMenuItem
            // 
            this.crossHairsToolStripMenuItem.Checked = true;
            this.crossHairsToolStripMenuItem.CheckOnClick = true;
            this.crossHairsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.crossHairsToolStripMenuItem.Name = "crossHairsToolStripMenuItem";
            this.crossHairsToolStripMenuItem.Text = "&Crosshairs";
            this.crossHairsToolStripMenuItem.Click += new System.EventHandler(this.crossHairsToolStripMenuItem_Click);
            // 
            // gridLinesToolStripMenuItem
            // 
            this.gridLinesToolStripMenuItem.CheckOnClick = true;
            this.gridLinesToolStripMenuItem.Name = "gridLinesToolStripMenuItem";
            this.gridLinesToolStripMenuItem.Text = "&Grid Lines";
            this.gridLinesToolStripMenuItem.Click += new System.EventHandler(this.gridLinesToolStripMenuItem_Click);
            // 
            // backgroundToolStripMenuItem
            // 
            this.backgroundToolStripMenuItem.Name = "backgroundToolStripMenuItem";
            this.backgroundToolStripMenuItem.Text = "&Background Colour...";
            this.backgroundToolStripMenuItem.Click += new System.EventHandler(this.backgroundToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1150, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Open a log file (File > Open)";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.lstChannels);
            this.panelLeft.Controls.Add(this.channelProperties);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(180, 654);
            this.panelLeft.TabIndex = 2;
            // 
            // lstChannels
            // 
            this.lstChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstChannels.IntegralHeight = false;
            this.lstChannels.Name = "lstChannels";
            this.lstChannels.TabIndex = 0;
            this.lstChannels.ItemTick += new System.EventHandler<System.Windows.Forms.ItemCheckEventArgs>(this.lstChannels_ItemTick);
            this.lstChannels.SelectedIndexChanged += new System.EventHandler(this.lstChannels_SelectedIndexChanged);
            // 
            // channelProperties
            // 
            this.channelProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.channelProperties.Name = "channelProperties";
            this.channelProperties.Size = new System.Drawing.Size(180, 308);
            this.channelProperties.TabIndex = 1;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.lstValues);
            this.panelRight.Controls.Add(this.gear);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(350, 654);
            this.panelRight.TabIndex = 3;
            // 
            // lstValues
            // 
            this.lstValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colChannel,
            this.colValue,
            this.colDelta,
            this.colMin,
            this.colMax});
            this.lstValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstValues.FullRowSelect = true;
            this.lstValues.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstValues.Name = "lstValues";
            this.lstValues.TabIndex = 1;
            this.lstValues.UseCompatibleStateImageBehavior = false;
            this.lstValues.View = System.Windows.Forms.View.Details;
            // 
            // colChannel
            // 
            this.colChannel.Text = "Channel";
            this.colChannel.Width = 100;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colValue.Width = 60;
            // 
            // colDelta
            // 
            this.colDelta.Text = "Delta";
            this.colDelta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colDelta.Width = 60;
            // 
            // colMin
            // 
            this.colMin.Text = "Min";
            this.colMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colMin.Width = 60;
            // 
            // colMax
            // 
            this.colMax.Text = "Max";
            this.colMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colMax.Width = 60;
            // 
            // gear
            // 
            this.gear.Dock = System.Windows.Forms.DockStyle.Top;
            this.gear.Name = "gear";
            this.gear.Size = new System.Drawing.Size(350, 109);
            this.gear.TabIndex = 0;
            // 
            // scaleBar
            // 
            this.scaleBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.scaleBar.Name = "scaleBar";
            this.scaleBar.Size = new System.Drawing.Size(20, 654);
            this.scaleBar.TabIndex = 4;
            this.scaleBar.ValueChanged += new System.EventHandler(this.scaleBar_ValueChanged);
            // 
            // zedGraph
            // 
            this.zedGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraph.IsShowPointValues = false;
            this.zedGraph.Name = "zedGraph";
            this.zedGraph.ScrollGrace = 0D;
            this.zedGraph.TabIndex = 5;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 700);
            this.Controls.Add(this.zedGraph);
            this.Controls.Add(this.scaleBar);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "LansaTo";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crossHairsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridLinesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundToolStripMenuItem;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Panel panelLeft;
        private LansaTo.ColouredCheckListBox lstChannels;
        private LansaTo.ChannelProperties channelProperties;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.ListView lstValues;
        private System.Windows.Forms.ColumnHeader colChannel;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colDelta;
        private System.Windows.Forms.ColumnHeader colMin;
        private System.Windows.Forms.ColumnHeader colMax;
        private LansaTo.Gear gear;
        private LansaTo.ScaleOffsetScrollbar scaleBar;
        private ZedGraph.ZedGraphControl zedGraph;
    }
}
