namespace Zenretia.Dashboarder
{
	partial class mimic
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Utilities.MyColor myColor1 = new Utilities.MyColor();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.clearChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.textMaxPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.textGauge7 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge8 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge9 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge10 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge11 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge12 = new Zenretia.Dashboarder.TextGauge();
			this.circularGauge4 = new Zenretia.Dashboarder.CircularGauge();
			this.rpmGauge = new Zenretia.Dashboarder.LinearGauge();
			this.textGauge6 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge5 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge4 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge3 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge2 = new Zenretia.Dashboarder.TextGauge();
			this.textGauge1 = new Zenretia.Dashboarder.TextGauge();
			this.digit = new Zenretia.Dashboarder.GearIndicator();
			this.circularGauge3 = new Zenretia.Dashboarder.CircularGauge();
			this.circularGauge2 = new Zenretia.Dashboarder.CircularGauge();
			this.circularGauge1 = new Zenretia.Dashboarder.CircularGauge();
			this.textMaxValue1 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue2 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue3 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue4 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue5 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue6 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue7 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue8 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue9 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue10 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue11 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue12 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue13 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue14 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue15 = new Zenretia.Dashboarder.TextMaxValue();
			this.textMaxValue16 = new Zenretia.Dashboarder.TextMaxValue();
			this.contextMenuStrip1.SuspendLayout();
			this.textMaxPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearChannelToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(147, 26);
			// 
			// clearChannelToolStripMenuItem
			// 
			this.clearChannelToolStripMenuItem.Name = "clearChannelToolStripMenuItem";
			this.clearChannelToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.clearChannelToolStripMenuItem.Text = "Clear channel";
			this.clearChannelToolStripMenuItem.Click += new System.EventHandler(this.clearChannelToolStripMenuItem_Click);
			// 
			// textMaxPanel
			// 
			this.textMaxPanel.BackColor = System.Drawing.Color.Black;
			this.textMaxPanel.Controls.Add(this.textMaxValue1);
			this.textMaxPanel.Controls.Add(this.textMaxValue2);
			this.textMaxPanel.Controls.Add(this.textMaxValue3);
			this.textMaxPanel.Controls.Add(this.textMaxValue4);
			this.textMaxPanel.Controls.Add(this.textMaxValue5);
			this.textMaxPanel.Controls.Add(this.textMaxValue6);
			this.textMaxPanel.Controls.Add(this.textMaxValue7);
			this.textMaxPanel.Controls.Add(this.textMaxValue8);
			this.textMaxPanel.Controls.Add(this.textMaxValue9);
			this.textMaxPanel.Controls.Add(this.textMaxValue10);
			this.textMaxPanel.Controls.Add(this.textMaxValue11);
			this.textMaxPanel.Controls.Add(this.textMaxValue12);
			this.textMaxPanel.Controls.Add(this.textMaxValue13);
			this.textMaxPanel.Controls.Add(this.textMaxValue14);
			this.textMaxPanel.Controls.Add(this.textMaxValue15);
			this.textMaxPanel.Controls.Add(this.textMaxValue16);
			this.textMaxPanel.Location = new System.Drawing.Point(49, 60);
			this.textMaxPanel.Name = "textMaxPanel";
			this.textMaxPanel.Size = new System.Drawing.Size(372, 306);
			this.textMaxPanel.TabIndex = 12;
			// 
			// textGauge7
			// 
			this.textGauge7.AllowDrop = true;
			this.textGauge7.BackColor = System.Drawing.Color.Black;
			this.textGauge7.Conditions = null;
			this.textGauge7.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge7.DataValue = 0D;
			this.textGauge7.DecimalPlaces = 0;
			this.textGauge7.Highlighted = false;
			this.textGauge7.Label = "---";
			this.textGauge7.LabelColour = System.Drawing.Color.Empty;
			this.textGauge7.Location = new System.Drawing.Point(188, 436);
			this.textGauge7.MaxValue = 100D;
			this.textGauge7.MinValue = 0D;
			this.textGauge7.Name = "textGauge7";
			this.textGauge7.Size = new System.Drawing.Size(100, 50);
			this.textGauge7.TabIndex = 18;
			this.textGauge7.Tag = "6";
			this.toolTip1.SetToolTip(this.textGauge7, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge7.ValueColour = System.Drawing.Color.Lime;
			this.textGauge7.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge7.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge7.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge7.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge7.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge8
			// 
			this.textGauge8.AllowDrop = true;
			this.textGauge8.BackColor = System.Drawing.Color.Black;
			this.textGauge8.Conditions = null;
			this.textGauge8.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge8.DataValue = 0D;
			this.textGauge8.DecimalPlaces = 0;
			this.textGauge8.Highlighted = false;
			this.textGauge8.Label = "---";
			this.textGauge8.LabelColour = System.Drawing.Color.Empty;
			this.textGauge8.Location = new System.Drawing.Point(188, 379);
			this.textGauge8.MaxValue = 100D;
			this.textGauge8.MinValue = 0D;
			this.textGauge8.Name = "textGauge8";
			this.textGauge8.Size = new System.Drawing.Size(100, 50);
			this.textGauge8.TabIndex = 17;
			this.textGauge8.Tag = "7";
			this.toolTip1.SetToolTip(this.textGauge8, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge8.ValueColour = System.Drawing.Color.Lime;
			this.textGauge8.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge8.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge8.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge8.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge8.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge9
			// 
			this.textGauge9.AllowDrop = true;
			this.textGauge9.BackColor = System.Drawing.Color.Black;
			this.textGauge9.Conditions = null;
			this.textGauge9.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge9.DataValue = 0D;
			this.textGauge9.DecimalPlaces = 0;
			this.textGauge9.Highlighted = false;
			this.textGauge9.Label = "---";
			this.textGauge9.LabelColour = System.Drawing.Color.Empty;
			this.textGauge9.Location = new System.Drawing.Point(188, 322);
			this.textGauge9.MaxValue = 100D;
			this.textGauge9.MinValue = 0D;
			this.textGauge9.Name = "textGauge9";
			this.textGauge9.Size = new System.Drawing.Size(100, 50);
			this.textGauge9.TabIndex = 16;
			this.textGauge9.Tag = "8";
			this.toolTip1.SetToolTip(this.textGauge9, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge9.ValueColour = System.Drawing.Color.Lime;
			this.textGauge9.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge9.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge9.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge9.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge9.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge10
			// 
			this.textGauge10.AllowDrop = true;
			this.textGauge10.BackColor = System.Drawing.Color.Black;
			this.textGauge10.Conditions = null;
			this.textGauge10.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge10.DataValue = 0D;
			this.textGauge10.DecimalPlaces = 0;
			this.textGauge10.Highlighted = false;
			this.textGauge10.Label = "---";
			this.textGauge10.LabelColour = System.Drawing.Color.Empty;
			this.textGauge10.Location = new System.Drawing.Point(188, 265);
			this.textGauge10.MaxValue = 100D;
			this.textGauge10.MinValue = 0D;
			this.textGauge10.Name = "textGauge10";
			this.textGauge10.Size = new System.Drawing.Size(100, 50);
			this.textGauge10.TabIndex = 15;
			this.textGauge10.Tag = "9";
			this.toolTip1.SetToolTip(this.textGauge10, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge10.ValueColour = System.Drawing.Color.Lime;
			this.textGauge10.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge10.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge10.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge10.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge10.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge11
			// 
			this.textGauge11.AllowDrop = true;
			this.textGauge11.BackColor = System.Drawing.Color.Black;
			this.textGauge11.Conditions = null;
			this.textGauge11.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge11.DataValue = 0D;
			this.textGauge11.DecimalPlaces = 0;
			this.textGauge11.Highlighted = false;
			this.textGauge11.Label = "---";
			this.textGauge11.LabelColour = System.Drawing.Color.Empty;
			this.textGauge11.Location = new System.Drawing.Point(188, 208);
			this.textGauge11.MaxValue = 100D;
			this.textGauge11.MinValue = 0D;
			this.textGauge11.Name = "textGauge11";
			this.textGauge11.Size = new System.Drawing.Size(100, 50);
			this.textGauge11.TabIndex = 14;
			this.textGauge11.Tag = "10";
			this.toolTip1.SetToolTip(this.textGauge11, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge11.ValueColour = System.Drawing.Color.Lime;
			this.textGauge11.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge11.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge11.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge11.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge11.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge12
			// 
			this.textGauge12.AllowDrop = true;
			this.textGauge12.BackColor = System.Drawing.Color.Black;
			this.textGauge12.Conditions = null;
			this.textGauge12.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge12.DataValue = 0D;
			this.textGauge12.DecimalPlaces = 0;
			this.textGauge12.Highlighted = false;
			this.textGauge12.Label = "---";
			this.textGauge12.LabelColour = System.Drawing.Color.Empty;
			this.textGauge12.Location = new System.Drawing.Point(188, 151);
			this.textGauge12.MaxValue = 100D;
			this.textGauge12.MinValue = 0D;
			this.textGauge12.Name = "textGauge12";
			this.textGauge12.Size = new System.Drawing.Size(100, 50);
			this.textGauge12.TabIndex = 13;
			this.textGauge12.Tag = "11";
			this.toolTip1.SetToolTip(this.textGauge12, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge12.ValueColour = System.Drawing.Color.Lime;
			this.textGauge12.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge12.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge12.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge12.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge12.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// circularGauge4
			// 
			this.circularGauge4.AllowDrop = true;
			this.circularGauge4.BackColor = System.Drawing.Color.Black;
			this.circularGauge4.Conditions = null;
			this.circularGauge4.ContextMenuStrip = this.contextMenuStrip1;
			this.circularGauge4.DataValue = 42D;
			this.circularGauge4.DecimalPlaces = 0;
			this.circularGauge4.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F);
			this.circularGauge4.Highlighted = false;
			this.circularGauge4.Label = "#";
			this.circularGauge4.LabelColour = System.Drawing.Color.Empty;
			this.circularGauge4.Location = new System.Drawing.Point(321, 533);
			this.circularGauge4.MaxValue = 100D;
			this.circularGauge4.MinValue = 0D;
			this.circularGauge4.Name = "circularGauge4";
			this.circularGauge4.Size = new System.Drawing.Size(100, 100);
			this.circularGauge4.TabIndex = 3;
			this.circularGauge4.Tag = "3";
			this.toolTip1.SetToolTip(this.circularGauge4, "Drag and drop channels from the right of the page onto the virtual dials");
			this.circularGauge4.ValueColour = System.Drawing.Color.Lime;
			this.circularGauge4.ValueTextColour = System.Drawing.Color.Empty;
			this.circularGauge4.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.circularGauge4.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.circularGauge4.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.circularGauge4.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// rpmGauge
			// 
			this.rpmGauge.BackColor = System.Drawing.Color.Black;
			this.rpmGauge.Conditions = null;
			this.rpmGauge.DataValue = 0D;
			this.rpmGauge.DecimalPlaces = 0;
			this.rpmGauge.Dock = System.Windows.Forms.DockStyle.Top;
			this.rpmGauge.Highlighted = false;
			this.rpmGauge.Label = "---";
			this.rpmGauge.LabelColour = System.Drawing.Color.Empty;
			this.rpmGauge.Location = new System.Drawing.Point(0, 0);
			this.rpmGauge.MaxValue = 100D;
			this.rpmGauge.MinValue = 0D;
			this.rpmGauge.Name = "rpmGauge";
			this.rpmGauge.Size = new System.Drawing.Size(476, 40);
			this.rpmGauge.TabIndex = 11;
			this.rpmGauge.ValueColour = System.Drawing.Color.Lime;
			this.rpmGauge.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textGauge6
			// 
			this.textGauge6.AllowDrop = true;
			this.textGauge6.BackColor = System.Drawing.Color.Black;
			this.textGauge6.Conditions = null;
			this.textGauge6.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge6.DataValue = 42D;
			this.textGauge6.DecimalPlaces = 0;
			this.textGauge6.Highlighted = false;
			this.textGauge6.Label = "#";
			this.textGauge6.LabelColour = System.Drawing.Color.Empty;
			this.textGauge6.Location = new System.Drawing.Point(334, 404);
			this.textGauge6.MaxValue = 100D;
			this.textGauge6.MinValue = 0D;
			this.textGauge6.Name = "textGauge6";
			this.textGauge6.Size = new System.Drawing.Size(100, 50);
			this.textGauge6.TabIndex = 10;
			this.textGauge6.Tag = "5";
			this.toolTip1.SetToolTip(this.textGauge6, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge6.ValueColour = System.Drawing.Color.Lime;
			this.textGauge6.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge6.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge6.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge6.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge6.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge5
			// 
			this.textGauge5.AllowDrop = true;
			this.textGauge5.BackColor = System.Drawing.Color.Black;
			this.textGauge5.Conditions = null;
			this.textGauge5.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge5.DataValue = 42D;
			this.textGauge5.DecimalPlaces = 0;
			this.textGauge5.Highlighted = false;
			this.textGauge5.Label = "#";
			this.textGauge5.LabelColour = System.Drawing.Color.Empty;
			this.textGauge5.Location = new System.Drawing.Point(334, 347);
			this.textGauge5.MaxValue = 100D;
			this.textGauge5.MinValue = 0D;
			this.textGauge5.Name = "textGauge5";
			this.textGauge5.Size = new System.Drawing.Size(100, 50);
			this.textGauge5.TabIndex = 9;
			this.textGauge5.Tag = "4";
			this.toolTip1.SetToolTip(this.textGauge5, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge5.ValueColour = System.Drawing.Color.Lime;
			this.textGauge5.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge5.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge5.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge5.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge5.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge4
			// 
			this.textGauge4.AllowDrop = true;
			this.textGauge4.BackColor = System.Drawing.Color.Black;
			this.textGauge4.Conditions = null;
			this.textGauge4.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge4.DataValue = 42D;
			this.textGauge4.DecimalPlaces = 0;
			this.textGauge4.Highlighted = false;
			this.textGauge4.Label = "#";
			this.textGauge4.LabelColour = System.Drawing.Color.Empty;
			this.textGauge4.Location = new System.Drawing.Point(334, 290);
			this.textGauge4.MaxValue = 100D;
			this.textGauge4.MinValue = 0D;
			this.textGauge4.Name = "textGauge4";
			this.textGauge4.Size = new System.Drawing.Size(100, 50);
			this.textGauge4.TabIndex = 8;
			this.textGauge4.Tag = "3";
			this.toolTip1.SetToolTip(this.textGauge4, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge4.ValueColour = System.Drawing.Color.Lime;
			this.textGauge4.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge4.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge4.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge4.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge4.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge3
			// 
			this.textGauge3.AllowDrop = true;
			this.textGauge3.BackColor = System.Drawing.Color.Black;
			this.textGauge3.Conditions = null;
			this.textGauge3.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge3.DataValue = 42D;
			this.textGauge3.DecimalPlaces = 0;
			this.textGauge3.Highlighted = false;
			this.textGauge3.Label = "#";
			this.textGauge3.LabelColour = System.Drawing.Color.Empty;
			this.textGauge3.Location = new System.Drawing.Point(334, 233);
			this.textGauge3.MaxValue = 100D;
			this.textGauge3.MinValue = 0D;
			this.textGauge3.Name = "textGauge3";
			this.textGauge3.Size = new System.Drawing.Size(100, 50);
			this.textGauge3.TabIndex = 7;
			this.textGauge3.Tag = "2";
			this.toolTip1.SetToolTip(this.textGauge3, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge3.ValueColour = System.Drawing.Color.Lime;
			this.textGauge3.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge3.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge3.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge3.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge3.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge2
			// 
			this.textGauge2.AllowDrop = true;
			this.textGauge2.BackColor = System.Drawing.Color.Black;
			this.textGauge2.Conditions = null;
			this.textGauge2.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge2.DataValue = 42D;
			this.textGauge2.DecimalPlaces = 0;
			this.textGauge2.Highlighted = false;
			this.textGauge2.Label = "#";
			this.textGauge2.LabelColour = System.Drawing.Color.Empty;
			this.textGauge2.Location = new System.Drawing.Point(334, 176);
			this.textGauge2.MaxValue = 100D;
			this.textGauge2.MinValue = 0D;
			this.textGauge2.Name = "textGauge2";
			this.textGauge2.Size = new System.Drawing.Size(100, 50);
			this.textGauge2.TabIndex = 6;
			this.textGauge2.Tag = "1";
			this.toolTip1.SetToolTip(this.textGauge2, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge2.ValueColour = System.Drawing.Color.Lime;
			this.textGauge2.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge2.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge2.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge2.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge2.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textGauge1
			// 
			this.textGauge1.AllowDrop = true;
			this.textGauge1.BackColor = System.Drawing.Color.Black;
			this.textGauge1.Conditions = null;
			this.textGauge1.ContextMenuStrip = this.contextMenuStrip1;
			this.textGauge1.DataValue = 42D;
			this.textGauge1.DecimalPlaces = 0;
			this.textGauge1.Highlighted = false;
			this.textGauge1.Label = "#";
			this.textGauge1.LabelColour = System.Drawing.Color.Empty;
			this.textGauge1.Location = new System.Drawing.Point(334, 119);
			this.textGauge1.MaxValue = 100D;
			this.textGauge1.MinValue = 0D;
			this.textGauge1.Name = "textGauge1";
			this.textGauge1.Size = new System.Drawing.Size(100, 50);
			this.textGauge1.TabIndex = 5;
			this.textGauge1.Tag = "0";
			this.toolTip1.SetToolTip(this.textGauge1, "Drag and drop channels from the right of the page onto the virtual panels");
			this.textGauge1.ValueColour = System.Drawing.Color.Lime;
			this.textGauge1.ValueTextColour = System.Drawing.Color.Empty;
			this.textGauge1.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textGauge1.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textGauge1.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textGauge1.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// digit
			// 
			this.digit.BackColor = System.Drawing.Color.Black;
			this.digit.Caption = "R";
			this.digit.Location = new System.Drawing.Point(334, 460);
			this.digit.Name = "digit";
			this.digit.Size = new System.Drawing.Size(100, 100);
			this.digit.TabIndex = 4;
			this.toolTip1.SetToolTip(this.digit, "Gear number");
			myColor1.Blue = 0;
			myColor1.Green = 255;
			myColor1.Red = 0;
			this.digit.ValueColour = myColor1;
			// 
			// circularGauge3
			// 
			this.circularGauge3.AllowDrop = true;
			this.circularGauge3.BackColor = System.Drawing.Color.Black;
			this.circularGauge3.Conditions = null;
			this.circularGauge3.ContextMenuStrip = this.contextMenuStrip1;
			this.circularGauge3.DataValue = 42D;
			this.circularGauge3.DecimalPlaces = 0;
			this.circularGauge3.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F);
			this.circularGauge3.Highlighted = false;
			this.circularGauge3.Label = "#";
			this.circularGauge3.LabelColour = System.Drawing.Color.Empty;
			this.circularGauge3.Location = new System.Drawing.Point(215, 533);
			this.circularGauge3.MaxValue = 100D;
			this.circularGauge3.MinValue = 0D;
			this.circularGauge3.Name = "circularGauge3";
			this.circularGauge3.Size = new System.Drawing.Size(100, 100);
			this.circularGauge3.TabIndex = 2;
			this.circularGauge3.Tag = "2";
			this.toolTip1.SetToolTip(this.circularGauge3, "Drag and drop channels from the right of the page onto the virtual dials");
			this.circularGauge3.ValueColour = System.Drawing.Color.Lime;
			this.circularGauge3.ValueTextColour = System.Drawing.Color.Empty;
			this.circularGauge3.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.circularGauge3.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.circularGauge3.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.circularGauge3.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// circularGauge2
			// 
			this.circularGauge2.AllowDrop = true;
			this.circularGauge2.BackColor = System.Drawing.Color.Black;
			this.circularGauge2.Conditions = null;
			this.circularGauge2.ContextMenuStrip = this.contextMenuStrip1;
			this.circularGauge2.DataValue = 42D;
			this.circularGauge2.DecimalPlaces = 0;
			this.circularGauge2.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F);
			this.circularGauge2.Highlighted = false;
			this.circularGauge2.Label = "#";
			this.circularGauge2.LabelColour = System.Drawing.Color.Empty;
			this.circularGauge2.Location = new System.Drawing.Point(109, 533);
			this.circularGauge2.MaxValue = 100D;
			this.circularGauge2.MinValue = 0D;
			this.circularGauge2.Name = "circularGauge2";
			this.circularGauge2.Size = new System.Drawing.Size(100, 100);
			this.circularGauge2.TabIndex = 1;
			this.circularGauge2.Tag = "1";
			this.toolTip1.SetToolTip(this.circularGauge2, "Drag and drop channels from the right of the page onto the virtual dials");
			this.circularGauge2.ValueColour = System.Drawing.Color.Lime;
			this.circularGauge2.ValueTextColour = System.Drawing.Color.Empty;
			this.circularGauge2.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.circularGauge2.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.circularGauge2.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.circularGauge2.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// circularGauge1
			// 
			this.circularGauge1.AllowDrop = true;
			this.circularGauge1.BackColor = System.Drawing.Color.Black;
			this.circularGauge1.Conditions = null;
			this.circularGauge1.ContextMenuStrip = this.contextMenuStrip1;
			this.circularGauge1.DataValue = 42D;
			this.circularGauge1.DecimalPlaces = 0;
			this.circularGauge1.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F);
			this.circularGauge1.Highlighted = false;
			this.circularGauge1.Label = "#";
			this.circularGauge1.LabelColour = System.Drawing.Color.Empty;
			this.circularGauge1.Location = new System.Drawing.Point(3, 533);
			this.circularGauge1.MaxValue = 100D;
			this.circularGauge1.MinValue = 0D;
			this.circularGauge1.Name = "circularGauge1";
			this.circularGauge1.Size = new System.Drawing.Size(100, 100);
			this.circularGauge1.TabIndex = 0;
			this.circularGauge1.Tag = "0";
			this.toolTip1.SetToolTip(this.circularGauge1, "Drag and drop channels from the right of the page onto the virtual dials");
			this.circularGauge1.ValueColour = System.Drawing.Color.Lime;
			this.circularGauge1.ValueTextColour = System.Drawing.Color.Empty;
			this.circularGauge1.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.circularGauge1.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.circularGauge1.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.circularGauge1.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue1
			// 
			this.textMaxValue1.AllowDrop = true;
			this.textMaxValue1.BackColor = System.Drawing.Color.Black;
			this.textMaxValue1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue1.Conditions = null;
			this.textMaxValue1.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue1.DataValue = 123D;
			this.textMaxValue1.DecimalPlaces = 0;
			this.textMaxValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue1.Highlighted = false;
			this.textMaxValue1.Label = "---";
			this.textMaxValue1.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue1.Location = new System.Drawing.Point(1, 1);
			this.textMaxValue1.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue1.MaxValue = 100D;
			this.textMaxValue1.MinValue = 0D;
			this.textMaxValue1.Name = "textMaxValue1";
			this.textMaxValue1.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue1.TabIndex = 0;
			this.textMaxValue1.Tag = "0";
			this.textMaxValue1.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue1.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue1.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue1.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue1.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue1.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue2
			// 
			this.textMaxValue2.AllowDrop = true;
			this.textMaxValue2.BackColor = System.Drawing.Color.Black;
			this.textMaxValue2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue2.Conditions = null;
			this.textMaxValue2.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue2.DataValue = 123D;
			this.textMaxValue2.DecimalPlaces = 0;
			this.textMaxValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue2.Highlighted = false;
			this.textMaxValue2.Label = "---";
			this.textMaxValue2.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue2.Location = new System.Drawing.Point(175, 1);
			this.textMaxValue2.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue2.MaxValue = 100D;
			this.textMaxValue2.MinValue = 0D;
			this.textMaxValue2.Name = "textMaxValue2";
			this.textMaxValue2.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue2.TabIndex = 1;
			this.textMaxValue2.Tag = "1";
			this.textMaxValue2.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue2.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue2.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue2.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue2.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue2.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue3
			// 
			this.textMaxValue3.AllowDrop = true;
			this.textMaxValue3.BackColor = System.Drawing.Color.Black;
			this.textMaxValue3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue3.Conditions = null;
			this.textMaxValue3.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue3.DataValue = 123D;
			this.textMaxValue3.DecimalPlaces = 0;
			this.textMaxValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue3.Highlighted = false;
			this.textMaxValue3.Label = "---";
			this.textMaxValue3.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue3.Location = new System.Drawing.Point(1, 38);
			this.textMaxValue3.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue3.MaxValue = 100D;
			this.textMaxValue3.MinValue = 0D;
			this.textMaxValue3.Name = "textMaxValue3";
			this.textMaxValue3.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue3.TabIndex = 2;
			this.textMaxValue3.Tag = "2";
			this.textMaxValue3.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue3.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue3.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue3.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue3.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue3.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue4
			// 
			this.textMaxValue4.AllowDrop = true;
			this.textMaxValue4.BackColor = System.Drawing.Color.Black;
			this.textMaxValue4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue4.Conditions = null;
			this.textMaxValue4.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue4.DataValue = 123D;
			this.textMaxValue4.DecimalPlaces = 0;
			this.textMaxValue4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue4.Highlighted = false;
			this.textMaxValue4.Label = "---";
			this.textMaxValue4.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue4.Location = new System.Drawing.Point(175, 38);
			this.textMaxValue4.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue4.MaxValue = 100D;
			this.textMaxValue4.MinValue = 0D;
			this.textMaxValue4.Name = "textMaxValue4";
			this.textMaxValue4.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue4.TabIndex = 3;
			this.textMaxValue4.Tag = "3";
			this.textMaxValue4.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue4.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue4.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue4.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue4.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue4.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue5
			// 
			this.textMaxValue5.AllowDrop = true;
			this.textMaxValue5.BackColor = System.Drawing.Color.Black;
			this.textMaxValue5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue5.Conditions = null;
			this.textMaxValue5.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue5.DataValue = 123D;
			this.textMaxValue5.DecimalPlaces = 0;
			this.textMaxValue5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue5.Highlighted = false;
			this.textMaxValue5.Label = "---";
			this.textMaxValue5.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue5.Location = new System.Drawing.Point(1, 75);
			this.textMaxValue5.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue5.MaxValue = 100D;
			this.textMaxValue5.MinValue = 0D;
			this.textMaxValue5.Name = "textMaxValue5";
			this.textMaxValue5.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue5.TabIndex = 4;
			this.textMaxValue5.Tag = "4";
			this.textMaxValue5.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue5.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue5.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue5.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue5.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue5.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue6
			// 
			this.textMaxValue6.AllowDrop = true;
			this.textMaxValue6.BackColor = System.Drawing.Color.Black;
			this.textMaxValue6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue6.Conditions = null;
			this.textMaxValue6.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue6.DataValue = 123D;
			this.textMaxValue6.DecimalPlaces = 0;
			this.textMaxValue6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue6.Highlighted = false;
			this.textMaxValue6.Label = "---";
			this.textMaxValue6.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue6.Location = new System.Drawing.Point(175, 75);
			this.textMaxValue6.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue6.MaxValue = 100D;
			this.textMaxValue6.MinValue = 0D;
			this.textMaxValue6.Name = "textMaxValue6";
			this.textMaxValue6.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue6.TabIndex = 5;
			this.textMaxValue6.Tag = "5";
			this.textMaxValue6.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue6.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue6.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue6.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue6.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue6.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue7
			// 
			this.textMaxValue7.AllowDrop = true;
			this.textMaxValue7.BackColor = System.Drawing.Color.Black;
			this.textMaxValue7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue7.Conditions = null;
			this.textMaxValue7.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue7.DataValue = 123D;
			this.textMaxValue7.DecimalPlaces = 0;
			this.textMaxValue7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue7.Highlighted = false;
			this.textMaxValue7.Label = "---";
			this.textMaxValue7.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue7.Location = new System.Drawing.Point(1, 112);
			this.textMaxValue7.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue7.MaxValue = 100D;
			this.textMaxValue7.MinValue = 0D;
			this.textMaxValue7.Name = "textMaxValue7";
			this.textMaxValue7.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue7.TabIndex = 6;
			this.textMaxValue7.Tag = "6";
			this.textMaxValue7.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue7.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue7.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue7.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue7.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue7.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue8
			// 
			this.textMaxValue8.AllowDrop = true;
			this.textMaxValue8.BackColor = System.Drawing.Color.Black;
			this.textMaxValue8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue8.Conditions = null;
			this.textMaxValue8.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue8.DataValue = 123D;
			this.textMaxValue8.DecimalPlaces = 0;
			this.textMaxValue8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue8.Highlighted = false;
			this.textMaxValue8.Label = "---";
			this.textMaxValue8.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue8.Location = new System.Drawing.Point(175, 112);
			this.textMaxValue8.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue8.MaxValue = 100D;
			this.textMaxValue8.MinValue = 0D;
			this.textMaxValue8.Name = "textMaxValue8";
			this.textMaxValue8.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue8.TabIndex = 7;
			this.textMaxValue8.Tag = "7";
			this.textMaxValue8.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue8.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue8.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue8.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue8.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue8.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue9
			// 
			this.textMaxValue9.AllowDrop = true;
			this.textMaxValue9.BackColor = System.Drawing.Color.Black;
			this.textMaxValue9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue9.Conditions = null;
			this.textMaxValue9.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue9.DataValue = 123D;
			this.textMaxValue9.DecimalPlaces = 0;
			this.textMaxValue9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue9.Highlighted = false;
			this.textMaxValue9.Label = "---";
			this.textMaxValue9.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue9.Location = new System.Drawing.Point(1, 149);
			this.textMaxValue9.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue9.MaxValue = 100D;
			this.textMaxValue9.MinValue = 0D;
			this.textMaxValue9.Name = "textMaxValue9";
			this.textMaxValue9.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue9.TabIndex = 8;
			this.textMaxValue9.Tag = "8";
			this.textMaxValue9.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue9.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue9.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue9.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue9.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue9.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue10
			// 
			this.textMaxValue10.AllowDrop = true;
			this.textMaxValue10.BackColor = System.Drawing.Color.Black;
			this.textMaxValue10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue10.Conditions = null;
			this.textMaxValue10.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue10.DataValue = 123D;
			this.textMaxValue10.DecimalPlaces = 0;
			this.textMaxValue10.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue10.Highlighted = false;
			this.textMaxValue10.Label = "---";
			this.textMaxValue10.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue10.Location = new System.Drawing.Point(175, 149);
			this.textMaxValue10.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue10.MaxValue = 100D;
			this.textMaxValue10.MinValue = 0D;
			this.textMaxValue10.Name = "textMaxValue10";
			this.textMaxValue10.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue10.TabIndex = 9;
			this.textMaxValue10.Tag = "9";
			this.textMaxValue10.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue10.ValueTextColour = System.Drawing.Color.Empty;
			this.textMaxValue10.DragDrop += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragDrop);
			this.textMaxValue10.DragEnter += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragEnter);
			this.textMaxValue10.DragOver += new System.Windows.Forms.DragEventHandler(this.circularGauge2_DragOver);
			this.textMaxValue10.DragLeave += new System.EventHandler(this.circularGauge2_DragLeave);
			// 
			// textMaxValue11
			// 
			this.textMaxValue11.BackColor = System.Drawing.Color.Black;
			this.textMaxValue11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue11.Conditions = null;
			this.textMaxValue11.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue11.DataValue = 123D;
			this.textMaxValue11.DecimalPlaces = 0;
			this.textMaxValue11.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue11.Highlighted = false;
			this.textMaxValue11.Label = "Alarms";
			this.textMaxValue11.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue11.Location = new System.Drawing.Point(1, 186);
			this.textMaxValue11.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue11.MaxValue = 100D;
			this.textMaxValue11.MinValue = 0D;
			this.textMaxValue11.Name = "textMaxValue11";
			this.textMaxValue11.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue11.TabIndex = 10;
			this.textMaxValue11.Tag = "10";
			this.textMaxValue11.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue11.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textMaxValue12
			// 
			this.textMaxValue12.BackColor = System.Drawing.Color.Black;
			this.textMaxValue12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue12.Conditions = null;
			this.textMaxValue12.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue12.DataValue = 123D;
			this.textMaxValue12.DecimalPlaces = 0;
			this.textMaxValue12.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue12.Highlighted = false;
			this.textMaxValue12.Label = "Acked";
			this.textMaxValue12.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue12.Location = new System.Drawing.Point(175, 186);
			this.textMaxValue12.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue12.MaxValue = 100D;
			this.textMaxValue12.MinValue = 0D;
			this.textMaxValue12.Name = "textMaxValue12";
			this.textMaxValue12.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue12.TabIndex = 11;
			this.textMaxValue12.Tag = "11";
			this.textMaxValue12.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue12.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textMaxValue13
			// 
			this.textMaxValue13.BackColor = System.Drawing.Color.Black;
			this.textMaxValue13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue13.Conditions = null;
			this.textMaxValue13.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue13.DataValue = 123D;
			this.textMaxValue13.DecimalPlaces = 0;
			this.textMaxValue13.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue13.Highlighted = false;
			this.textMaxValue13.Label = "Run1";
			this.textMaxValue13.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue13.Location = new System.Drawing.Point(1, 223);
			this.textMaxValue13.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue13.MaxValue = 100D;
			this.textMaxValue13.MinValue = 0D;
			this.textMaxValue13.Name = "textMaxValue13";
			this.textMaxValue13.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue13.TabIndex = 12;
			this.textMaxValue13.Tag = "12";
			this.textMaxValue13.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue13.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textMaxValue14
			// 
			this.textMaxValue14.BackColor = System.Drawing.Color.Black;
			this.textMaxValue14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue14.Conditions = null;
			this.textMaxValue14.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue14.DataValue = 123D;
			this.textMaxValue14.DecimalPlaces = 0;
			this.textMaxValue14.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue14.Highlighted = false;
			this.textMaxValue14.Label = "Run2";
			this.textMaxValue14.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue14.Location = new System.Drawing.Point(175, 223);
			this.textMaxValue14.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue14.MaxValue = 100D;
			this.textMaxValue14.MinValue = 0D;
			this.textMaxValue14.Name = "textMaxValue14";
			this.textMaxValue14.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue14.TabIndex = 13;
			this.textMaxValue14.Tag = "13";
			this.textMaxValue14.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue14.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textMaxValue15
			// 
			this.textMaxValue15.BackColor = System.Drawing.Color.Black;
			this.textMaxValue15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue15.Conditions = null;
			this.textMaxValue15.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue15.DataValue = 123D;
			this.textMaxValue15.DecimalPlaces = 0;
			this.textMaxValue15.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue15.Highlighted = false;
			this.textMaxValue15.Label = "Run3";
			this.textMaxValue15.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue15.Location = new System.Drawing.Point(1, 260);
			this.textMaxValue15.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue15.MaxValue = 100D;
			this.textMaxValue15.MinValue = 0D;
			this.textMaxValue15.Name = "textMaxValue15";
			this.textMaxValue15.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue15.TabIndex = 14;
			this.textMaxValue15.Tag = "14";
			this.textMaxValue15.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue15.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// textMaxValue16
			// 
			this.textMaxValue16.BackColor = System.Drawing.Color.Black;
			this.textMaxValue16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMaxValue16.Conditions = null;
			this.textMaxValue16.ContextMenuStrip = this.contextMenuStrip1;
			this.textMaxValue16.DataValue = 123D;
			this.textMaxValue16.DecimalPlaces = 0;
			this.textMaxValue16.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.textMaxValue16.Highlighted = false;
			this.textMaxValue16.Label = "Run4";
			this.textMaxValue16.LabelColour = System.Drawing.Color.Empty;
			this.textMaxValue16.Location = new System.Drawing.Point(175, 260);
			this.textMaxValue16.Margin = new System.Windows.Forms.Padding(1);
			this.textMaxValue16.MaxValue = 100D;
			this.textMaxValue16.MinValue = 0D;
			this.textMaxValue16.Name = "textMaxValue16";
			this.textMaxValue16.Size = new System.Drawing.Size(172, 35);
			this.textMaxValue16.TabIndex = 15;
			this.textMaxValue16.Tag = "15";
			this.textMaxValue16.ValueColour = System.Drawing.Color.Lime;
			this.textMaxValue16.ValueTextColour = System.Drawing.Color.Empty;
			// 
			// mimic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.textGauge7);
			this.Controls.Add(this.textGauge8);
			this.Controls.Add(this.textGauge9);
			this.Controls.Add(this.textGauge10);
			this.Controls.Add(this.textGauge11);
			this.Controls.Add(this.textGauge12);
			this.Controls.Add(this.circularGauge4);
			this.Controls.Add(this.rpmGauge);
			this.Controls.Add(this.textGauge6);
			this.Controls.Add(this.textGauge5);
			this.Controls.Add(this.textGauge4);
			this.Controls.Add(this.textGauge3);
			this.Controls.Add(this.textGauge2);
			this.Controls.Add(this.textGauge1);
			this.Controls.Add(this.digit);
			this.Controls.Add(this.circularGauge3);
			this.Controls.Add(this.circularGauge2);
			this.Controls.Add(this.circularGauge1);
			this.Controls.Add(this.textMaxPanel);
			this.Name = "mimic";
			this.Size = new System.Drawing.Size(476, 636);
			this.contextMenuStrip1.ResumeLayout(false);
			this.textMaxPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private CircularGauge circularGauge1;
		private CircularGauge circularGauge2;
		private CircularGauge circularGauge3;
		private CircularGauge circularGauge4;
		private GearIndicator digit;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem clearChannelToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip1;
		private TextGauge textGauge1;
		private TextGauge textGauge2;
		private TextGauge textGauge3;
		private TextGauge textGauge4;
		private TextGauge textGauge5;
		private TextGauge textGauge6;
		private LinearGauge rpmGauge;
		private System.Windows.Forms.FlowLayoutPanel textMaxPanel;
		private TextMaxValue textMaxValue1;
		private TextMaxValue textMaxValue2;
		private TextMaxValue textMaxValue3;
		private TextMaxValue textMaxValue4;
		private TextMaxValue textMaxValue5;
		private TextMaxValue textMaxValue6;
		private TextMaxValue textMaxValue7;
		private TextMaxValue textMaxValue8;
		private TextMaxValue textMaxValue9;
		private TextMaxValue textMaxValue10;
		private TextMaxValue textMaxValue11;
		private TextMaxValue textMaxValue12;
		private TextMaxValue textMaxValue13;
		private TextMaxValue textMaxValue14;
		private TextMaxValue textMaxValue15;
		private TextMaxValue textMaxValue16;
		private TextGauge textGauge7;
		private TextGauge textGauge8;
		private TextGauge textGauge9;
		private TextGauge textGauge10;
		private TextGauge textGauge11;
		private TextGauge textGauge12;
	}
}
