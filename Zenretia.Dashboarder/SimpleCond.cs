/*
 * A panel that edits one SimpleCondition of a Project: whether it is enabled, the channel it
 * reads, one of six comparison operators and a threshold value. The Condition setter copies the
 * condition into the controls with itsMe set. This stops the change handlers those assignments
 * fire from writing back. User edits then flow through the handlers into the condition and mark
 * the project dirty. Project must be set before Condition, whose setter reads the project's
 * channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
	public class SimpleCond : UserControl
	{
		protected Project project;
		public Project Project
		{
			get { return project; }
			set
			{
				project = value;
				Visible = (project != null);
			}
		}
		protected bool itsMe;
		protected SimpleCondition condition;
		public SimpleCondition Condition
		{
			get { return condition; }
			set
			{
				condition = value;
				if (condition == null)
					Visible = false;
				else
				{
					Visible = true;
					itsMe = true;
					cmbChannel.Items.Clear();
					foreach (var c in Project.Channels)
						cmbChannel.Items.Add(c);
					// Channels is indexed by the stored channel value, which the handlers write
					// back as the ChannelType.
					cmbChannel.SelectedItem = Project.Channels[condition.Channel];
					chkEnabled.Checked = condition.Enabled;
					// Test maps to cmbTest's six items in order (=, <>, <, <=, >, >=); any other
					// value shows as =.
					int t = (int)condition.Test;
					if ((t >= 0) && (t <= 5))
						cmbTest.SelectedIndex = t;
					else
						cmbTest.SelectedIndex = 0;
					// The control's range is -20000 to 20000; a value outside it shows as the nearest
					// limit, since assigning it would throw with itsMe still set.
					udValue.Value = Math.Max(udValue.Minimum, Math.Min(udValue.Maximum, (decimal)condition.Value));
					SetVisibility();
					itsMe = false;
				}
			}
		}

		private void SetVisibility()
		{
			if (cmbChannel.SelectedItem != null)
			{
				ChannelDefinition d = cmbChannel.SelectedItem as ChannelDefinition;
				udValue.DecimalPlaces = d.DecimalPlaces;
			}
			if (cmbChannel.SelectedItem != null)
			{
				ChannelDefinition d = cmbChannel.SelectedItem as ChannelDefinition;
				udValue.DecimalPlaces = d.DecimalPlaces;
			}
			// The channel, test and value editors are shown only for an enabled condition.
			pnlTest.Visible = condition.Enabled;
		}


		public SimpleCond()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared by the channel list, the test list and the Enabled box, so any one edit writes
		/// all three back.
		/// </summary>
		private void cmbUsage_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!itsMe)
			{
				condition.Enabled = chkEnabled.Checked;
				condition.Test = (eTestType)cmbTest.SelectedIndex;
				if (cmbChannel.SelectedItem != null)
					condition.Channel = (cmbChannel.SelectedItem as ChannelDefinition).ChannelType;
				project.Dirty = true;

				SetVisibility();
			}

		}

		private void udValue1_ValueChanged(object sender, EventArgs e)
		{
			if (!itsMe)
			{
				condition.Value = (float)udValue.Value;
				project.Dirty = true;
			}
		}

		/// <summary>
		/// Rebuilds the list so channels added since the setter ran appear. The previous choice
		/// stays selected only if the project still has it.
		/// </summary>
		private void cmbChannel1_DropDown(object sender, EventArgs e)
		{
			object o = cmbChannel.SelectedItem;
			cmbChannel.Items.Clear();
			foreach (var c in Project.Channels)
				cmbChannel.Items.Add(c);
			if (project.Channels.Contains(o))
				cmbChannel.SelectedItem = o;
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cmbChannel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTest;
		private System.Windows.Forms.NumericUpDown udValue;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel pnlTest;
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.Windows.Forms.Panel panel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbChannel = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbTest = new System.Windows.Forms.ComboBox();
			this.udValue = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pnlTest = new System.Windows.Forms.Panel();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.udValue)).BeginInit();
			this.pnlTest.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbChannel
			// 
			this.cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChannel.FormattingEnabled = true;
			this.cmbChannel.Location = new System.Drawing.Point(17, 29);
			this.cmbChannel.Name = "cmbChannel";
			this.cmbChannel.Size = new System.Drawing.Size(163, 21);
			this.cmbChannel.TabIndex = 2;
			this.cmbChannel.DropDown += new System.EventHandler(this.cmbChannel1_DropDown);
			this.cmbChannel.SelectedIndexChanged += new System.EventHandler(this.cmbUsage_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Channel";
			// 
			// cmbTest
			// 
			this.cmbTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTest.FormattingEnabled = true;
			this.cmbTest.Items.AddRange(new object[] {
			"=",
			"<>",
			"<",
			"<=",
			">",
			">="});
			this.cmbTest.Location = new System.Drawing.Point(17, 78);
			this.cmbTest.Name = "cmbTest";
			this.cmbTest.Size = new System.Drawing.Size(73, 21);
			this.cmbTest.TabIndex = 4;
			this.cmbTest.SelectedIndexChanged += new System.EventHandler(this.cmbUsage_SelectedIndexChanged);
			// 
			// udValue
			// 
			this.udValue.Location = new System.Drawing.Point(17, 129);
			this.udValue.Maximum = new decimal(new int[] {
			20000,
			0,
			0,
			0});
			this.udValue.Minimum = new decimal(new int[] {
			20000,
			0,
			0,
			-2147483648});
			this.udValue.Name = "udValue";
			this.udValue.Size = new System.Drawing.Size(120, 20);
			this.udValue.TabIndex = 5;
			this.udValue.ValueChanged += new System.EventHandler(this.udValue1_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Test";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 113);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(34, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Value";
			// 
			// pnlTest
			// 
			this.pnlTest.Controls.Add(this.label4);
			this.pnlTest.Controls.Add(this.label3);
			this.pnlTest.Controls.Add(this.udValue);
			this.pnlTest.Controls.Add(this.cmbTest);
			this.pnlTest.Controls.Add(this.label2);
			this.pnlTest.Controls.Add(this.cmbChannel);
			this.pnlTest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTest.Location = new System.Drawing.Point(0, 51);
			this.pnlTest.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTest.Name = "pnlTest";
			this.pnlTest.Size = new System.Drawing.Size(501, 183);
			this.pnlTest.TabIndex = 17;
			// 
			// chkEnabled
			// 
			this.chkEnabled.AutoSize = true;
			this.chkEnabled.Location = new System.Drawing.Point(16, 16);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Size = new System.Drawing.Size(65, 17);
			this.chkEnabled.TabIndex = 18;
			this.chkEnabled.Text = "Enabled";
			this.chkEnabled.UseVisualStyleBackColor = true;
			this.chkEnabled.CheckedChanged += new System.EventHandler(this.cmbUsage_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkEnabled);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(501, 51);
			this.panel1.TabIndex = 19;
			// 
			// SimpleCond
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlTest);
			this.Controls.Add(this.panel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "SimpleCond";
			this.Size = new System.Drawing.Size(501, 234);
			((System.ComponentModel.ISupportInitialize)(this.udValue)).EndInit();
			this.pnlTest.ResumeLayout(false);
			this.pnlTest.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
