/*
 * A modal progress dialog. StartProgress sets the range and blocks in ShowDialog, so Bump and Stop
 * marshal themselves onto the UI thread when called from elsewhere. Bump advances the bar and,
 * when full and auto-close was asked for, closes the dialog with OK a second later. Cancel starts
 * disabled, and a timeout timer shared by Shown and Bump enables it after about five seconds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenretia.Dashboarder
{
	public class Progress : Form
	{
		protected Timer timeout;
		protected bool autoClose;
		/// <summary>
		/// When true, progress does not restart the Cancel countdown, so Cancel becomes usable
		/// about five seconds after the dialog appears.
		/// </summary>
		public bool AllowEarlyCancel;

		public Progress()
		{
			InitializeComponent();
		}

		public void StartProgress(string caption, int min, int max, bool closeWhenDone = true)
		{
			// Set even when the dialog is already showing, so a later call can change whether
			// completion closes it.
			autoClose = closeWhenDone;

			if (!Visible)
			{
				Text = caption;
				bar.Minimum = min;
				bar.Maximum = max;
				bar.Value = min;
				ShowDialog();
			}
		}

		/// <summary>
		/// Adds step to the bar, clamped to the maximum. A positive newMaximum first replaces the
		/// maximum.
		/// </summary>
		public void Bump(int step = 1, int newMaximum = -1)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { Bump(step, newMaximum); });
				return;
			}

			try
			{
				if (newMaximum > 0)
					bar.Maximum = newMaximum;
				bar.Value = Math.Min(bar.Value + step, bar.Maximum);
				bar.Refresh();
				Invalidate();
			}
			catch (Exception)
			{ }
			if (bar.Value >= bar.Maximum)
			{
				if (autoClose)
				{
					// Each completing call makes a new timer. Its one-second tick sets
					// DialogResult, which closes the modal dialog with OK.
					Timer t = new Timer();
					t.Interval = 1000;
					t.Tick += delegate(object sender, EventArgs args)
					{
						t.Enabled = false;
						DialogResult = DialogResult.OK;
					};
					t.Enabled = true;
				}
			}
			else
			{
				if (timeout == null)
				{
					timeout = new Timer();
					// The timer's default 100 ms plus 5000 gives 5100 ms.
					timeout.Interval += 5000;
					timeout.Tick += timeout_Tick;
				}
				// Stop then Start restarts the countdown; Start alone leaves a running countdown
				// as it is.
				if (!AllowEarlyCancel)
					timeout.Stop();
				timeout.Start();
			}
		}

		private void timeout_Tick(object sender, EventArgs e)
		{
			timeout.Enabled = false;
			// button1 carries DialogResult.Cancel, so clicking it closes the dialog as cancelled.
			button1.Enabled = true;
		}

		private void Progress_Shown(object sender, EventArgs e)
		{
			if (timeout == null)
			{
				timeout = new Timer();
				timeout.Interval += 5000;
				timeout.Tick += timeout_Tick;
			}
			timeout.Stop();
			timeout.Start();
			button1.Enabled = false;
		}

		public void Stop()
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { Stop(); });
				return;
			}
			if (Visible)
				Close();
		}

		#region Windows Form Designer generated code


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar bar;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bar = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bar
			// 
			this.bar.Location = new System.Drawing.Point(21, 26);
			this.bar.Name = "bar";
			this.bar.Size = new System.Drawing.Size(454, 23);
			this.bar.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(400, 79);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Cancel";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// Progress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(498, 114);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.bar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Progress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.Shown += new System.EventHandler(this.Progress_Shown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
