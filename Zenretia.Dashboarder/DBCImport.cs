using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Kvaser.Kvadblib;
using BrightIdeasSoftware;
using System.IO;

namespace Zenretia.Dashboarder
{
    public partial class DBCImport : UserControl
    {
        protected DBCDatabase db;
        public DBCImport()
        {
            InitializeComponent();
            
            // Groups rows by their message's Key. Every row must be a DBCSignal with Message set;
            // any other object leaves s null and throws here.
            colName.GroupKeyGetter = delegate(object rowObject)
            {
                DBCSignal s = rowObject as DBCSignal;
                return s.Message.Key;
            };
            Dashboarder.Properties.Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
        }

        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Group keys are built when objects are added, so the rows are cleared and added again
            // to show the new ID format.
            if (e.PropertyName.Equals("CANIdsAsHex", StringComparison.InvariantCultureIgnoreCase))
            {
                RefreshList();
            }
        }   

        // Stub to let the parent show us on request
        public void ShowDBC()
        {
            OpenNewFile();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            OpenNewFile();
        }

        private void OpenNewFile()
        {
            if (od.ShowDialog() == DialogResult.OK)
            {
                Text = "DBC Import";
                objectListView1.ClearObjects();
                // DBCDatabase throws when the file can't be read or parsed. When it does, the
                // title keeps no file name.
                try
                {
                    db = new DBCDatabase(od.FileName);
                    objectListView1.AddObjects(db.Signals);
                    
                    Text = String.Format("DBC Import - {0}", Path.GetFileName(od.FileName));
                    
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not import from file.");
                }
            }
        }

        public void RefreshList()
        {
            if (db != null)
            {
                objectListView1.ClearObjects();
                objectListView1.AddObjects(db.Signals);
                objectListView1.Refresh();
            }
        }

        private void DBCImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This enables the form to close, shutting down the app, if the main app form is closing
            // Otherwise, keep the form open/hidden.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                e.Cancel = true;
            Hide();
        }
    }
}
