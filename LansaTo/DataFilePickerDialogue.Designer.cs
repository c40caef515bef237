using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Utilities;


namespace LansaTo
{
    /// <summary>
    /// Preview panel shown beside the open file dialog, displaying the
    /// details of the selected log file.
    /// </summary>
    public class DataFilePickerDialogue : UserControl
    {
        const string Key_PlacesBar = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\ComDlg32\\PlacesBar";

        enum SpecialFolder
        {
            AdministrativeTools = 0x30,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Application 
            /// Data</c> is application data. ONLY user's.
            /// </summary>
            ApplicationData = 0x1a,

            CommonAdministrativeTools = 0x2f,

            /// <summary>
            ///  <c>C:\Documents and Settings\All 
            /// Users\Application Data</c> is application data. For ALL users.
            /// </summary>
            CommonApplicationData = 0x23,

            /// <summary>
            ///  <c>Folder that contains items that appear on the 
            /// desktop for all users</c> For ALL users.
            /// </summary>
            CommonDesktopDirectory = 0x19,

            /// <summary>
            ///  <c>C:\Documents and Settings\All Users\My 
            /// Documents</c> for all users.
            /// </summary>
            CommonDocuments = 0x2e,

            /// <summary>
            ///  <c>C:\Documents and Settings\All Users\Favorites</c> 
            /// for all users.
            /// </summary>
            CommonFavorites = 0x1f,

            /// <summary>
            /// <c>C:\Documents and Settings\All Users\
            /// Start Menu\Programs\Startup</c>
            /// </summary>
            CommonNonLocalizedStartup = 0x1e,

            /// <summary>
            /// <c>C:\Documents and Settings\All Users\Start 
            /// Menu\Programs</c>
            /// </summary>
            CommonPrograms = 0x17,

            /// <summary>
            /// <c>C:\Documents and Settings\All Users\Start Menu</c>
            /// </summary>
            CommonStartMenu = 0x16,

            /// <summary>
            ///  <c>C:\Documents and Settings\All Users\Start 
            /// Menu\Programs\Startup</c> for all users.
            /// </summary>
            CommonStartup = 0x18,

            /// <summary>
            /// <c>C:\Documents and Settings\All Users\Templates</c>
            /// </summary>
            CommonTemplates = 0x2d,

            /// <summary>
            ///  <c>My Computer\Control Panel</c>
            /// </summary>
            ControlPanel = 0x3,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Cookies</c>
            /// </summary>
            Cookies = 0x21,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Desktop</c>
            /// This folder physically contains file objects on the user's desktop.
            /// </summary>
            DesktopDirectory = 0x10,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Favorites</c>
            /// </summary>
            Favorites = 0x06,

            Fonts = 0x14,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Local Settings\History</c>
            /// </summary>
            History = 0X22,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Local Settings\Temporary Inte</c>
            /// </summary>
            InternetCache = 0x20,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Local Settings\Application 
            /// Data</c> is for Local Settings application data.
            /// </summary>
            LocalApplicationData = 0x1c,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\My Documents</c>
            /// <para>
            /// As of WinXP, My Documents no longer referenced via its shortcut,
            /// but instead is hidden and hard-inserted pointing to user's profile.
            /// </para>
            /// </summary>
            MyDocuments = 0x05,

            /// <summary>
            /// <c>C:\Documents and Settings\username\My 
            /// Documents\My Pictures</c>
            /// </summary>
            MyPictures = 0x27,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\NetHood</c>
            /// </summary>
            NetworkShortcuts = 0x13,

            /// <summary>
            /// <c>C:\Documents and Settings\username\Start 
            /// Menu\Programs\Startup</c>
            /// </summary>
            NonLocalizedStartup = 0x1d,

            ///<summary>
            /// <c>My Computer\Shared Documents\Printers</c>
            ///</summary>
            Printers = 0x04,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\PrintHood</c>
            /// </summary>
            PrintHood = 0x1b,

            ProgramFiles = 0x26,

            ProgramFilesCommon = 0x2b,

            /// <summary>
            /// <c>C:\Documents and Settings\username\Start 
            /// Menu\Programs</c>
            /// </summary>
            Programs = 0x02,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Recent</c>
            /// </summary>
            Recent = 0x08,

            /// <summary>
            ///  <c>Windows Desktop -&gt; Recycling Bin</c>
            /// </summary>
            RecycleBin = 0x0a,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\SendTo</c>
            /// </summary>
            SendTo = 0x09,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Start Menu</c>
            /// </summary>
            StartMenu = 0x0b,

            /// <summary>
            /// <c>C:\Documents and Settings\username\Start 
            /// Menu\Programs\Startup</c>
            /// </summary>
            Startup = 0x07,

            /// <summary>
            ///  <c>C:\Windows\System32</c>
            /// </summary>
            System = 0x25,

            /// <summary>
            ///  <c>C:\Documents and Settings\username\Templates</c>
            /// </summary>
            Templates = 0x15,

            /// <summary>
            ///  <c>C:\Documents and Settings\username</c>
            /// </summary>
            UserProfile = 0x28,

            /// <summary>
            ///  <c>C:\Windows</c>
            /// </summary>
            Windows = 0x24
        }

        #region Private Fields

        private String selectedFile;
        private String selectedFolder;

        private RegistryKey m_fakeKey;

        /// <summary>
        /// For restoration!  <see cref="InitializeRegistry"/>.
        /// </summary>
        private IntPtr m_overriddenKey;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TextBox txtEvent;
        private System.Windows.Forms.TextBox txtCar;
        private System.Windows.Forms.TextBox txtDateTime;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblEvent;
        private System.Windows.Forms.Label lblCar;
        private System.Windows.Forms.Label lblDateTime;

        [DllImport("myregutil.dll")]
        static extern IntPtr InitializeRegistry();

        [DllImport("myregutil.dll")]
        static extern int ResetRegistry(IntPtr hKey);

        #endregion

        #region ~Structors

        /// <summary>
        /// Initializes a new <c><see cref="DataFilePickerDialogue"/></c>.
        /// </summary>
        public DataFilePickerDialogue()
        {
            this.InitializeComponent();

            m_fakeKey = Registry.CurrentUser.CreateSubKey("dino");
            m_overriddenKey = InitializeRegistry();

            string initialFolder = Utilities.Utilities.GetSpecialPath(Utilities.Utilities.SpecialFolder.MyDocuments);

            initialFolder += @"\Zenretia Display 2\Log Files";

            try
            {
                Directory.CreateDirectory(initialFolder);
            }
            catch (Exception){;}

            RegistryKey placesBarKey = Registry.CurrentUser.CreateSubKey(Key_PlacesBar);

            // I have my own pushpin spot (my docs lets have that again)
            placesBarKey.SetValue("Place0", initialFolder);
            placesBarKey.SetValue("Place1", (int)SpecialFolder.MyDocuments);
            placesBarKey.SetValue("Place2", 0x11); // My Computer
            placesBarKey.SetValue("Place3", 0);
            placesBarKey.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_fakeKey != null))
            {
                m_fakeKey.Close();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.txtEvent = new System.Windows.Forms.TextBox();
            this.txtCar = new System.Windows.Forms.TextBox();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblEvent = new System.Windows.Forms.Label();
            this.lblCar = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNotes);
            this.groupBox1.Controls.Add(this.txtEvent);
            this.groupBox1.Controls.Add(this.txtCar);
            this.groupBox1.Controls.Add(this.txtDateTime);
            this.groupBox1.Controls.Add(this.lblNotes);
            this.groupBox1.Controls.Add(this.lblEvent);
            this.groupBox1.Controls.Add(this.lblCar);
            this.groupBox1.Controls.Add(this.lblDateTime);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 397);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File Details";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(20, 186);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(219, 128);
            this.txtNotes.TabIndex = 7;
            // 
            // txtEvent
            // 
            this.txtEvent.Location = new System.Drawing.Point(20, 146);
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.ReadOnly = true;
            this.txtEvent.Size = new System.Drawing.Size(219, 20);
            this.txtEvent.TabIndex = 6;
            // 
            // txtCar
            // 
            this.txtCar.Location = new System.Drawing.Point(20, 106);
            this.txtCar.Name = "txtCar";
            this.txtCar.ReadOnly = true;
            this.txtCar.Size = new System.Drawing.Size(219, 20);
            this.txtCar.TabIndex = 5;
            // 
            // txtDateTime
            // 
            this.txtDateTime.Location = new System.Drawing.Point(20, 66);
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            this.txtDateTime.Size = new System.Drawing.Size(219, 20);
            this.txtDateTime.TabIndex = 4;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(17, 169);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(35, 13);
            this.lblNotes.TabIndex = 3;
            this.lblNotes.Text = "Notes";
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.Location = new System.Drawing.Point(17, 129);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Size = new System.Drawing.Size(35, 13);
            this.lblEvent.TabIndex = 2;
            this.lblEvent.Text = "Event";
            // 
            // lblCar
            // 
            this.lblCar.AutoSize = true;
            this.lblCar.Location = new System.Drawing.Point(17, 89);
            this.lblCar.Name = "lblCar";
            this.lblCar.Size = new System.Drawing.Size(23, 13);
            this.lblCar.TabIndex = 1;
            this.lblCar.Text = "Car";
            // 
            // lblDateTime
            // 
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.Location = new System.Drawing.Point(17, 49);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(64, 13);
            this.lblDateTime.TabIndex = 0;
            this.lblDateTime.Text = "Date / Time";
            // 
            // DataFilePickerDialogue
            // 
            this.Controls.Add(this.groupBox1);
            this.MaximumSize = new System.Drawing.Size(267, 397);
            this.MinimumSize = new System.Drawing.Size(267, 397);
            this.Name = "DataFilePickerDialogue";
            this.Size = new System.Drawing.Size(267, 397);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public void Reset()
        {
            ResetRegistry(m_overriddenKey);
        }

        public void FolderChange(String folder)
        {
            selectedFolder = folder;
        }

        public void Preview(String filePath)
        {
            if (this.Visible)
            {
                if (Directory.Exists(filePath))
                {
                    selectedFile = "";
                    return;
                }
                else
                {
                    if (string.IsNullOrEmpty(selectedFile) || (!selectedFile.ToLower().Equals(filePath.ToLower())))
                    {
                        selectedFile = filePath;
                        try
                        {
                            if (File.Exists(filePath))
                            {
                              GraphData data = new GraphData();
                              data.GReadFile(filePath, true);
                              txtDateTime.Text = data.Date + " " + data.Time;
                              txtCar.Text = data.Car;
                              txtEvent.Text = data.TheEvent;
                              txtNotes.Text = data.Notes;                            
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

        }

        public void OnFolderNameChanged(string folderName)
        {

        }

        public void OnClosingDialog()
        {
        }

    }
}
