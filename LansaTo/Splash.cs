/*
 * Builds a borderless, topmost 360 by 160 window, centred on screen and kept out of the taskbar,
 * showing the program name with a version line docked below it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LansaTo
{
    /// <summary>
    /// The start-up window. SplashWorker shows it on its own thread and closes it once the main
    /// form is ready.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
            // The label only exists once InitializeComponent has run, so the version text has to
            // be set after that call.
            lblVersion.Text = "Version " + Utilities.Utilities.FindVersion();
        }

        /// <summary>
        /// The worker thread runs no message loop, so the window is painted once here.
        /// </summary>
        public void ShowMe()
        {
            this.Show();
            Application.DoEvents();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "LansaTo";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(360, 30);
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Splash
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblVersion;
    }
}
