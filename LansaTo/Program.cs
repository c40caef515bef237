using System;
using System.Threading;
using System.Windows.Forms;

namespace LansaTo
{
    static class Program
    {
        /// <summary>
        /// Takes over the settings of an earlier version on the first run of a new one, shows the
        /// splash while the main form is built, then opens the log file named on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashWorker splash = new SplashWorker();
            Thread splashThread = new Thread(splash.DoWork);
            splashThread.Start();
            // libgdiplus (Mono) does not stand two threads drawing at once, so the main form is
            // built once the splash is painted and its thread only waits.
            while (splashThread.ThreadState != ThreadState.WaitSleepJoin)
            {
                Thread.Sleep(10);
            }

            frmMain form = new frmMain(args.Length > 0 ? args[0] : null);

            splash.RequestStop();
            Application.Run(form);
        }
    }
}
