/*
 * About box whose Load and Shown handlers, wired in InitializeComponent, first put a placeholder
 * in the PC version label; Shown then replaces it with the text from
 * Utilities.Utilities.FindVersion.
 */
using System;
using System.Windows.Forms;

namespace Zenretia.Dashboarder {
	public partial class AboutDialog : Form {
		/**
		 *  Constructor does the standard stuff
		 * 
		 */
		public AboutDialog() {
			InitializeComponent();
		}

		////////////////////////////////////////////////////////////////////////////
		//////////////////////////////  Event handlers	////////////////////////////
		private void AboutDialog_Load( object sender, EventArgs e ) {
			labelPCVersion.Text = "0.0.0";
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		private void AboutDialog_Shown( object sender, EventArgs e ) {
			labelPCVersion.Text = "0.0.0";
            this.StartPosition = FormStartPosition.CenterScreen;
			labelPCVersion.Text = Utilities.Utilities.FindVersion();
		}
	}
}
