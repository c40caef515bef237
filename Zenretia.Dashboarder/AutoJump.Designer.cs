namespace Zenretia.Dashboarder {
	partial class AutoJump {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cmbChannel1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbTest1 = new System.Windows.Forms.ComboBox();
			this.udValue1 = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.udValue2 = new System.Windows.Forms.NumericUpDown();
			this.cmbTest2 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbChannel2 = new System.Windows.Forms.ComboBox();
			this.pnlTest2 = new System.Windows.Forms.Panel();
			this.cmbJoiner = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.pnlTest = new System.Windows.Forms.Panel();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.cmbPage = new System.Windows.Forms.ComboBox();
			this.lblPage = new System.Windows.Forms.Label();
			( (System.ComponentModel.ISupportInitialize)( this.udValue1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.udValue2 ) ).BeginInit();
			this.pnlTest2.SuspendLayout();
			this.pnlTest.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbChannel1
			// 
			this.cmbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChannel1.FormattingEnabled = true;
			this.cmbChannel1.Location = new System.Drawing.Point( 17, 29 );
			this.cmbChannel1.Name = "cmbChannel1";
			this.cmbChannel1.Size = new System.Drawing.Size( 163, 21 );
			this.cmbChannel1.TabIndex = 2;
			this.cmbChannel1.DropDown += new System.EventHandler( this.cmbChannel1_DropDown );
			this.cmbChannel1.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 14, 13 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 55, 13 );
			this.label2.TabIndex = 3;
			this.label2.Text = "Channel 1";
			// 
			// cmbTest1
			// 
			this.cmbTest1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTest1.FormattingEnabled = true;
			this.cmbTest1.Items.AddRange( new object[] {
            "=",
            "<>",
            "<",
            "<=",
            ">",
            ">=" } );
			this.cmbTest1.Location = new System.Drawing.Point( 196, 28 );
			this.cmbTest1.Name = "cmbTest1";
			this.cmbTest1.Size = new System.Drawing.Size( 73, 21 );
			this.cmbTest1.TabIndex = 4;
			this.cmbTest1.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// udValue1
			// 
			this.udValue1.Location = new System.Drawing.Point( 286, 28 );
			this.udValue1.Maximum = new decimal( new int[] {
            20000,
            0,
            0,
            0} );
			this.udValue1.Minimum = new decimal( new int[] {
            20000,
            0,
            0,
            -2147483648} );
			this.udValue1.Name = "udValue1";
			this.udValue1.Size = new System.Drawing.Size( 80, 20 );
			this.udValue1.TabIndex = 5;
			this.udValue1.ValueChanged += new System.EventHandler( this.udValue1_ValueChanged );
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 193, 13 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 28, 13 );
			this.label3.TabIndex = 6;
			this.label3.Text = "Test";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 286, 12 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 34, 13 );
			this.label4.TabIndex = 7;
			this.label4.Text = "Value";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 286, 4 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 34, 13 );
			this.label5.TabIndex = 13;
			this.label5.Text = "Value";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 193, 5 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 28, 13 );
			this.label6.TabIndex = 12;
			this.label6.Text = "Test";
			// 
			// udValue2
			// 
			this.udValue2.Location = new System.Drawing.Point( 286, 20 );
			this.udValue2.Maximum = new decimal( new int[] {
            20000,
            0,
            0,
            0} );
			this.udValue2.Minimum = new decimal( new int[] {
            20000,
            0,
            0,
            -2147483648} );
			this.udValue2.Name = "udValue2";
			this.udValue2.Size = new System.Drawing.Size( 80, 20 );
			this.udValue2.TabIndex = 11;
			this.udValue2.ValueChanged += new System.EventHandler( this.udValue1_ValueChanged );
			// 
			// cmbTest2
			// 
			this.cmbTest2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTest2.FormattingEnabled = true;
			this.cmbTest2.Items.AddRange( new object[] {
            "=",
            "<>",
            "<",
            "<=",
            ">",
            ">=" } );
			this.cmbTest2.Location = new System.Drawing.Point( 196, 20 );
			this.cmbTest2.Name = "cmbTest2";
			this.cmbTest2.Size = new System.Drawing.Size( 73, 21 );
			this.cmbTest2.TabIndex = 10;
			this.cmbTest2.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 14, 5 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 55, 13 );
			this.label7.TabIndex = 9;
			this.label7.Text = "Channel 2";
			// 
			// cmbChannel2
			// 
			this.cmbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbChannel2.FormattingEnabled = true;
			this.cmbChannel2.Location = new System.Drawing.Point( 17, 21 );
			this.cmbChannel2.Name = "cmbChannel2";
			this.cmbChannel2.Size = new System.Drawing.Size( 163, 21 );
			this.cmbChannel2.TabIndex = 8;
			this.cmbChannel2.DropDown += new System.EventHandler( this.cmbChannel1_DropDown );
			this.cmbChannel2.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// pnlTest2
			// 
			this.pnlTest2.Controls.Add( this.label5 );
			this.pnlTest2.Controls.Add( this.label6 );
			this.pnlTest2.Controls.Add( this.udValue2 );
			this.pnlTest2.Controls.Add( this.cmbTest2 );
			this.pnlTest2.Controls.Add( this.label7 );
			this.pnlTest2.Controls.Add( this.cmbChannel2 );
			this.pnlTest2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTest2.Location = new System.Drawing.Point( 0, 113 );
			this.pnlTest2.Margin = new System.Windows.Forms.Padding( 0 );
			this.pnlTest2.Name = "pnlTest2";
			this.pnlTest2.Size = new System.Drawing.Size( 501, 67 );
			this.pnlTest2.TabIndex = 14;
			// 
			// cmbJoiner
			// 
			this.cmbJoiner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJoiner.FormattingEnabled = true;
			this.cmbJoiner.Items.AddRange( new object[] {
            "Unused",
            "Or",
            "And"} );
			this.cmbJoiner.Location = new System.Drawing.Point( 196, 74 );
			this.cmbJoiner.Name = "cmbJoiner";
			this.cmbJoiner.Size = new System.Drawing.Size( 73, 21 );
			this.cmbJoiner.TabIndex = 15;
			this.cmbJoiner.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point( 196, 56 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 26, 13 );
			this.label8.TabIndex = 16;
			this.label8.Text = "Join";
			// 
			// pnlTest
			// 
			this.pnlTest.Controls.Add( this.label8 );
			this.pnlTest.Controls.Add( this.pnlTest2 );
			this.pnlTest.Controls.Add( this.cmbJoiner );
			this.pnlTest.Controls.Add( this.label4 );
			this.pnlTest.Controls.Add( this.label3 );
			this.pnlTest.Controls.Add( this.udValue1 );
			this.pnlTest.Controls.Add( this.cmbTest1 );
			this.pnlTest.Controls.Add( this.label2 );
			this.pnlTest.Controls.Add( this.cmbChannel1 );
			this.pnlTest.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTest.Location = new System.Drawing.Point( 0, 54 );
			this.pnlTest.Margin = new System.Windows.Forms.Padding( 0 );
			this.pnlTest.Name = "pnlTest";
			this.pnlTest.Size = new System.Drawing.Size( 501, 180 );
			this.pnlTest.TabIndex = 17;
			// 
			// chkEnabled
			// 
			this.chkEnabled.AutoSize = true;
			this.chkEnabled.Location = new System.Drawing.Point( 17, 18 );
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Size = new System.Drawing.Size( 65, 17 );
			this.chkEnabled.TabIndex = 18;
			this.chkEnabled.Text = "Enabled";
			this.chkEnabled.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.chkEnabled.UseVisualStyleBackColor = true;
			this.chkEnabled.Click += new System.EventHandler( this.chkEnabled_Click );
			// 
			// cmbPage
			// 
			this.cmbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPage.FormattingEnabled = true;
			this.cmbPage.Location = new System.Drawing.Point( 196, 16 );
			this.cmbPage.Name = "cmbPage";
			this.cmbPage.Size = new System.Drawing.Size( 121, 21 );
			this.cmbPage.TabIndex = 19;
			this.cmbPage.SelectedIndexChanged += new System.EventHandler( this.chkEnabled_Click );
			// 
			// lblPage
			// 
			this.lblPage.AutoSize = true;
			this.lblPage.Location = new System.Drawing.Point( 114, 19 );
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size( 76, 13 );
			this.lblPage.TabIndex = 20;
			this.lblPage.Text = "Jump To Page";
			// 
			// AutoJump
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.lblPage );
			this.Controls.Add( this.cmbPage );
			this.Controls.Add( this.chkEnabled );
			this.Controls.Add( this.pnlTest );
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "AutoJump";
			this.Size = new System.Drawing.Size( 501, 234 );
			( (System.ComponentModel.ISupportInitialize)( this.udValue1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.udValue2 ) ).EndInit();
			this.pnlTest2.ResumeLayout( false );
			this.pnlTest2.PerformLayout();
			this.pnlTest.ResumeLayout( false );
			this.pnlTest.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

        #endregion

		private System.Windows.Forms.ComboBox cmbChannel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTest1;
		private System.Windows.Forms.NumericUpDown udValue1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown udValue2;
		private System.Windows.Forms.ComboBox cmbTest2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbChannel2;
		private System.Windows.Forms.Panel pnlTest2;
		private System.Windows.Forms.ComboBox cmbJoiner;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel pnlTest;
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.Windows.Forms.ComboBox cmbPage;
		private System.Windows.Forms.Label lblPage;
	}
}
