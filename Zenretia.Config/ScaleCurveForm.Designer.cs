namespace Zenretia.Config
{
    partial class ScaleCurveForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCurveForm));
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblLive = new System.Windows.Forms.Label();
            this.btnSample = new System.Windows.Forms.Button();
            this.btnInvert = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.udDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.udMaxValue = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.udMinValue = new System.Windows.Forms.NumericUpDown();
            this.lstPoints = new BrightIdeasSoftware.ObjectListView();
            this.colX = new BrightIdeasSoftware.OLVColumn();
            this.colScaled = new BrightIdeasSoftware.OLVColumn();
            this.Reset = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chart = new CurveEditorBase();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstPoints)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(542, 17);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 19;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(397, 18);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 18;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblLive);
            this.groupBox3.Controls.Add(this.btnSample);
            this.groupBox3.Controls.Add(this.btnInvert);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.udDecimalPlaces);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.udMaxValue);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.udMinValue);
            this.groupBox3.Controls.Add(this.lstPoints);
            this.groupBox3.Controls.Add(this.Reset);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox3.Location = new System.Drawing.Point(1033, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(239, 655);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Edit Graph";
            // 
            // lblLive
            // 
            this.lblLive.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLive.Location = new System.Drawing.Point(41, 367);
            this.lblLive.Name = "lblLive";
            this.lblLive.Size = new System.Drawing.Size(148, 34);
            this.lblLive.TabIndex = 25;
            this.lblLive.Text = "Live Value:";
            this.lblLive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSample
            // 
            this.btnSample.Location = new System.Drawing.Point(41, 292);
            this.btnSample.Name = "btnSample";
            this.btnSample.Size = new System.Drawing.Size(148, 46);
            this.btnSample.TabIndex = 24;
            this.btnSample.Text = "Sample";
            this.toolTip1.SetToolTip(this.btnSample, "Use the current voltage from the channel");
            this.btnSample.UseVisualStyleBackColor = true;
            this.btnSample.Click += new System.EventHandler(this.btnSample_Click);
            // 
            // btnInvert
            // 
            this.btnInvert.Location = new System.Drawing.Point(41, 214);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(148, 46);
            this.btnInvert.TabIndex = 23;
            this.btnInvert.Text = "Invert";
            this.toolTip1.SetToolTip(this.btnInvert, "Invert the value for each point");
            this.btnInvert.UseVisualStyleBackColor = true;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Decimal Places";
            this.label3.Visible = false;
            // 
            // udDecimalPlaces
            // 
            this.udDecimalPlaces.Location = new System.Drawing.Point(124, 12);
            this.udDecimalPlaces.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.udDecimalPlaces.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
            this.udDecimalPlaces.Name = "udDecimalPlaces";
            this.udDecimalPlaces.Size = new System.Drawing.Size(65, 20);
            this.udDecimalPlaces.TabIndex = 21;
            this.udDecimalPlaces.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.udDecimalPlaces.Visible = false;
            this.udDecimalPlaces.Enter += new System.EventHandler(this.udMinValue_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Max. Value";
            // 
            // udMaxValue
            // 
            this.udMaxValue.Location = new System.Drawing.Point(101, 96);
            this.udMaxValue.Name = "udMaxValue";
            this.udMaxValue.Size = new System.Drawing.Size(88, 20);
            this.udMaxValue.TabIndex = 19;
            this.udMaxValue.Enter += new System.EventHandler(this.udMinValue_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Min. Value";
            // 
            // udMinValue
            // 
            this.udMinValue.Location = new System.Drawing.Point(101, 43);
            this.udMinValue.Name = "udMinValue";
            this.udMinValue.Size = new System.Drawing.Size(88, 20);
            this.udMinValue.TabIndex = 17;
            this.udMinValue.Enter += new System.EventHandler(this.udMinValue_Enter);
            // 
            // lstPoints
            // 
            this.lstPoints.AllColumns.Add(this.colX);
            this.lstPoints.AllColumns.Add(this.colScaled);
            this.lstPoints.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
            this.lstPoints.CellEditUseWholeCell = false;
            this.lstPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colX,
            this.colScaled});
            this.lstPoints.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstPoints.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstPoints.FullRowSelect = true;
            this.lstPoints.GridLines = true;
            this.lstPoints.HideSelection = false;
            this.lstPoints.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstPoints.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstPoints.Location = new System.Drawing.Point(3, 434);
            this.lstPoints.Name = "lstPoints";
            this.lstPoints.ShowGroups = false;
            this.lstPoints.Size = new System.Drawing.Size(233, 218);
            this.lstPoints.SortGroupItemsByPrimaryColumn = false;
            this.lstPoints.TabIndex = 16;
            this.lstPoints.UseCompatibleStateImageBehavior = false;
            this.lstPoints.View = System.Windows.Forms.View.Details;
            this.lstPoints.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.lstPoints_CellEditFinishing);
            this.lstPoints.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.lstPoints_CellEditStarting);
            // 
            // colX
            // 
            this.colX.AspectName = "X";
            this.colX.Sortable = false;
            this.colX.Text = "Voltage";
            this.colX.Width = 80;
            // 
            // colScaled
            // 
            this.colScaled.FillsFreeSpace = true;
            this.colScaled.Sortable = false;
            this.colScaled.Text = "Scaled Value";
            this.colScaled.Width = 120;
            // 
            // Reset
            // 
            this.Reset.Location = new System.Drawing.Point(41, 138);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(148, 46);
            this.Reset.TabIndex = 15;
            this.Reset.Text = "Reset To 0-5v Linear";
            this.toolTip1.SetToolTip(this.Reset, "Reset to a two point linear scale");
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.DefaultExt = "pts";
            this.dlgOpen.DereferenceLinks = false;
            this.dlgOpen.Filter = "Points files|*.pts|All files|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.DefaultExt = "pts";
            this.dlgSave.Filter = "Points files|*.pts|All files|*.*";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Cancel);
            this.panel2.Controls.Add(this.OK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 655);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1272, 62);
            this.panel2.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chart);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1272, 655);
            this.panel3.TabIndex = 9;
            // 
            // chart
            // 
            this.chart.AxisColour = System.Drawing.Color.MidnightBlue;
            this.chart.BackColor = System.Drawing.Color.LightSteelBlue;
            this.chart.ChartMargin = 100;
            this.chart.CircleDiameter = 8;
            this.chart.CircleFillColour = System.Drawing.Color.MediumBlue;
            this.chart.CircleHotTrackFillColour = System.Drawing.Color.LightBlue;
            this.chart.CircleHotTrackOutlineColour = System.Drawing.Color.Yellow;
            this.chart.CircleOutlineColour = System.Drawing.Color.SlateBlue;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.FixedFirstPoint = false;
            this.chart.FixedLastPoint = false;
            this.chart.GridColour = System.Drawing.Color.CornflowerBlue;
            this.chart.LineColour = System.Drawing.Color.Navy;
            this.chart.Location = new System.Drawing.Point(0, 60);
            this.chart.Margin = new System.Windows.Forms.Padding(10);
            this.chart.MaxNumPoints = 4;
            this.chart.Name = "chart";
            this.chart.ScaleFactorX = 0;
            this.chart.ScaleFactorY = 0F;
            this.chart.SelectedCircleFillColour = System.Drawing.Color.Orange;
            this.chart.SelectedCircleOutlineColour = System.Drawing.Color.OrangeRed;
            this.chart.SelectedIndex = -1;
            this.chart.Size = new System.Drawing.Size(1033, 595);
            this.chart.TabIndex = 10;
            this.chart.Text = "curveEditorBase1";
            this.chart.TextColour = System.Drawing.Color.DarkBlue;
            this.chart.TickLength = 3;
            this.chart.UnitsCaption = "";
            this.chart.UnitsX = 1;
            this.chart.Values = new System.Drawing.PointF[] {
            ((System.Drawing.PointF)(resources.GetObject("chart.Values")))};
            this.chart.XEnd = 0;
            this.chart.XInterval = 0;
            this.chart.XLabel = null;
            this.chart.XStart = 0;
            this.chart.XTickDecimalPlaces = 0;
            this.chart.XUnitsLabel = null;
            this.chart.YEnd = 0F;
            this.chart.YInterval = 0F;
            this.chart.YLabel = null;
            this.chart.YStart = 0F;
            this.chart.YTickDecimalPlaces = 0;
            this.chart.ValueChanged += new System.EventHandler<ValueChangedEventArgs>(this.chart_ValueChanged);
            this.chart.SelectedIndexChanged += new System.EventHandler<System.EventArgs>(this.chart_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1033, 60);
            this.label4.TabIndex = 13;
            this.label4.Text = "Drag graph points around by clicking and moving with the mouse.\r\nHold the shift key  and click the graph to create a new point.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ScaleCurveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1272, 717);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaleCurveForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FaderEditor";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstPoints)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        public CurveEditorBase chart;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private BrightIdeasSoftware.ObjectListView lstPoints;
        private BrightIdeasSoftware.OLVColumn colX;
        private BrightIdeasSoftware.OLVColumn colScaled;
        private System.Windows.Forms.NumericUpDown udMinValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown udMaxValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown udDecimalPlaces;
        private System.Windows.Forms.Button btnInvert;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSample;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLive;
    }
}
