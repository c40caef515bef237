/*
 * Shows a splash form on its own thread: DoWork, the thread body, shows it and polls every 100 ms
 * until RequestStop, called from another thread, sets the stop flag. RequestStop then waits until
 * DoWork has closed the form, so it blocks without end if DoWork is not running.
 */
using System.Windows.Forms;
using System.Threading;

namespace LansaTo
{
    public class SplashWorker
    {
        protected EventWaitHandle eventHandle;

        private static Splash sp;
       
        private volatile bool _shouldStop;
        private volatile bool _haveStopped;
       
        // This method will be called when the thread is started.
        public void DoWork()
        {

            sp = new Splash();
            sp.ShowMe();
            sp.WindowState = FormWindowState.Normal; 
            sp.Refresh();
            while (!_shouldStop)
            {

                Thread.Sleep(100);
            }

            sp.Close();
            sp = null;
            _haveStopped = true;

        }

        public void RequestStop()
        {
            _shouldStop = true;
            while (!_haveStopped)
            {
                Thread.Sleep(100);
            }
        }
    }
}
