/*
 * Defines the default folder for dash configuration files, a Zenretia\Dash Configs folder under My
 * Documents.
 */
using System;
using System.Windows.Forms;
using Utilities;
using Zenretia.Config;
using SerialComms;

namespace Zenretia.Dashboarder
{
    public partial class frmMain : Form
    {
        static readonly string defaultFolder = String.Format("{0}\\Zenretia\\Dash Configs", Utilities.Utilities.GetSpecialPath(Utilities.Utilities.SpecialFolder.MyDocuments));
    }
}
