using System.Windows.Forms;

namespace Utilities
{
    public static class WindowsAPI
    {
        /// <summary>
        /// Brings a window to the front, restoring it first if it is minimised.
        /// </summary>
        public static void BringToFront(Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.Activate();
            form.BringToFront();
        }
    }
}
