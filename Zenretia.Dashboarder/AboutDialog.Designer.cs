using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zenretia.Dashboarder {
	partial class AboutDialog {

		#region Standard routines
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		////////////////////////////////////////////////////////////////////////////
		//	Method	:	InitializeComponent
		//	Class	:	AboutDialog
		//	Action	:	Creates and initialises instances of the components
		//				added by the VS form designer.
		///
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AboutDialog ) );
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.labelPCVersion = new System.Windows.Forms.Label();
			this.labelAppVersion = new System.Windows.Forms.Label();
			this.lblMetaware = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Location = new System.Drawing.Point( 128, 169 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size( 75, 23 );
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// lblCopyright
			// 
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Location = new System.Drawing.Point( 24, 92 );
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size( 159, 13 );
			this.lblCopyright.TabIndex = 2;
			this.lblCopyright.Text = "Copyright 2020, Zenretia Ltd.";
			// 
			// labelPCVersion
			// 
			this.labelPCVersion.Location = new System.Drawing.Point( 199, 51 );
			this.labelPCVersion.Name = "labelPCVersion";
			// 14 high: Mono draws no text in a label lower than its font's line height.
			this.labelPCVersion.Size = new System.Drawing.Size( 97, 14 );
			this.labelPCVersion.TabIndex = 4;
			this.labelPCVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAppVersion
			// 
			this.labelAppVersion.Location = new System.Drawing.Point( 199, 36 );
			this.labelAppVersion.Name = "labelAppVersion";
			this.labelAppVersion.Size = new System.Drawing.Size( 97, 13 );
			this.labelAppVersion.TabIndex = 5;
			this.labelAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMetaware
			// 
			this.lblMetaware.AutoSize = true;
			this.lblMetaware.Location = new System.Drawing.Point( 24, 51 );
			this.lblMetaware.Name = "lblMetaware";
			this.lblMetaware.Size = new System.Drawing.Size( 107, 13 );
			this.lblMetaware.TabIndex = 6;
			this.lblMetaware.Text = "PC Software Version:";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size( 322, 215 );
			this.Controls.Add( this.lblMetaware );
			this.Controls.Add( this.labelAppVersion );
			this.Controls.Add( this.labelPCVersion );
			this.Controls.Add( this.lblCopyright );
			this.Controls.Add( this.buttonOK );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About Zenretia Dashboard";
			this.Load += new System.EventHandler( this.AboutDialog_Load );
			this.Shown += new System.EventHandler( AboutDialog_Shown );
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
		private Label lblCopyright;
		private Button buttonOK;
		private Label labelPCVersion;
		private Label labelAppVersion;
		private Label lblMetaware;

	}
}
