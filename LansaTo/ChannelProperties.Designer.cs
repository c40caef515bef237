#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace LansaTo
{
    public partial class ChannelProperties : UserControl
    {
        #region Private Members

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label Title;
        private Label ColourLabel;
        private Label ScalingLabel;
        private Label MinLabel;
        private Label MaxLabel;
        private Label FilterLabel;
        private Label TimeOffsetLabel;
        private CheckBox ShowSamples_checkBox;
        private NumericUpDown Time_Offset;
        private NumericUpDown Filter;
        private NumericUpDown Scaling_Max;
        private NumericUpDown Scaling_Min;
        private ColorDialog colorDialog1;
        private Panel ColourPanel;
        private CheckBox Shading_checkBox;
        private CheckBox Stepped_checkBox;
        private CheckBox HideUnknownGear_checkBox;

        #endregion

        #region IDisposable Methods

        #region protected override void Dispose(bool disposing)

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If disposing equals <b>true</b>, dispose all
        /// managed and unmanaged resources; otherwise, disposes only unmanaged
        /// resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Title = new System.Windows.Forms.Label();
            this.ColourLabel = new System.Windows.Forms.Label();
            this.ScalingLabel = new System.Windows.Forms.Label();
            this.MinLabel = new System.Windows.Forms.Label();
            this.MaxLabel = new System.Windows.Forms.Label();
            this.FilterLabel = new System.Windows.Forms.Label();
            this.TimeOffsetLabel = new System.Windows.Forms.Label();
            this.ShowSamples_checkBox = new System.Windows.Forms.CheckBox();
            this.Time_Offset = new System.Windows.Forms.NumericUpDown();
            this.Filter = new System.Windows.Forms.NumericUpDown();
            this.Scaling_Max = new System.Windows.Forms.NumericUpDown();
            this.Scaling_Min = new System.Windows.Forms.NumericUpDown();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.ColourPanel = new System.Windows.Forms.Panel();
            this.Shading_checkBox = new System.Windows.Forms.CheckBox();
            this.Stepped_checkBox = new System.Windows.Forms.CheckBox();
            this.HideUnknownGear_checkBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Time_Offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scaling_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scaling_Min)).BeginInit();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.Title.Location = new System.Drawing.Point(0, 0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(156, 22);
            this.Title.TabIndex = 0;
            this.Title.Text = "Channel Properties";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ColourLabel
            // 
            this.ColourLabel.AutoSize = true;
            this.ColourLabel.Location = new System.Drawing.Point(9, 35);
            this.ColourLabel.Name = "ColourLabel";
            this.ColourLabel.Size = new System.Drawing.Size(37, 13);
            this.ColourLabel.TabIndex = 1;
            this.ColourLabel.Text = "Colour";
            // 
            // ScalingLabel
            // 
            this.ScalingLabel.AutoSize = true;
            this.ScalingLabel.Location = new System.Drawing.Point(9, 163);
            this.ScalingLabel.Name = "ScalingLabel";
            this.ScalingLabel.Size = new System.Drawing.Size(42, 13);
            this.ScalingLabel.TabIndex = 2;
            this.ScalingLabel.Text = "Scaling";
            // 
            // MinLabel
            // 
            this.MinLabel.AutoSize = true;
            this.MinLabel.Location = new System.Drawing.Point(51, 163);
            this.MinLabel.Name = "MinLabel";
            this.MinLabel.Size = new System.Drawing.Size(24, 13);
            this.MinLabel.TabIndex = 3;
            this.MinLabel.Text = "Min";
            // 
            // MaxLabel
            // 
            this.MaxLabel.AutoSize = true;
            this.MaxLabel.Location = new System.Drawing.Point(51, 192);
            this.MaxLabel.Name = "MaxLabel";
            this.MaxLabel.Size = new System.Drawing.Size(27, 13);
            this.MaxLabel.TabIndex = 4;
            this.MaxLabel.Text = "Max";
            // 
            // FilterLabel
            // 
            this.FilterLabel.AutoSize = true;
            this.FilterLabel.Location = new System.Drawing.Point(9, 133);
            this.FilterLabel.Name = "FilterLabel";
            this.FilterLabel.Size = new System.Drawing.Size(29, 13);
            this.FilterLabel.TabIndex = 5;
            this.FilterLabel.Text = "Filter";
            // 
            // TimeOffsetLabel
            // 
            this.TimeOffsetLabel.AutoSize = true;
            this.TimeOffsetLabel.Location = new System.Drawing.Point(9, 225);
            this.TimeOffsetLabel.Name = "TimeOffsetLabel";
            this.TimeOffsetLabel.Size = new System.Drawing.Size(61, 13);
            this.TimeOffsetLabel.TabIndex = 6;
            this.TimeOffsetLabel.Text = "Time Offset";
            this.TimeOffsetLabel.Visible = false;
            // 
            // ShowSamples_checkBox
            // 
            this.ShowSamples_checkBox.AutoSize = true;
            this.ShowSamples_checkBox.Location = new System.Drawing.Point(11, 64);
            this.ShowSamples_checkBox.Name = "ShowSamples_checkBox";
            this.ShowSamples_checkBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowSamples_checkBox.Size = new System.Drawing.Size(96, 17);
            this.ShowSamples_checkBox.TabIndex = 7;
            this.ShowSamples_checkBox.Text = "Show Samples";
            this.ShowSamples_checkBox.UseVisualStyleBackColor = true;
            this.ShowSamples_checkBox.CheckedChanged += new System.EventHandler(this.ShowSamples_checkBox_CheckedChanged);
            // 
            // Time_Offset
            // 
            this.Time_Offset.Location = new System.Drawing.Point(76, 223);
            this.Time_Offset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.Time_Offset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.Time_Offset.Name = "Time_Offset";
            this.Time_Offset.Size = new System.Drawing.Size(70, 20);
            this.Time_Offset.TabIndex = 8;
            this.Time_Offset.Visible = false;
            this.Time_Offset.ValueChanged += new System.EventHandler(this.TimeOffset_numericUpDown_ValueChanged);
            // 
            // Filter
            // 
            this.Filter.Location = new System.Drawing.Point(76, 131);
            this.Filter.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Filter.Name = "Filter";
            this.Filter.Size = new System.Drawing.Size(70, 20);
            this.Filter.TabIndex = 9;
            this.Filter.ValueChanged += new System.EventHandler(this.Filter_numericUpDown_ValueChanged);
            // 
            // Scaling_Max
            // 
            this.Scaling_Max.DecimalPlaces = 2;
            this.Scaling_Max.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.Scaling_Max.Location = new System.Drawing.Point(76, 190);
            this.Scaling_Max.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.Scaling_Max.Name = "Scaling_Max";
            this.Scaling_Max.Size = new System.Drawing.Size(70, 20);
            this.Scaling_Max.TabIndex = 10;
            this.Scaling_Max.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.Scaling_Max.ValueChanged += new System.EventHandler(this.Max_numericUpDown_ValueChanged);
            // 
            // Scaling_Min
            // 
            this.Scaling_Min.DecimalPlaces = 2;
            this.Scaling_Min.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.Scaling_Min.Location = new System.Drawing.Point(76, 161);
            this.Scaling_Min.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.Scaling_Min.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147418112});
            this.Scaling_Min.Name = "Scaling_Min";
            this.Scaling_Min.Size = new System.Drawing.Size(70, 20);
            this.Scaling_Min.TabIndex = 11;
            this.Scaling_Min.ValueChanged += new System.EventHandler(this.Min_numericUpDown_ValueChanged);
            // 
            // ColourPanel
            // 
            this.ColourPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ColourPanel.Location = new System.Drawing.Point(56, 35);
            this.ColourPanel.Name = "ColourPanel";
            this.ColourPanel.Size = new System.Drawing.Size(91, 20);
            this.ColourPanel.TabIndex = 12;
            this.ColourPanel.Click += new System.EventHandler(this.panel1_Click);
            // 
            // Shading_checkBox
            // 
            this.Shading_checkBox.AutoSize = true;
            this.Shading_checkBox.Location = new System.Drawing.Point(42, 86);
            this.Shading_checkBox.Name = "Shading_checkBox";
            this.Shading_checkBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Shading_checkBox.Size = new System.Drawing.Size(65, 17);
            this.Shading_checkBox.TabIndex = 13;
            this.Shading_checkBox.Text = "Shading";
            this.Shading_checkBox.UseVisualStyleBackColor = true;
            this.Shading_checkBox.Click += new System.EventHandler(this.Shading_checkBox_Click);
            // 
            // Stepped_checkBox
            // 
            this.Stepped_checkBox.AutoSize = true;
            this.Stepped_checkBox.Location = new System.Drawing.Point(41, 108);
            this.Stepped_checkBox.Name = "Stepped_checkBox";
            this.Stepped_checkBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Stepped_checkBox.Size = new System.Drawing.Size(66, 17);
            this.Stepped_checkBox.TabIndex = 14;
            this.Stepped_checkBox.Text = "Stepped";
            this.Stepped_checkBox.UseVisualStyleBackColor = true;
            this.Stepped_checkBox.Click += new System.EventHandler(this.Stepped_checkBox_Click);
            // 
            // HideUnknownGear_checkBox
            // 
            this.HideUnknownGear_checkBox.AutoSize = true;
            this.HideUnknownGear_checkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.HideUnknownGear_checkBox.Location = new System.Drawing.Point(11, 225);
            this.HideUnknownGear_checkBox.Name = "HideUnknownGear_checkBox";
            this.HideUnknownGear_checkBox.Size = new System.Drawing.Size(128, 17);
            this.HideUnknownGear_checkBox.TabIndex = 15;
            this.HideUnknownGear_checkBox.Text = "Hide Unknown Gears";
            this.HideUnknownGear_checkBox.UseVisualStyleBackColor = true;
            this.HideUnknownGear_checkBox.Click += new System.EventHandler(this.HideUnknownGear_checkBox_Click);
            // 
            // ChannelProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HideUnknownGear_checkBox);
            this.Controls.Add(this.Stepped_checkBox);
            this.Controls.Add(this.Shading_checkBox);
            this.Controls.Add(this.ColourPanel);
            this.Controls.Add(this.Scaling_Min);
            this.Controls.Add(this.Scaling_Max);
            this.Controls.Add(this.Filter);
            this.Controls.Add(this.Time_Offset);
            this.Controls.Add(this.ShowSamples_checkBox);
            this.Controls.Add(this.TimeOffsetLabel);
            this.Controls.Add(this.FilterLabel);
            this.Controls.Add(this.MaxLabel);
            this.Controls.Add(this.MinLabel);
            this.Controls.Add(this.ScalingLabel);
            this.Controls.Add(this.ColourLabel);
            this.Controls.Add(this.Title);
            this.Name = "ChannelProperties";
            this.Size = new System.Drawing.Size(156, 308);
            ((System.ComponentModel.ISupportInitialize)(this.Time_Offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Filter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scaling_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scaling_Min)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
