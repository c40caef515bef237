using System;
using System.Windows.Forms;
using SerialComms;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// Shows the wait cursor from StartWait until the link to the dashboard is up, or until the
    /// link timeout has passed without it.
    /// </summary>
    public class WaitComms
    {
        /// <summary>
        /// Same as CommsManager's link timer: a dashboard that has not answered by then is not
        /// there.
        /// </summary>
        protected const int TIMEOUT_MS = 6000;

        protected Timer timer = new Timer();
        protected DateTime started;

        public WaitComms()
        {
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// A call while already waiting restarts the timeout.
        /// </summary>
        public void StartWait()
        {
            started = DateTime.Now;
            Application.UseWaitCursor = true;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (CommsManager.IsOpen || (DateTime.Now - started).TotalMilliseconds >= TIMEOUT_MS)
            {
                timer.Stop();
                Application.UseWaitCursor = false;
            }
        }
    }
}
