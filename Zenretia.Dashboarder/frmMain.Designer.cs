using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Zenretia.Config;
using EventArgs = System.EventArgs;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
namespace Zenretia.Dashboarder
{
	public partial class frmMain : Form
	{

        /// <summary>
        /// Several menu items share handlers with their context-menu and colour-bar twins, and
        /// timer2, tmrOpenFile and timReopen start running at load, while timWM stays off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.imageListPortrait = new System.Windows.Forms.ImageList(this.components);
            this.mnuPagesContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNewLandscape = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletePage = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLandscape = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveFromDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendSplashScreenToDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSplashScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClearHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pageOrientationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLandscape = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelColourParent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelColour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTopNewLandscape = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTopNewPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.delMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTopNewCustomChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTopDeleteChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTopDeleteAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSerialPort = new System.Windows.Forms.ToolStripMenuItem();
            this.resetDashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetOdometerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromDBCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importOBD2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowAsHex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowAsDecimal = new System.Windows.Forms.ToolStripMenuItem();
            this.showRawADCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showADCAsVoltageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGreenLoadFromDash = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedSaveToDash = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.DisplayLink = new System.Windows.Forms.ToolStripStatusLabel();
            this.CANRx1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CANTx1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CANRx2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CANTx2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.AuxOut1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.AuxOut2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Logging = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuChannelsContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNewCustomChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.dlgOpenImage = new System.Windows.Forms.OpenFileDialog();
            this.imgAlarm = new System.Windows.Forms.ImageList(this.components);
            this.mnuAlarmContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDeleteAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDashVersion = new System.Windows.Forms.Label();
            this.tmrOpenFile = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lstPages = new BrightIdeasSoftware.ObjectListView();
            this.mainPageColumn = new BrightIdeasSoftware.OLVColumn();
            this.mimic = new Zenretia.Dashboarder.mimic();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpGearCalcTest = new System.Windows.Forms.GroupBox();
            this.GearCalcTest = new Zenretia.Dashboarder.SimpleCond();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.autoJump1 = new Zenretia.Dashboarder.AutoJump();
            this.propProject = new System.Windows.Forms.PropertyGrid();
            this.grpGearTable = new System.Windows.Forms.GroupBox();
            this.lstGears = new BrightIdeasSoftware.ObjectListView();
            this.colGlyph = new BrightIdeasSoftware.OLVColumn();
            this.colGearValue = new BrightIdeasSoftware.OLVColumn();
            this.colGearRatio = new BrightIdeasSoftware.OLVColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSample = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lstAlarms = new BrightIdeasSoftware.ObjectListView();
            this.colAlarmChannel = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmCondition = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmThreshold = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmRPMThreshold = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmTPSThreshold = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmValidationPeriod = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmDuration = new BrightIdeasSoftware.OLVColumn();
            this.colAlarmPersist = new BrightIdeasSoftware.OLVColumn();
            this.txtAlarmsHint = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lstTemplateChannels = new BrightIdeasSoftware.ObjectListView();
            this.colTxMsgLiveValue = new BrightIdeasSoftware.OLVColumn();
            this.colTxMsgChannel = new BrightIdeasSoftware.OLVColumn();
            this.colTxMsgSize = new BrightIdeasSoftware.OLVColumn();
            this.colTxMsgOnValue = new BrightIdeasSoftware.OLVColumn();
            this.colTxMsgOffValue = new BrightIdeasSoftware.OLVColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.lstTemplates = new BrightIdeasSoftware.ObjectListView();
            this.colTemplateId = new BrightIdeasSoftware.OLVColumn();
            this.colTemplateBus = new BrightIdeasSoftware.OLVColumn();
            this.colTemplateExtended = new BrightIdeasSoftware.OLVColumn();
            this.colTemplateInterval = new BrightIdeasSoftware.OLVColumn();
            this.colTemplateByteOrder = new BrightIdeasSoftware.OLVColumn();
            this.colTemplateChannels = new BrightIdeasSoftware.OLVColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageAux = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.auxUsage2 = new Zenretia.Dashboarder.AuxUsage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.auxUsage1 = new Zenretia.Dashboarder.AuxUsage();
            this.tabDBCImport = new System.Windows.Forms.TabPage();
            this.dbcImportList = new Zenretia.Dashboarder.DBCImport();
            this.tabOBD2Import = new System.Windows.Forms.TabPage();
            this.obD2ImportList = new Zenretia.Dashboarder.OBD2Import();
            this.tabStats = new System.Windows.Forms.TabPage();
            this.stats1 = new Zenretia.Dashboarder.Stats();
            this.tabDataLogging = new System.Windows.Forms.TabPage();
            this.dataLogging1 = new Zenretia.Dashboarder.DataLogging();
            this.tabDebug = new System.Windows.Forms.TabPage();
            this.txtDebug = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDebugCopy = new System.Windows.Forms.Button();
            this.btnDebugClear = new System.Windows.Forms.Button();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.propChannel = new System.Windows.Forms.PropertyGrid();
            this.lstChannels = new BrightIdeasSoftware.ObjectListView();
            this.colChannelAbbr = new BrightIdeasSoftware.OLVColumn();
            this.colChannelRaw = new BrightIdeasSoftware.OLVColumn();
            this.colChannelValue = new BrightIdeasSoftware.OLVColumn();
            this.timReopen = new System.Windows.Forms.Timer(this.components);
            this.timWM = new System.Windows.Forms.Timer(this.components);
            this.mnuPagesContext.SuspendLayout();
            this.mainMenu1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.mnuChannelsContext.SuspendLayout();
            this.mnuAlarmContext.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstPages)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.grpGearCalcTest.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpGearTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstGears)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstAlarms)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTemplateChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTemplates)).BeginInit();
            this.tabPageAux.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDBCImport.SuspendLayout();
            this.tabOBD2Import.SuspendLayout();
            this.tabStats.SuspendLayout();
            this.tabDataLogging.SuspendLayout();
            this.tabDebug.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstChannels)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListPortrait
            // 
            this.imageListPortrait.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPortrait.ImageStream")));
            this.imageListPortrait.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPortrait.Images.SetKeyName(0, "portrait 9.png");
            this.imageListPortrait.Images.SetKeyName(1, "portrait 11.png");
            this.imageListPortrait.Images.SetKeyName(2, "portrait 1.png");
            this.imageListPortrait.Images.SetKeyName(3, "portrait 2.png");
            this.imageListPortrait.Images.SetKeyName(4, "portrait 3.png");
            this.imageListPortrait.Images.SetKeyName(5, "portrait 4.png");
            this.imageListPortrait.Images.SetKeyName(6, "portrait 5.png");
            this.imageListPortrait.Images.SetKeyName(7, "portrait 6.png");
            this.imageListPortrait.Images.SetKeyName(8, "portrait 7.png");
            this.imageListPortrait.Images.SetKeyName(9, "portrait 8.png");
            this.imageListPortrait.Images.SetKeyName(10, "portrait 10.png");
            // 
            // mnuPagesContext
            // 
            this.mnuPagesContext.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnuPagesContext.ImageScalingSize = new System.Drawing.Size(32, 24);
            this.mnuPagesContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewLandscape,
            this.mnuNewPortrait,
            this.mnuDeletePage});
            this.mnuPagesContext.Name = "contextMenuStrip1";
            this.mnuPagesContext.Size = new System.Drawing.Size(108, 70);
            this.mnuPagesContext.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuNewLandscape
            // 
            this.mnuNewLandscape.Name = "mnuNewLandscape";
            this.mnuNewLandscape.Size = new System.Drawing.Size(107, 22);
            this.mnuNewLandscape.Text = "New";
            this.mnuNewLandscape.Visible = false;
            this.mnuNewLandscape.Click += new System.EventHandler(this.mnuNewLandscape_Click);
            // 
            // mnuNewPortrait
            // 
            this.mnuNewPortrait.Name = "mnuNewPortrait";
            this.mnuNewPortrait.Size = new System.Drawing.Size(107, 22);
            this.mnuNewPortrait.Text = "New";
            // 
            // mnuDeletePage
            // 
            this.mnuDeletePage.Name = "mnuDeletePage";
            this.mnuDeletePage.Size = new System.Drawing.Size(107, 22);
            this.mnuDeletePage.Text = "Delete";
            this.mnuDeletePage.Click += new System.EventHandler(this.delMenuItem_Click);
            // 
            // imageListLandscape
            // 
            this.imageListLandscape.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLandscape.ImageStream")));
            this.imageListLandscape.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLandscape.Images.SetKeyName(0, "landscape 9.png");
            this.imageListLandscape.Images.SetKeyName(1, "landscape 11.png");
            this.imageListLandscape.Images.SetKeyName(2, "landscape 1.png");
            this.imageListLandscape.Images.SetKeyName(3, "landscape 2.png");
            this.imageListLandscape.Images.SetKeyName(4, "landscape 3.png");
            this.imageListLandscape.Images.SetKeyName(5, "landscape 4.png");
            this.imageListLandscape.Images.SetKeyName(6, "landscape 5.png");
            this.imageListLandscape.Images.SetKeyName(7, "landscape 6.png");
            this.imageListLandscape.Images.SetKeyName(8, "landscape 7.png");
            this.imageListLandscape.Images.SetKeyName(9, "landscape 8.png");
            this.imageListLandscape.Images.SetKeyName(10, "landscape 10.png");
            // 
            // mainMenu1
            // 
            this.mainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.mnuEdit,
            this.toolsToolStripMenuItem,
            this.optionsToolStripMenuItem1,
            this.hMenuItem,
            this.mnuGreenLoadFromDash,
            this.mnuRedSaveToDash});
            this.mainMenu1.Location = new System.Drawing.Point(0, 0);
            this.mainMenu1.Name = "mainMenu1";
            this.mainMenu1.Size = new System.Drawing.Size(1115, 24);
            this.mainMenu1.TabIndex = 4;
            this.mainMenu1.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.MenuClose,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.toolStripSeparator1,
            this.downloadToolStripMenuItem,
            this.receiveFromDashboardToolStripMenuItem,
            this.sendSplashScreenToDashboardToolStripMenuItem,
            this.clearSplashScreenToolStripMenuItem,
            this.toolStripSeparator6,
            this.mnuClearHistory,
            this.recentToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.DropDownOpening += new System.EventHandler(this.fileMenuItem_DropDownOpening);
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.Size = new System.Drawing.Size(296, 22);
            this.newMenuItem.Text = "&New";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Size = new System.Drawing.Size(296, 22);
            this.openMenuItem.Text = "&Open configuration file from disk";
            this.openMenuItem.ToolTipText = "Open a configuration file on your PC disk";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // MenuClose
            // 
            this.MenuClose.Name = "MenuClose";
            this.MenuClose.Size = new System.Drawing.Size(296, 22);
            this.MenuClose.Text = "&Close";
            this.MenuClose.ToolTipText = "Close the configuration file";
            this.MenuClose.Click += new System.EventHandler(this.MenuClose_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveMenuItem.Size = new System.Drawing.Size(296, 22);
            this.saveMenuItem.Text = "&Save configuration file to disk";
            this.saveMenuItem.ToolTipText = "Save this configuration file to your PC disk";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Size = new System.Drawing.Size(296, 22);
            this.saveAsMenuItem.Text = "S&ave as...";
            this.saveAsMenuItem.ToolTipText = "Save this configuration under a different file name on your PC";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(293, 6);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.downloadToolStripMenuItem.Text = "Send configuration to dashboard";
            this.downloadToolStripMenuItem.ToolTipText = "Transfer this configuration file to the dashboard";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // receiveFromDashboardToolStripMenuItem
            // 
            this.receiveFromDashboardToolStripMenuItem.Name = "receiveFromDashboardToolStripMenuItem";
            this.receiveFromDashboardToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.receiveFromDashboardToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.receiveFromDashboardToolStripMenuItem.Text = "Receive configuration from dashboard";
            this.receiveFromDashboardToolStripMenuItem.ToolTipText = "Read the configuration out from the dashboard";
            this.receiveFromDashboardToolStripMenuItem.Click += new System.EventHandler(this.receiveFromDashboardToolStripMenuItem_Click);
            // 
            // sendSplashScreenToDashboardToolStripMenuItem
            // 
            this.sendSplashScreenToDashboardToolStripMenuItem.Name = "sendSplashScreenToDashboardToolStripMenuItem";
            this.sendSplashScreenToDashboardToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.sendSplashScreenToDashboardToolStripMenuItem.Text = "Send splash screen to dashboard";
            this.sendSplashScreenToDashboardToolStripMenuItem.ToolTipText = "Pick a picture from your PC and send to the dashboard for use a the splash screen" +
                ".";
            this.sendSplashScreenToDashboardToolStripMenuItem.Click += new System.EventHandler(this.sendSplashScreenToDashboardToolStripMenuItem_Click);
            // 
            // clearSplashScreenToolStripMenuItem
            // 
            this.clearSplashScreenToolStripMenuItem.Name = "clearSplashScreenToolStripMenuItem";
            this.clearSplashScreenToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.clearSplashScreenToolStripMenuItem.Text = "Clear splash screen";
            this.clearSplashScreenToolStripMenuItem.ToolTipText = "Clear the splash screen picture in the dashboard";
            this.clearSplashScreenToolStripMenuItem.Click += new System.EventHandler(this.clearSplashScreenToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(293, 6);
            // 
            // mnuClearHistory
            // 
            this.mnuClearHistory.Name = "mnuClearHistory";
            this.mnuClearHistory.Size = new System.Drawing.Size(296, 22);
            this.mnuClearHistory.Text = "Clear &history";
            this.mnuClearHistory.ToolTipText = "Clear list of recently opened configuration files";
            this.mnuClearHistory.Click += new System.EventHandler(this.mnuClearHistory_Click);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.recentToolStripMenuItem.Text = "Recent";
            this.recentToolStripMenuItem.ToolTipText = "Show a list of recently opened configuration files";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(293, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(296, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.ToolTipText = "Quit the PC app";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageOrientationToolStripMenuItem,
            this.mnuLabelColourParent,
            this.toolStripSeparator5,
            this.mnuTopNewLandscape,
            this.mnuTopNewPortrait,
            this.delMenuItem,
            this.toolStripSeparator3,
            this.mnuTopNewCustomChannel,
            this.mnuTopDeleteChannel,
            this.toolStripSeparator4,
            this.mnuTopDeleteAlarm});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 20);
            this.mnuEdit.Text = "&Edit";
            this.mnuEdit.DropDownOpening += new System.EventHandler(this.mnuEdit_DropDownOpening);
            // 
            // pageOrientationToolStripMenuItem
            // 
            this.pageOrientationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPortrait,
            this.mnuLandscape});
            this.pageOrientationToolStripMenuItem.Name = "pageOrientationToolStripMenuItem";
            this.pageOrientationToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pageOrientationToolStripMenuItem.Text = "Display Orientation";
            // 
            // mnuPortrait
            // 
            this.mnuPortrait.Checked = true;
            this.mnuPortrait.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuPortrait.Name = "mnuPortrait";
            this.mnuPortrait.Size = new System.Drawing.Size(130, 22);
            this.mnuPortrait.Tag = "0";
            this.mnuPortrait.Text = "Portrait";
            this.mnuPortrait.Click += new System.EventHandler(this.mnuPageOrientation_SelectedIndexChanged);
            // 
            // mnuLandscape
            // 
            this.mnuLandscape.Name = "mnuLandscape";
            this.mnuLandscape.Size = new System.Drawing.Size(130, 22);
            this.mnuLandscape.Tag = "1";
            this.mnuLandscape.Text = "Landscape";
            this.mnuLandscape.Click += new System.EventHandler(this.mnuPageOrientation_SelectedIndexChanged);
            // 
            // mnuLabelColourParent
            // 
            this.mnuLabelColourParent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLabelColour});
            this.mnuLabelColourParent.Name = "mnuLabelColourParent";
            this.mnuLabelColourParent.Size = new System.Drawing.Size(190, 22);
            this.mnuLabelColourParent.Text = "Gauge Label Colour";
            // 
            // mnuLabelColour
            // 
            this.mnuLabelColour.Name = "mnuLabelColour";
            this.mnuLabelColour.Size = new System.Drawing.Size(80, 22);
            this.mnuLabelColour.Text = "  ";
            this.mnuLabelColour.Click += new System.EventHandler(this.mnuLabelColour_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(187, 6);
            // 
            // mnuTopNewLandscape
            // 
            this.mnuTopNewLandscape.Name = "mnuTopNewLandscape";
            this.mnuTopNewLandscape.Size = new System.Drawing.Size(190, 22);
            this.mnuTopNewLandscape.Text = "New Page";
            this.mnuTopNewLandscape.Visible = false;
            this.mnuTopNewLandscape.Click += new System.EventHandler(this.mnuTopNewLandscape_Click);
            // 
            // mnuTopNewPortrait
            // 
            this.mnuTopNewPortrait.Name = "mnuTopNewPortrait";
            this.mnuTopNewPortrait.Size = new System.Drawing.Size(190, 22);
            this.mnuTopNewPortrait.Text = "New Page";
            this.mnuTopNewPortrait.Click += new System.EventHandler(this.mnuTopNewPortrait_Click);
            // 
            // delMenuItem
            // 
            this.delMenuItem.Name = "delMenuItem";
            this.delMenuItem.Size = new System.Drawing.Size(190, 22);
            this.delMenuItem.Text = "&Delete Page";
            this.delMenuItem.Click += new System.EventHandler(this.delMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // mnuTopNewCustomChannel
            // 
            this.mnuTopNewCustomChannel.Name = "mnuTopNewCustomChannel";
            this.mnuTopNewCustomChannel.Size = new System.Drawing.Size(190, 22);
            this.mnuTopNewCustomChannel.Text = "New Custom Channel";
            this.mnuTopNewCustomChannel.Click += new System.EventHandler(this.newCustomChannelToolStripMenuItem_Click);
            // 
            // mnuTopDeleteChannel
            // 
            this.mnuTopDeleteChannel.Name = "mnuTopDeleteChannel";
            this.mnuTopDeleteChannel.Size = new System.Drawing.Size(190, 22);
            this.mnuTopDeleteChannel.Text = "Delete Channel";
            this.mnuTopDeleteChannel.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(187, 6);
            // 
            // mnuTopDeleteAlarm
            // 
            this.mnuTopDeleteAlarm.Name = "mnuTopDeleteAlarm";
            this.mnuTopDeleteAlarm.Size = new System.Drawing.Size(190, 22);
            this.mnuTopDeleteAlarm.Text = "Delete Alarm";
            this.mnuTopDeleteAlarm.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click_1);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSerialPort,
            this.resetDashboardToolStripMenuItem,
            this.resetOdometerToolStripMenuItem,
            this.importFromDBCToolStripMenuItem,
            this.importOBD2ToolStripMenuItem,
            this.toolStripSeparator7,
            this.toolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // mnuSerialPort
            // 
            this.mnuSerialPort.Name = "mnuSerialPort";
            this.mnuSerialPort.Size = new System.Drawing.Size(221, 22);
            this.mnuSerialPort.Text = "Serial Port";
            this.mnuSerialPort.DropDownOpening += new System.EventHandler(this.mnuSerialPort_DropDownOpening);
            this.mnuSerialPort.Click += new System.EventHandler(this.mnuSerialPort_Click_1);
            // 
            // resetDashboardToolStripMenuItem
            // 
            this.resetDashboardToolStripMenuItem.Name = "resetDashboardToolStripMenuItem";
            this.resetDashboardToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.resetDashboardToolStripMenuItem.Text = "Reset Dashboard";
            this.resetDashboardToolStripMenuItem.Click += new System.EventHandler(this.resetDashboardToolStripMenuItem_Click);
            // 
            // resetOdometerToolStripMenuItem
            // 
            this.resetOdometerToolStripMenuItem.Name = "resetOdometerToolStripMenuItem";
            this.resetOdometerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.resetOdometerToolStripMenuItem.Text = "Reset Odometer";
            this.resetOdometerToolStripMenuItem.Click += new System.EventHandler(this.resetOdometerToolStripMenuItem_Click);
            // 
            // importFromDBCToolStripMenuItem
            // 
            this.importFromDBCToolStripMenuItem.Name = "importFromDBCToolStripMenuItem";
            this.importFromDBCToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.importFromDBCToolStripMenuItem.Text = "Import from DBC";
            this.importFromDBCToolStripMenuItem.Click += new System.EventHandler(this.importFromDBCToolStripMenuItem_Click);
            // 
            // importOBD2ToolStripMenuItem
            // 
            this.importOBD2ToolStripMenuItem.Name = "importOBD2ToolStripMenuItem";
            this.importOBD2ToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.importOBD2ToolStripMenuItem.Text = "Import OBD2";
            this.importOBD2ToolStripMenuItem.Click += new System.EventHandler(this.importOBD2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(218, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.toolStripMenuItem1.Text = "Update Dashboard Software";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowAsHex,
            this.mnuShowAsDecimal,
            this.showRawADCToolStripMenuItem,
            this.showADCAsVoltageToolStripMenuItem});
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem1.Text = "Options";
            // 
            // mnuShowAsHex
            // 
            this.mnuShowAsHex.Name = "mnuShowAsHex";
            this.mnuShowAsHex.Size = new System.Drawing.Size(193, 22);
            this.mnuShowAsHex.Text = "Show CAN As Hex";
            this.mnuShowAsHex.Click += new System.EventHandler(this.mnuShowAsHex_Click);
            // 
            // mnuShowAsDecimal
            // 
            this.mnuShowAsDecimal.Name = "mnuShowAsDecimal";
            this.mnuShowAsDecimal.Size = new System.Drawing.Size(193, 22);
            this.mnuShowAsDecimal.Text = "Show CAN As Decimal";
            this.mnuShowAsDecimal.Click += new System.EventHandler(this.mnuShowAsHex_Click);
            // 
            // showRawADCToolStripMenuItem
            // 
            this.showRawADCToolStripMenuItem.Name = "showRawADCToolStripMenuItem";
            this.showRawADCToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.showRawADCToolStripMenuItem.Text = "Show ADC As Raw";
            this.showRawADCToolStripMenuItem.Click += new System.EventHandler(this.showRawADCToolStripMenuItem_Click);
            // 
            // showADCAsVoltageToolStripMenuItem
            // 
            this.showADCAsVoltageToolStripMenuItem.Name = "showADCAsVoltageToolStripMenuItem";
            this.showADCAsVoltageToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.showADCAsVoltageToolStripMenuItem.Text = "Show ADC As Voltage";
            this.showADCAsVoltageToolStripMenuItem.Click += new System.EventHandler(this.showRawADCToolStripMenuItem_Click);
            // 
            // hMenuItem
            // 
            this.hMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abMenuItem});
            this.hMenuItem.Name = "hMenuItem";
            this.hMenuItem.Size = new System.Drawing.Size(44, 20);
            this.hMenuItem.Text = "&Help";
            // 
            // abMenuItem
            // 
            this.abMenuItem.Name = "abMenuItem";
            this.abMenuItem.Size = new System.Drawing.Size(107, 22);
            this.abMenuItem.Text = "&About";
            this.abMenuItem.Click += new System.EventHandler(this.abMenuItem_Click);
            // 
            // mnuGreenLoadFromDash
            // 
            this.mnuGreenLoadFromDash.BackColor = System.Drawing.Color.Lime;
            this.mnuGreenLoadFromDash.Name = "mnuGreenLoadFromDash";
            this.mnuGreenLoadFromDash.Size = new System.Drawing.Size(269, 20);
            this.mnuGreenLoadFromDash.Text = "Load Configuration From Dashboard To PC (F5)";
            this.mnuGreenLoadFromDash.Click += new System.EventHandler(this.receiveFromDashboardToolStripMenuItem_Click);
            // 
            // mnuRedSaveToDash
            // 
            this.mnuRedSaveToDash.BackColor = System.Drawing.Color.Red;
            this.mnuRedSaveToDash.Name = "mnuRedSaveToDash";
            this.mnuRedSaveToDash.Size = new System.Drawing.Size(268, 20);
            this.mnuRedSaveToDash.Text = "Send Configuration From PC to Dashboard (F8)";
            this.mnuRedSaveToDash.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DisplayLink,
            this.CANRx1,
            this.CANTx1,
            this.CANRx2,
            this.CANTx2,
            this.AuxOut1,
            this.AuxOut2,
            this.Logging});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1002, 32);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "CAN";
            // 
            // DisplayLink
            // 
            this.DisplayLink.BackColor = System.Drawing.Color.Red;
            this.DisplayLink.Name = "DisplayLink";
            this.DisplayLink.Size = new System.Drawing.Size(106, 27);
            this.DisplayLink.Text = "PC <-> Dashboard";
            // 
            // CANRx1
            // 
            this.CANRx1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.CANRx1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.CANRx1.Name = "CANRx1";
            this.CANRx1.Size = new System.Drawing.Size(83, 27);
            this.CANRx1.Text = "CAN Rx Bus 1";
            // 
            // CANTx1
            // 
            this.CANTx1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.CANTx1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.CANTx1.Name = "CANTx1";
            this.CANTx1.Size = new System.Drawing.Size(81, 27);
            this.CANTx1.Text = "CAN Tx Bus 1";
            // 
            // CANRx2
            // 
            this.CANRx2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.CANRx2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.CANRx2.Name = "CANRx2";
            this.CANRx2.Size = new System.Drawing.Size(83, 27);
            this.CANRx2.Text = "CAN Rx Bus 2";
            // 
            // CANTx2
            // 
            this.CANTx2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.CANTx2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.CANTx2.Name = "CANTx2";
            this.CANTx2.Size = new System.Drawing.Size(81, 27);
            this.CANTx2.Text = "CAN Tx Bus 2";
            // 
            // AuxOut1
            // 
            this.AuxOut1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.AuxOut1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.AuxOut1.Name = "AuxOut1";
            this.AuxOut1.Size = new System.Drawing.Size(64, 27);
            this.AuxOut1.Text = "Aux Out 1";
            // 
            // AuxOut2
            // 
            this.AuxOut2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.AuxOut2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.AuxOut2.Name = "AuxOut2";
            this.AuxOut2.Size = new System.Drawing.Size(64, 27);
            this.AuxOut2.Text = "Aux Out 2";
            // 
            // Logging
            // 
            this.Logging.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.Logging.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.Logging.Name = "Logging";
            this.Logging.Size = new System.Drawing.Size(55, 27);
            this.Logging.Text = "Logging";
            // 
            // mnuChannelsContext
            // 
            this.mnuChannelsContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewCustomChannel,
            this.mnuDeleteChannel});
            this.mnuChannelsContext.Name = "mnuChannelsContext";
            this.mnuChannelsContext.Size = new System.Drawing.Size(191, 48);
            this.mnuChannelsContext.Opening += new System.ComponentModel.CancelEventHandler(this.mnuChannelsContext_Opening);
            // 
            // mnuNewCustomChannel
            // 
            this.mnuNewCustomChannel.Name = "mnuNewCustomChannel";
            this.mnuNewCustomChannel.Size = new System.Drawing.Size(190, 22);
            this.mnuNewCustomChannel.Text = "New Custom Channel";
            this.mnuNewCustomChannel.Click += new System.EventHandler(this.newCustomChannelToolStripMenuItem_Click);
            // 
            // mnuDeleteChannel
            // 
            this.mnuDeleteChannel.Name = "mnuDeleteChannel";
            this.mnuDeleteChannel.Size = new System.Drawing.Size(190, 22);
            this.mnuDeleteChannel.Text = "Delete";
            this.mnuDeleteChannel.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 250;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // dlgOpenImage
            // 
            this.dlgOpenImage.Filter = "Image files|*.jpg;*.gif;*.bmp;*.png;";
            // 
            // imgAlarm
            // 
            this.imgAlarm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgAlarm.ImageStream")));
            this.imgAlarm.TransparentColor = System.Drawing.Color.Transparent;
            this.imgAlarm.Images.SetKeyName(0, "Alarm16");
            // 
            // mnuAlarmContext
            // 
            this.mnuAlarmContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteAlarm});
            this.mnuAlarmContext.Name = "mnuAlarmContext";
            this.mnuAlarmContext.Size = new System.Drawing.Size(108, 26);
            this.mnuAlarmContext.Opening += new System.ComponentModel.CancelEventHandler(this.mnuAlarmContext_Opening);
            // 
            // mnuDeleteAlarm
            // 
            this.mnuDeleteAlarm.Name = "mnuDeleteAlarm";
            this.mnuDeleteAlarm.Size = new System.Drawing.Size(107, 22);
            this.mnuDeleteAlarm.Text = "Delete";
            this.mnuDeleteAlarm.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click_1);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 19);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.lblDashVersion);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 697);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1115, 32);
            this.panel1.TabIndex = 12;
            // 
            // lblDashVersion
            // 
            this.lblDashVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDashVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDashVersion.Location = new System.Drawing.Point(1002, 0);
            this.lblDashVersion.Name = "lblDashVersion";
            this.lblDashVersion.Size = new System.Drawing.Size(113, 32);
            this.lblDashVersion.TabIndex = 0;
            this.lblDashVersion.Text = "Dash: v-.-.-";
            this.lblDashVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrOpenFile
            // 
            this.tmrOpenFile.Enabled = true;
            this.tmrOpenFile.Interval = 1000;
            this.tmrOpenFile.Tick += new System.EventHandler(this.tmrOpenFile_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabMain);
            this.splitContainer1.Panel1MinSize = 805;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlRight);
            this.splitContainer1.Size = new System.Drawing.Size(1115, 673);
            this.splitContainer1.SplitterDistance = 805;
            this.splitContainer1.TabIndex = 11;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.Controls.Add(this.tabPage3);
            this.tabMain.Controls.Add(this.tabPage4);
            this.tabMain.Controls.Add(this.tabPageAux);
            this.tabMain.Controls.Add(this.tabDBCImport);
            this.tabMain.Controls.Add(this.tabOBD2Import);
            this.tabMain.Controls.Add(this.tabStats);
            this.tabMain.Controls.Add(this.tabDataLogging);
            this.tabMain.Controls.Add(this.tabDebug);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.MinimumSize = new System.Drawing.Size(660, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(805, 673);
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(797, 647);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Virtual Page Layout";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lstPages);
            this.splitContainer2.Panel1MinSize = 140;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.mimic);
            this.splitContainer2.Size = new System.Drawing.Size(791, 641);
            this.splitContainer2.SplitterDistance = 140;
            this.splitContainer2.TabIndex = 4;
            // 
            // lstPages
            // 
            this.lstPages.AllColumns.Add(this.mainPageColumn);
            this.lstPages.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.lstPages.CellEditUseWholeCell = false;
            this.lstPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mainPageColumn});
            this.lstPages.ContextMenuStrip = this.mnuPagesContext;
            this.lstPages.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPages.FullRowSelect = true;
            this.lstPages.HasCollapsibleGroups = false;
            this.lstPages.HideSelection = false;
            this.lstPages.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstPages.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstPages.IsSimpleDragSource = true;
            this.lstPages.IsSimpleDropSink = true;
            this.lstPages.LargeImageList = this.imageListPortrait;
            this.lstPages.Location = new System.Drawing.Point(0, 0);
            this.lstPages.MultiSelect = false;
            this.lstPages.Name = "lstPages";
            this.lstPages.ShowGroups = false;
            this.lstPages.ShowHeaderInAllViews = false;
            this.lstPages.Size = new System.Drawing.Size(140, 641);
            this.lstPages.TabIndex = 4;
            this.lstPages.UseCompatibleStateImageBehavior = false;
            this.lstPages.View = System.Windows.Forms.View.LargeIcon;
            this.lstPages.CellEditValidating += new BrightIdeasSoftware.CellEditEventHandler(this.lstPages_CellEditValidating);
            this.lstPages.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.lstPages_CellToolTipShowing);
            this.lstPages.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstPages_ModelCanDrop);
            this.lstPages.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstPages_ModelDropped);
            this.lstPages.SelectedIndexChanged += new System.EventHandler(this.lstPages_SelectedIndexChanged);
            this.lstPages.MouseLeave += new System.EventHandler(this.lstPages_MouseLeave);
            this.lstPages.MouseHover += new System.EventHandler(this.lstPages_MouseHover);
            // 
            // mainPageColumn
            // 
            this.mainPageColumn.AspectName = "Name";
            this.mainPageColumn.ImageAspectName = "Template";
            this.mainPageColumn.ToolTipText = "Right click to add or remove pages. Drag and drop pages to change scroll order";
            // 
            // mimic
            // 
            this.mimic.BackColor = System.Drawing.Color.Black;
            this.mimic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mimic.GearTable = null;
            this.mimic.Location = new System.Drawing.Point(0, 0);
            this.mimic.Name = "mimic";
            this.mimic.Orientation = Zenretia.Config.eOrientation.Landscape;
            this.mimic.Size = new System.Drawing.Size(630, 649);
            this.mimic.TabIndex = 1;
            this.mimic.Template = 0;
            this.mimic.Visible = false;
            this.mimic.ChannelModified += new Zenretia.Dashboarder.mimic.MimicModifiedEventHandler(this.mimic_ChannelModified);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpGearCalcTest);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.propProject);
            this.tabPage2.Controls.Add(this.grpGearTable);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(797, 647);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "General Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpGearCalcTest
            // 
            this.grpGearCalcTest.Controls.Add(this.GearCalcTest);
            this.grpGearCalcTest.Enabled = false;
            this.grpGearCalcTest.Location = new System.Drawing.Point(392, 19);
            this.grpGearCalcTest.Name = "grpGearCalcTest";
            this.grpGearCalcTest.Size = new System.Drawing.Size(384, 251);
            this.grpGearCalcTest.TabIndex = 3;
            this.grpGearCalcTest.TabStop = false;
            this.grpGearCalcTest.Text = "Gear Calculation Condition";
            // 
            // GearCalcTest
            // 
            this.GearCalcTest.Condition = null;
            this.GearCalcTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GearCalcTest.Location = new System.Drawing.Point(3, 16);
            this.GearCalcTest.Margin = new System.Windows.Forms.Padding(0);
            this.GearCalcTest.Name = "GearCalcTest";
            this.GearCalcTest.Project = null;
            this.GearCalcTest.Size = new System.Drawing.Size(378, 232);
            this.GearCalcTest.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.autoJump1);
            this.groupBox3.Location = new System.Drawing.Point(392, 290);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(384, 334);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Auto Page Switching";
            // 
            // autoJump1
            // 
            this.autoJump1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoJump1.Jump = null;
            this.autoJump1.Location = new System.Drawing.Point(3, 16);
            this.autoJump1.Margin = new System.Windows.Forms.Padding(0);
            this.autoJump1.Name = "autoJump1";
            this.autoJump1.Project = null;
            this.autoJump1.Size = new System.Drawing.Size(378, 225);
            this.autoJump1.TabIndex = 0;
            // 
            // propProject
            // 
            this.propProject.Location = new System.Drawing.Point(18, 290);
            this.propProject.Name = "propProject";
            this.propProject.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propProject.Size = new System.Drawing.Size(368, 334);
            this.propProject.TabIndex = 1;
            this.propProject.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propProject_PropertyValueChanged);
            this.propProject.SelectedObjectsChanged += new System.EventHandler(this.propProject_SelectedObjectsChanged);
            // 
            // grpGearTable
            // 
            this.grpGearTable.Controls.Add(this.lstGears);
            this.grpGearTable.Controls.Add(this.panel2);
            this.grpGearTable.Location = new System.Drawing.Point(18, 19);
            this.grpGearTable.Name = "grpGearTable";
            this.grpGearTable.Size = new System.Drawing.Size(368, 251);
            this.grpGearTable.TabIndex = 0;
            this.grpGearTable.TabStop = false;
            this.grpGearTable.Text = "Gear Table";
            // 
            // lstGears
            // 
            this.lstGears.AllColumns.Add(this.colGlyph);
            this.lstGears.AllColumns.Add(this.colGearValue);
            this.lstGears.AllColumns.Add(this.colGearRatio);
            this.lstGears.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
            this.lstGears.CellEditUseWholeCell = false;
            this.lstGears.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGlyph,
            this.colGearValue,
            this.colGearRatio});
            this.lstGears.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstGears.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstGears.FullRowSelect = true;
            this.lstGears.GridLines = true;
            this.lstGears.HideSelection = false;
            this.lstGears.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstGears.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstGears.Location = new System.Drawing.Point(3, 16);
            this.lstGears.MultiSelect = false;
            this.lstGears.Name = "lstGears";
            this.lstGears.Scrollable = false;
            this.lstGears.ShowGroups = false;
            this.lstGears.Size = new System.Drawing.Size(273, 232);
            this.lstGears.SortGroupItemsByPrimaryColumn = false;
            this.lstGears.TabIndex = 2;
            this.lstGears.UseCompatibleStateImageBehavior = false;
            this.lstGears.View = System.Windows.Forms.View.Details;
            this.lstGears.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this.lstGears_CellEditFinished);
            this.lstGears.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.lstGears_CellEditStarting);
            // 
            // colGlyph
            // 
            this.colGlyph.AspectName = "Glyph";
            this.colGlyph.CellEditUseWholeCell = true;
            this.colGlyph.Text = "Displayed Gear";
            this.colGlyph.Width = 90;
            // 
            // colGearValue
            // 
            this.colGearValue.AspectName = "Value";
            this.colGearValue.CellEditUseWholeCell = true;
            this.colGearValue.Text = "Sensor Value";
            this.colGearValue.Width = 80;
            // 
            // colGearRatio
            // 
            this.colGearRatio.AspectName = "Ratio";
            this.colGearRatio.Text = "Ratio";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSample);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnNew);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(276, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(89, 232);
            this.panel2.TabIndex = 3;
            // 
            // btnSample
            // 
            this.btnSample.Location = new System.Drawing.Point(7, 65);
            this.btnSample.Name = "btnSample";
            this.btnSample.Size = new System.Drawing.Size(75, 23);
            this.btnSample.TabIndex = 2;
            this.btnSample.Text = "Sample";
            this.btnSample.UseVisualStyleBackColor = true;
            this.btnSample.Click += new System.EventHandler(this.btnSample_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(7, 145);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDeleteGearTableItem_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(7, 25);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNewGearTableItem_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lstAlarms);
            this.tabPage3.Controls.Add(this.txtAlarmsHint);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(797, 647);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Alarms";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lstAlarms
            // 
            this.lstAlarms.AllColumns.Add(this.colAlarmChannel);
            this.lstAlarms.AllColumns.Add(this.colAlarmCondition);
            this.lstAlarms.AllColumns.Add(this.colAlarmThreshold);
            this.lstAlarms.AllColumns.Add(this.colAlarmRPMThreshold);
            this.lstAlarms.AllColumns.Add(this.colAlarmTPSThreshold);
            this.lstAlarms.AllColumns.Add(this.colAlarmValidationPeriod);
            this.lstAlarms.AllColumns.Add(this.colAlarmDuration);
            this.lstAlarms.AllColumns.Add(this.colAlarmPersist);
            this.lstAlarms.AllowDrop = true;
            this.lstAlarms.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
            this.lstAlarms.CellEditUseWholeCell = false;
            this.lstAlarms.CheckedAspectName = "AlarmEnabled";
            this.lstAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAlarmChannel,
            this.colAlarmCondition,
            this.colAlarmThreshold,
            this.colAlarmRPMThreshold,
            this.colAlarmTPSThreshold,
            this.colAlarmValidationPeriod,
            this.colAlarmDuration,
            this.colAlarmPersist});
            this.lstAlarms.ContextMenuStrip = this.mnuAlarmContext;
            this.lstAlarms.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAlarms.FullRowSelect = true;
            this.lstAlarms.HideSelection = false;
            this.lstAlarms.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstAlarms.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstAlarms.IsSimpleDropSink = true;
            this.lstAlarms.Location = new System.Drawing.Point(3, 41);
            this.lstAlarms.Name = "lstAlarms";
            this.lstAlarms.ShowGroups = false;
            this.lstAlarms.ShowSortIndicators = false;
            this.lstAlarms.Size = new System.Drawing.Size(791, 603);
            this.lstAlarms.SortGroupItemsByPrimaryColumn = false;
            this.lstAlarms.TabIndex = 1;
            this.lstAlarms.UseCompatibleStateImageBehavior = false;
            this.lstAlarms.View = System.Windows.Forms.View.Details;
            this.lstAlarms.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this.lstAlarms_CellEditFinished);
            this.lstAlarms.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.lstAlarms_CellEditStarting);
            this.lstAlarms.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstAlarms_ModelCanDrop);
            this.lstAlarms.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstAlarms_ModelDropped);
            // 
            // colAlarmChannel
            // 
            this.colAlarmChannel.AspectName = "ChannelType";
            this.colAlarmChannel.CellEditUseWholeCell = true;
            this.colAlarmChannel.IsEditable = false;
            this.colAlarmChannel.Sortable = false;
            this.colAlarmChannel.Text = "Channel";
            this.colAlarmChannel.Width = 120;
            // 
            // colAlarmCondition
            // 
            this.colAlarmCondition.AspectName = "AlarmTestType";
            this.colAlarmCondition.CellEditUseWholeCell = true;
            this.colAlarmCondition.Text = "Condition";
            // 
            // colAlarmThreshold
            // 
            this.colAlarmThreshold.AspectName = "AlarmThreshold";
            this.colAlarmThreshold.CellEditUseWholeCell = true;
            this.colAlarmThreshold.Sortable = false;
            this.colAlarmThreshold.Text = "Threshold";
            this.colAlarmThreshold.Width = 70;
            // 
            // colAlarmRPMThreshold
            // 
            this.colAlarmRPMThreshold.AspectName = "AlarmRPMThreshold";
            this.colAlarmRPMThreshold.CellEditUseWholeCell = true;
            this.colAlarmRPMThreshold.Text = "RPM Threshold";
            this.colAlarmRPMThreshold.Width = 90;
            // 
            // colAlarmTPSThreshold
            // 
            this.colAlarmTPSThreshold.AspectName = "AlarmTPSThreshold";
            this.colAlarmTPSThreshold.CellEditUseWholeCell = true;
            this.colAlarmTPSThreshold.Sortable = false;
            this.colAlarmTPSThreshold.Text = "TPS Threshold";
            this.colAlarmTPSThreshold.Width = 90;
            // 
            // colAlarmValidationPeriod
            // 
            this.colAlarmValidationPeriod.AspectName = "ValidationPeriod";
            this.colAlarmValidationPeriod.CellEditUseWholeCell = true;
            this.colAlarmValidationPeriod.Sortable = false;
            this.colAlarmValidationPeriod.Text = "Validation Period";
            this.colAlarmValidationPeriod.Width = 100;
            // 
            // colAlarmDuration
            // 
            this.colAlarmDuration.AspectName = "AlarmDuration";
            this.colAlarmDuration.CellEditUseWholeCell = true;
            this.colAlarmDuration.Sortable = false;
            this.colAlarmDuration.Text = "Duration";
            this.colAlarmDuration.Width = 80;
            // 
            // colAlarmPersist
            // 
            this.colAlarmPersist.AspectName = "AlarmPersistPeriod";
            this.colAlarmPersist.Text = "Persistance";
            this.colAlarmPersist.Width = 80;
            // 
            // txtAlarmsHint
            // 
            this.txtAlarmsHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAlarmsHint.Location = new System.Drawing.Point(3, 3);
            this.txtAlarmsHint.Name = "txtAlarmsHint";
            this.txtAlarmsHint.Size = new System.Drawing.Size(791, 38);
            this.txtAlarmsHint.TabIndex = 2;
            this.txtAlarmsHint.Text = "Drag and drop channels from the right of the page onto the list to create an alar" +
                "m.";
            this.txtAlarmsHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lstTemplateChannels);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.lstTemplates);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(797, 647);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "CAN Transmit";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // lstTemplateChannels
            // 
            this.lstTemplateChannels.AllColumns.Add(this.colTxMsgLiveValue);
            this.lstTemplateChannels.AllColumns.Add(this.colTxMsgChannel);
            this.lstTemplateChannels.AllColumns.Add(this.colTxMsgSize);
            this.lstTemplateChannels.AllColumns.Add(this.colTxMsgOnValue);
            this.lstTemplateChannels.AllColumns.Add(this.colTxMsgOffValue);
            this.lstTemplateChannels.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
            this.lstTemplateChannels.CellEditUseWholeCell = false;
            this.lstTemplateChannels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTxMsgLiveValue,
            this.colTxMsgChannel,
            this.colTxMsgSize,
            this.colTxMsgOnValue,
            this.colTxMsgOffValue});
            this.lstTemplateChannels.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstTemplateChannels.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstTemplateChannels.FullRowSelect = true;
            this.lstTemplateChannels.HideSelection = false;
            this.lstTemplateChannels.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstTemplateChannels.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstTemplateChannels.Location = new System.Drawing.Point(3, 382);
            this.lstTemplateChannels.Name = "lstTemplateChannels";
            this.lstTemplateChannels.ShowGroups = false;
            this.lstTemplateChannels.ShowSortIndicators = false;
            this.lstTemplateChannels.Size = new System.Drawing.Size(791, 208);
            this.lstTemplateChannels.SortGroupItemsByPrimaryColumn = false;
            this.lstTemplateChannels.TabIndex = 1;
            this.lstTemplateChannels.UseCellFormatEvents = true;
            this.lstTemplateChannels.UseCompatibleStateImageBehavior = false;
            this.lstTemplateChannels.View = System.Windows.Forms.View.Details;
            this.lstTemplateChannels.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this.lstTemplateChannels_CellEditFinished);
            this.lstTemplateChannels.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.lstTemplateChannels_CellEditFinishing);
            this.lstTemplateChannels.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.lstTemplateChannels_CellEditStarting);
            this.lstTemplateChannels.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this.lstTemplateChannels_FormatCell);
            // 
            // colTxMsgLiveValue
            // 
            this.colTxMsgLiveValue.AspectName = "LiveValue";
            this.colTxMsgLiveValue.CellEditUseWholeCell = true;
            this.colTxMsgLiveValue.IsEditable = false;
            this.colTxMsgLiveValue.Sortable = false;
            this.colTxMsgLiveValue.Text = "Live Value";
            this.colTxMsgLiveValue.Width = 100;
            // 
            // colTxMsgChannel
            // 
            this.colTxMsgChannel.AspectName = "Channel";
            this.colTxMsgChannel.CellEditUseWholeCell = true;
            this.colTxMsgChannel.FillsFreeSpace = true;
            this.colTxMsgChannel.Sortable = false;
            this.colTxMsgChannel.Text = "Channel";
            this.colTxMsgChannel.Width = 150;
            // 
            // colTxMsgSize
            // 
            this.colTxMsgSize.AspectName = "Size";
            this.colTxMsgSize.CellEditUseWholeCell = true;
            this.colTxMsgSize.Sortable = false;
            this.colTxMsgSize.Text = "Size";
            this.colTxMsgSize.Width = 160;
            // 
            // colTxMsgOnValue
            // 
            this.colTxMsgOnValue.AspectName = "OnValue";
            this.colTxMsgOnValue.CellEditUseWholeCell = true;
            this.colTxMsgOnValue.Sortable = false;
            this.colTxMsgOnValue.Text = "On Value";
            this.colTxMsgOnValue.Width = 100;
            // 
            // colTxMsgOffValue
            // 
            this.colTxMsgOffValue.AspectName = "OffValue";
            this.colTxMsgOffValue.CellEditUseWholeCell = true;
            this.colTxMsgOffValue.Sortable = false;
            this.colTxMsgOffValue.Text = "Off Value";
            this.colTxMsgOffValue.Width = 100;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(3, 352);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(791, 30);
            this.label2.TabIndex = 2;
            this.label2.Text = "Message Content";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstTemplates
            // 
            this.lstTemplates.AllColumns.Add(this.colTemplateId);
            this.lstTemplates.AllColumns.Add(this.colTemplateBus);
            this.lstTemplates.AllColumns.Add(this.colTemplateExtended);
            this.lstTemplates.AllColumns.Add(this.colTemplateInterval);
            this.lstTemplates.AllColumns.Add(this.colTemplateByteOrder);
            this.lstTemplates.AllColumns.Add(this.colTemplateChannels);
            this.lstTemplates.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
            this.lstTemplates.CellEditUseWholeCell = false;
            this.lstTemplates.CheckBoxes = true;
            this.lstTemplates.CheckedAspectName = "Enabled";
            this.lstTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTemplateId,
            this.colTemplateBus,
            this.colTemplateExtended,
            this.colTemplateInterval,
            this.colTemplateByteOrder,
            this.colTemplateChannels});
            this.lstTemplates.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstTemplates.FullRowSelect = true;
            this.lstTemplates.HideSelection = false;
            this.lstTemplates.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstTemplates.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstTemplates.Location = new System.Drawing.Point(3, 33);
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.ShowGroups = false;
            this.lstTemplates.ShowSortIndicators = false;
            this.lstTemplates.Size = new System.Drawing.Size(791, 319);
            this.lstTemplates.SortGroupItemsByPrimaryColumn = false;
            this.lstTemplates.TabIndex = 0;
            this.lstTemplates.UseCompatibleStateImageBehavior = false;
            this.lstTemplates.View = System.Windows.Forms.View.Details;
            this.lstTemplates.CellEditFinished += new BrightIdeasSoftware.CellEditEventHandler(this.lstTemplates_CellEditFinished);
            this.lstTemplates.SelectedIndexChanged += new System.EventHandler(this.lstTemplates_SelectedIndexChanged);
            // 
            // colTemplateId
            // 
            this.colTemplateId.AspectName = "Id";
            this.colTemplateId.CellEditUseWholeCell = true;
            this.colTemplateId.Sortable = false;
            this.colTemplateId.Text = "Id";
            this.colTemplateId.Width = 120;
            // 
            // colTemplateBus
            // 
            this.colTemplateBus.AspectName = "Bus";
            this.colTemplateBus.CellEditUseWholeCell = true;
            this.colTemplateBus.Sortable = false;
            this.colTemplateBus.Text = "Bus";
            this.colTemplateBus.Width = 70;
            // 
            // colTemplateExtended
            // 
            this.colTemplateExtended.AspectName = "Extended";
            this.colTemplateExtended.CheckBoxes = true;
            this.colTemplateExtended.Sortable = false;
            this.colTemplateExtended.Text = "Ext.";
            // 
            // colTemplateInterval
            // 
            this.colTemplateInterval.AspectName = "Interval";
            this.colTemplateInterval.CellEditUseWholeCell = true;
            this.colTemplateInterval.Sortable = false;
            this.colTemplateInterval.Text = "Interval";
            this.colTemplateInterval.Width = 80;
            // 
            // colTemplateByteOrder
            // 
            this.colTemplateByteOrder.AspectName = "ByteOrder";
            this.colTemplateByteOrder.CellEditUseWholeCell = true;
            this.colTemplateByteOrder.Sortable = false;
            this.colTemplateByteOrder.Text = "Byte Order";
            this.colTemplateByteOrder.Width = 80;
            // 
            // colTemplateChannels
            // 
            this.colTemplateChannels.AspectName = "ChannelNames";
            this.colTemplateChannels.FillsFreeSpace = true;
            this.colTemplateChannels.IsEditable = false;
            this.colTemplateChannels.Sortable = false;
            this.colTemplateChannels.Text = "Channels";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(791, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "CAN Transmit Messages";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAux
            // 
            this.tabPageAux.Controls.Add(this.label3);
            this.tabPageAux.Controls.Add(this.groupBox2);
            this.tabPageAux.Controls.Add(this.groupBox1);
            this.tabPageAux.Location = new System.Drawing.Point(4, 22);
            this.tabPageAux.Name = "tabPageAux";
            this.tabPageAux.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAux.Size = new System.Drawing.Size(797, 647);
            this.tabPageAux.TabIndex = 4;
            this.tabPageAux.Text = "Aux Outputs";
            this.tabPageAux.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(3, 599);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(791, 45);
            this.label3.TabIndex = 4;
            this.label3.Text = resources.GetString("label3.Text");
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.auxUsage2);
            this.groupBox2.Location = new System.Drawing.Point(18, 292);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 253);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Aux 2";
            // 
            // auxUsage2
            // 
            this.auxUsage2.Aux = null;
            this.auxUsage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auxUsage2.Location = new System.Drawing.Point(3, 16);
            this.auxUsage2.Margin = new System.Windows.Forms.Padding(0);
            this.auxUsage2.Name = "auxUsage2";
            this.auxUsage2.Project = null;
            this.auxUsage2.Size = new System.Drawing.Size(524, 234);
            this.auxUsage2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.auxUsage1);
            this.groupBox1.Location = new System.Drawing.Point(21, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 253);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Aux 1";
            // 
            // auxUsage1
            // 
            this.auxUsage1.Aux = null;
            this.auxUsage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auxUsage1.Location = new System.Drawing.Point(3, 16);
            this.auxUsage1.Margin = new System.Windows.Forms.Padding(0);
            this.auxUsage1.Name = "auxUsage1";
            this.auxUsage1.Project = null;
            this.auxUsage1.Size = new System.Drawing.Size(524, 234);
            this.auxUsage1.TabIndex = 0;
            // 
            // tabDBCImport
            // 
            this.tabDBCImport.Controls.Add(this.dbcImportList);
            this.tabDBCImport.Location = new System.Drawing.Point(4, 22);
            this.tabDBCImport.Name = "tabDBCImport";
            this.tabDBCImport.Padding = new System.Windows.Forms.Padding(3);
            this.tabDBCImport.Size = new System.Drawing.Size(797, 647);
            this.tabDBCImport.TabIndex = 5;
            this.tabDBCImport.Text = "DBC Import";
            this.tabDBCImport.UseVisualStyleBackColor = true;
            // 
            // dbcImportList
            // 
            this.dbcImportList.AutoScroll = true;
            this.dbcImportList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbcImportList.Location = new System.Drawing.Point(3, 3);
            this.dbcImportList.Name = "dbcImportList";
            this.dbcImportList.Size = new System.Drawing.Size(791, 641);
            this.dbcImportList.TabIndex = 0;
            // 
            // tabOBD2Import
            // 
            this.tabOBD2Import.Controls.Add(this.obD2ImportList);
            this.tabOBD2Import.Location = new System.Drawing.Point(4, 22);
            this.tabOBD2Import.Name = "tabOBD2Import";
            this.tabOBD2Import.Padding = new System.Windows.Forms.Padding(3);
            this.tabOBD2Import.Size = new System.Drawing.Size(797, 647);
            this.tabOBD2Import.TabIndex = 6;
            this.tabOBD2Import.Text = "OBD2 Import";
            this.tabOBD2Import.UseVisualStyleBackColor = true;
            // 
            // obD2ImportList
            // 
            this.obD2ImportList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.obD2ImportList.Location = new System.Drawing.Point(3, 3);
            this.obD2ImportList.Name = "obD2ImportList";
            this.obD2ImportList.Size = new System.Drawing.Size(791, 641);
            this.obD2ImportList.TabIndex = 0;
            // 
            // tabStats
            // 
            this.tabStats.Controls.Add(this.stats1);
            this.tabStats.Location = new System.Drawing.Point(4, 22);
            this.tabStats.Name = "tabStats";
            this.tabStats.Padding = new System.Windows.Forms.Padding(3);
            this.tabStats.Size = new System.Drawing.Size(797, 647);
            this.tabStats.TabIndex = 8;
            this.tabStats.Tag = "Stats";
            this.tabStats.Text = "Engine Log";
            this.tabStats.UseVisualStyleBackColor = true;
            // 
            // stats1
            // 
            this.stats1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stats1.Location = new System.Drawing.Point(3, 3);
            this.stats1.Name = "stats1";
            this.stats1.Size = new System.Drawing.Size(791, 641);
            this.stats1.TabIndex = 0;
            // 
            // tabDataLogging
            // 
            this.tabDataLogging.Controls.Add(this.dataLogging1);
            this.tabDataLogging.Location = new System.Drawing.Point(4, 22);
            this.tabDataLogging.Name = "tabDataLogging";
            this.tabDataLogging.Padding = new System.Windows.Forms.Padding(3);
            this.tabDataLogging.Size = new System.Drawing.Size(797, 647);
            this.tabDataLogging.TabIndex = 9;
            this.tabDataLogging.Text = "Data Logging";
            this.tabDataLogging.UseVisualStyleBackColor = true;
            // 
            // dataLogging1
            // 
            this.dataLogging1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataLogging1.Location = new System.Drawing.Point(3, 3);
            this.dataLogging1.Name = "dataLogging1";
            this.dataLogging1.Size = new System.Drawing.Size(791, 641);
            this.dataLogging1.TabIndex = 0;
            // 
            // tabDebug
            // 
            this.tabDebug.Controls.Add(this.txtDebug);
            this.tabDebug.Controls.Add(this.panel3);
            this.tabDebug.Location = new System.Drawing.Point(4, 22);
            this.tabDebug.Name = "tabDebug";
            this.tabDebug.Padding = new System.Windows.Forms.Padding(3);
            this.tabDebug.Size = new System.Drawing.Size(797, 647);
            this.tabDebug.TabIndex = 10;
            this.tabDebug.Text = "Debug";
            this.tabDebug.UseVisualStyleBackColor = true;
            // 
            // txtDebug
            // 
            this.txtDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDebug.Location = new System.Drawing.Point(203, 3);
            this.txtDebug.Multiline = true;
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDebug.Size = new System.Drawing.Size(591, 641);
            this.txtDebug.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Silver;
            this.panel3.Controls.Add(this.btnDebugCopy);
            this.panel3.Controls.Add(this.btnDebugClear);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 641);
            this.panel3.TabIndex = 0;
            // 
            // btnDebugCopy
            // 
            this.btnDebugCopy.Location = new System.Drawing.Point(36, 104);
            this.btnDebugCopy.Name = "btnDebugCopy";
            this.btnDebugCopy.Size = new System.Drawing.Size(75, 39);
            this.btnDebugCopy.TabIndex = 1;
            this.btnDebugCopy.Text = "Copy to clipboard";
            this.btnDebugCopy.UseVisualStyleBackColor = true;
            this.btnDebugCopy.Click += new System.EventHandler(this.btnDebugCopy_Click);
            // 
            // btnDebugClear
            // 
            this.btnDebugClear.Location = new System.Drawing.Point(36, 29);
            this.btnDebugClear.Name = "btnDebugClear";
            this.btnDebugClear.Size = new System.Drawing.Size(75, 36);
            this.btnDebugClear.TabIndex = 0;
            this.btnDebugClear.Text = "Clear";
            this.btnDebugClear.UseVisualStyleBackColor = true;
            this.btnDebugClear.Click += new System.EventHandler(this.btnDebugClear_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.propChannel);
            this.pnlRight.Controls.Add(this.lstChannels);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(306, 673);
            this.pnlRight.TabIndex = 9;
            // 
            // propChannel
            // 
            this.propChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propChannel.Location = new System.Drawing.Point(0, 354);
            this.propChannel.Name = "propChannel";
            this.propChannel.Size = new System.Drawing.Size(306, 319);
            this.propChannel.TabIndex = 0;
            this.propChannel.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propChannel_PropertyValueChanged);
            this.propChannel.SelectedObjectsChanged += new System.EventHandler(this.propChannel_SelectedObjectsChanged);
            // 
            // lstChannels
            // 
            this.lstChannels.AllColumns.Add(this.colChannelAbbr);
            this.lstChannels.AllColumns.Add(this.colChannelRaw);
            this.lstChannels.AllColumns.Add(this.colChannelValue);
            this.lstChannels.AllowDrop = true;
            this.lstChannels.CellEditUseWholeCell = false;
            this.lstChannels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colChannelAbbr,
            this.colChannelRaw,
            this.colChannelValue});
            this.lstChannels.ContextMenuStrip = this.mnuChannelsContext;
            this.lstChannels.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstChannels.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstChannels.FullRowSelect = true;
            this.lstChannels.GridLines = true;
            this.lstChannels.HasCollapsibleGroups = false;
            this.lstChannels.HideSelection = false;
            this.lstChannels.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstChannels.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstChannels.IsSimpleDragSource = true;
            this.lstChannels.LargeImageList = this.imgAlarm;
            this.lstChannels.Location = new System.Drawing.Point(0, 0);
            this.lstChannels.MultiSelect = false;
            this.lstChannels.Name = "lstChannels";
            this.lstChannels.ShowFilterMenuOnRightClick = false;
            this.lstChannels.ShowHeaderInAllViews = false;
            this.lstChannels.ShowImagesOnSubItems = true;
            this.lstChannels.Size = new System.Drawing.Size(306, 354);
            this.lstChannels.SmallImageList = this.imgAlarm;
            this.lstChannels.SortGroupItemsByPrimaryColumn = false;
            this.lstChannels.TabIndex = 1;
            this.lstChannels.UseCellFormatEvents = true;
            this.lstChannels.UseCompatibleStateImageBehavior = false;
            this.lstChannels.View = System.Windows.Forms.View.Details;
            this.lstChannels.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.lstChannels_CellToolTipShowing);
            this.lstChannels.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this.lstChannels_FormatCell);
            this.lstChannels.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstChannels_ModelCanDrop);
            this.lstChannels.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.lstChannels_ModelDropped);
            this.lstChannels.SelectedIndexChanged += new System.EventHandler(this.lstChannels_SelectedIndexChanged);
            this.lstChannels.MouseHover += new System.EventHandler(this.lstChannels_MouseHover);
            // 
            // colChannelAbbr
            // 
            this.colChannelAbbr.AspectName = "Label";
            this.colChannelAbbr.ImageAspectName = "Alarm";
            this.colChannelAbbr.Text = "Channel";
            this.colChannelAbbr.Width = 100;
            // 
            // colChannelRaw
            // 
            this.colChannelRaw.AspectName = "Raw";
            this.colChannelRaw.Sortable = false;
            this.colChannelRaw.Text = "Raw Value";
            this.colChannelRaw.Width = 80;
            // 
            // colChannelValue
            // 
            this.colChannelValue.AspectName = "CurrentAsString";
            this.colChannelValue.Groupable = false;
            this.colChannelValue.Sortable = false;
            this.colChannelValue.Text = "Scaled Value";
            this.colChannelValue.Width = 80;
            // 
            // timReopen
            // 
            this.timReopen.Enabled = true;
            this.timReopen.Interval = 2000;
            this.timReopen.Tick += new System.EventHandler(this.timReopen_Tick);
            // 
            // timWM
            // 
            this.timWM.Interval = 500;
            this.timWM.Tick += new System.EventHandler(this.timWM_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 729);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mainMenu1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmMain";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.mnuPagesContext.ResumeLayout(false);
            this.mainMenu1.ResumeLayout(false);
            this.mainMenu1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuChannelsContext.ResumeLayout(false);
            this.mnuAlarmContext.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstPages)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.grpGearCalcTest.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.grpGearTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstGears)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstAlarms)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstTemplateChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstTemplates)).EndInit();
            this.tabPageAux.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabDBCImport.ResumeLayout(false);
            this.tabOBD2Import.ResumeLayout(false);
            this.tabStats.ResumeLayout(false);
            this.tabDataLogging.ResumeLayout(false);
            this.tabDebug.ResumeLayout(false);
            this.tabDebug.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstChannels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageListPortrait;
        private System.Windows.Forms.ContextMenuStrip mnuPagesContext;
        private System.Windows.Forms.ToolStripMenuItem mnuNewLandscape;
        private System.Windows.Forms.ToolStripMenuItem mnuNewPortrait;
        private System.Windows.Forms.ToolStripMenuItem mnuDeletePage;
        private System.Windows.Forms.ImageList imageListLandscape;
        private System.Windows.Forms.MenuStrip mainMenu1;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuClose;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiveFromDashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendSplashScreenToDashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearSplashScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuClearHistory;
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem pageOrientationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuPortrait;
        private System.Windows.Forms.ToolStripMenuItem mnuLandscape;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelColourParent;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelColour;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuTopNewLandscape;
        private System.Windows.Forms.ToolStripMenuItem mnuTopNewPortrait;
        private System.Windows.Forms.ToolStripMenuItem delMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuTopNewCustomChannel;
        private System.Windows.Forms.ToolStripMenuItem mnuTopDeleteChannel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuTopDeleteAlarm;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSerialPort;
        private System.Windows.Forms.ToolStripMenuItem resetDashboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetOdometerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFromDBCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importOBD2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuShowAsHex;
        private System.Windows.Forms.ToolStripMenuItem mnuShowAsDecimal;
        private System.Windows.Forms.ToolStripMenuItem showRawADCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showADCAsVoltageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuGreenLoadFromDash;
        private System.Windows.Forms.ToolStripMenuItem mnuRedSaveToDash;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel DisplayLink;
        private System.Windows.Forms.ToolStripStatusLabel CANRx1;
        private System.Windows.Forms.ToolStripStatusLabel CANTx1;
        private System.Windows.Forms.ToolStripStatusLabel CANRx2;
        private System.Windows.Forms.ToolStripStatusLabel CANTx2;
        private System.Windows.Forms.ToolStripStatusLabel AuxOut1;
        private System.Windows.Forms.ToolStripStatusLabel AuxOut2;
        private System.Windows.Forms.ToolStripStatusLabel Logging;
        private System.Windows.Forms.ContextMenuStrip mnuChannelsContext;
        private System.Windows.Forms.ToolStripMenuItem mnuNewCustomChannel;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteChannel;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.OpenFileDialog dlgOpenImage;
        private System.Windows.Forms.ImageList imgAlarm;
        private System.Windows.Forms.ContextMenuStrip mnuAlarmContext;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAlarm;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDashVersion;
        private System.Windows.Forms.Timer tmrOpenFile;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private BrightIdeasSoftware.ObjectListView lstPages;
        private BrightIdeasSoftware.OLVColumn mainPageColumn;
        private Zenretia.Dashboarder.mimic mimic;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpGearCalcTest;
        private Zenretia.Dashboarder.SimpleCond GearCalcTest;
        private System.Windows.Forms.GroupBox groupBox3;
        private Zenretia.Dashboarder.AutoJump autoJump1;
        private System.Windows.Forms.PropertyGrid propProject;
        private System.Windows.Forms.GroupBox grpGearTable;
        private BrightIdeasSoftware.ObjectListView lstGears;
        private BrightIdeasSoftware.OLVColumn colGlyph;
        private BrightIdeasSoftware.OLVColumn colGearValue;
        private BrightIdeasSoftware.OLVColumn colGearRatio;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSample;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.TabPage tabPage3;
        private BrightIdeasSoftware.ObjectListView lstAlarms;
        private BrightIdeasSoftware.OLVColumn colAlarmChannel;
        private BrightIdeasSoftware.OLVColumn colAlarmCondition;
        private BrightIdeasSoftware.OLVColumn colAlarmThreshold;
        private BrightIdeasSoftware.OLVColumn colAlarmRPMThreshold;
        private BrightIdeasSoftware.OLVColumn colAlarmTPSThreshold;
        private BrightIdeasSoftware.OLVColumn colAlarmValidationPeriod;
        private BrightIdeasSoftware.OLVColumn colAlarmDuration;
        private BrightIdeasSoftware.OLVColumn colAlarmPersist;
        private System.Windows.Forms.Label txtAlarmsHint;
        private System.Windows.Forms.TabPage tabPage4;
        private BrightIdeasSoftware.ObjectListView lstTemplateChannels;
        private BrightIdeasSoftware.OLVColumn colTxMsgLiveValue;
        private BrightIdeasSoftware.OLVColumn colTxMsgChannel;
        private BrightIdeasSoftware.OLVColumn colTxMsgSize;
        private BrightIdeasSoftware.OLVColumn colTxMsgOnValue;
        private BrightIdeasSoftware.OLVColumn colTxMsgOffValue;
        private System.Windows.Forms.Label label2;
        private BrightIdeasSoftware.ObjectListView lstTemplates;
        private BrightIdeasSoftware.OLVColumn colTemplateId;
        private BrightIdeasSoftware.OLVColumn colTemplateBus;
        private BrightIdeasSoftware.OLVColumn colTemplateExtended;
        private BrightIdeasSoftware.OLVColumn colTemplateInterval;
        private BrightIdeasSoftware.OLVColumn colTemplateByteOrder;
        private BrightIdeasSoftware.OLVColumn colTemplateChannels;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageAux;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private Zenretia.Dashboarder.AuxUsage auxUsage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private Zenretia.Dashboarder.AuxUsage auxUsage1;
        private System.Windows.Forms.TabPage tabDBCImport;
        private Zenretia.Dashboarder.DBCImport dbcImportList;
        private System.Windows.Forms.TabPage tabOBD2Import;
        private Zenretia.Dashboarder.OBD2Import obD2ImportList;
        private System.Windows.Forms.TabPage tabStats;
        private Zenretia.Dashboarder.Stats stats1;
        private System.Windows.Forms.TabPage tabDataLogging;
        private Zenretia.Dashboarder.DataLogging dataLogging1;
        private System.Windows.Forms.TabPage tabDebug;
        private System.Windows.Forms.TextBox txtDebug;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnDebugCopy;
        private System.Windows.Forms.Button btnDebugClear;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.PropertyGrid propChannel;
        private BrightIdeasSoftware.ObjectListView lstChannels;
        private BrightIdeasSoftware.OLVColumn colChannelAbbr;
        private BrightIdeasSoftware.OLVColumn colChannelRaw;
        private BrightIdeasSoftware.OLVColumn colChannelValue;
        private System.Windows.Forms.Timer timReopen;
        private System.Windows.Forms.Timer timWM;
    }
}
