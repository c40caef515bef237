/*
 * Fetches the dashboard's stored statistics over the serial link in fixed-size chunks, rebuilds
 * them in a memory buffer and decodes them into run times, alarm counts and per-channel maximums.
 * A button handler resets the buffer, the index limit and the shown values, then queues the first
 * request. SerialEncDec_Message moves each reply onto the UI thread and hands it to
 * HandleGetStats, which appends new chunks and queues the next request until a zero-length reply
 * starts DecodeStatsFromStream. The decoded arrays are shared state read by the Max Value column's
 * aspect getter, so rows are refreshed after every reset and decode. Project load and change
 * events fill the channel list, the run-time captions and the settings grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using BrightIdeasSoftware;
using SerialComms;
using Zenretia.Config;

namespace Zenretia.Dashboarder
{
    /// <summary>
    /// Panel that fetches the dashboard's stored statistics in chunks, decodes them and shows
    /// per-channel maximums, alarm counts and run times.
    /// </summary>
    public class Stats : UserControl
    {
        /// <summary>
        /// Marker value for a channel that has never recorded a maximum; the Max Value column shows
        /// it as "---".
        /// </summary>
        protected const Single MIN_FLOAT_VALUE = -10000000;
        /// <summary>
        /// Set only from the sender of Project.Loaded; until then it is null and the button and
        /// message handlers do nothing.
        /// </summary>
        protected Project project;
        /// <summary>
        /// Null until the first decode. DecodeStatsFromStream replaces all three arrays with new
        /// ones on each decode.
        /// </summary>
        protected int[] RunTimes = null;
        protected Int16[] AlarmCounts = null;
        protected Single[] MaxEverValues = null;
        /// <summary>
        /// Written through binStatsRead by HandleGetStats and read back by DecodeStatsFromStream.
        /// Both button handlers replace the pair before each request.
        /// </summary>
        protected MemoryStream memStatsRead = null;
        protected BinaryWriter binStatsRead = null;
        /// <summary>
        /// Created by the button handlers, advanced once for each accepted chunk and closed when
        /// the zero-length reply arrives.
        /// </summary>
        protected Progress frmProgress;
        /// <summary>
        /// Highest chunk index accepted so far. Setting it to -1 before a request lets the first
        /// reply, at index 0, pass the check in HandleGetStats.
        /// </summary>
        protected int maxIndex = 0;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnResetStats;
        private Button btnGetStatsAndRuntimes;
        private TableLayoutPanel tableLayoutPanel2;
        private ObjectListView lstChannels;
        private OLVColumn colChannelAbbr;
        private OLVColumn colChannelRaw;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private Label label2;
        private Label lblAlarmsRaised;
        private Label lblAlarmsAcked;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel4;
        private Label lblRuntime4Caption;
        private Label label3;
        private Label lblRuntime2Caption;
        private Label lblRuntime0;
        private Label lblRuntime1;
        private Label lblRuntime3Caption;
        private Label lblRuntime2;
        private Label lblRuntime3;
        private Button btnResetRuntimes;
        private GroupBox groupBox3;
        private PropertyGrid props;

        public Stats()
        {
            InitializeComponent();
            // These are static events, so this panel receives every project load and change and
            // every serial message.
            Project.Loaded += new EventHandler<EventArgs>(Project_Loaded);
            Project.Changed += new EventHandler<EventArgs>(Project_Changed);
            SerialComms.SerialEncDec.Message += new EventHandler<SerialMessageEventArgs>(SerialEncDec_Message);
            // Both columns use the same key, so every row falls into either the CAN group or the
            // Onboard group whichever column is used for grouping.
            this.colChannelAbbr.GroupKeyGetter = new GroupKeyGetterDelegate(this.GroupKeyGetter);
            this.colChannelRaw.GroupKeyGetter = new GroupKeyGetterDelegate(this.GroupKeyGetter);
            // Runs each time a row is refreshed, so the Max Value text always reflects the current
            // MaxEverValues array.
            this.colChannelRaw.AspectGetter = delegate(Object rowObject){
                var chan = rowObject as ChannelDefinition;
                if (this.MaxEverValues != null) {
                    // The array is indexed by the channel type cast to int, so every listed
                    // channel type must be below 28, the length set in DecodeStatsFromStream.
                    var val = this.MaxEverValues[(int)chan.ChannelType];
                    // Exact comparison works because the decoded float equals the marker exactly
                    // when the dashboard stores that value.
                    if (val == Stats.MIN_FLOAT_VALUE) {
                        return "---";
                    }
                    // Channels whose value comes over CAN or from a non-onboard gear sensor are
                    // shown blank rather than with the stored maximum.
                    if ((this.project.EngineSpeedType == eEngineSpeedType.CAN && chan.ChannelType == eChannelType.EngineSpeed)
                        || (this.project.GearSensorType != eGearSensorType.Onboard_ADC && chan.ChannelType == eChannelType.GearNumber)
                        || (this.project.GroundSpeedType == eGroundSpeedType.CAN && chan.ChannelType == eChannelType.GroundSpeed)) {
                        return "";
                    }
                    // With DecimalPlaces 2 the format is "F2", so 12.3456 shows as "12.35". A
                    // negative DecimalPlaces is clamped to "F0".
                    return val.ToString("F" + Math.Max(0, chan.DecimalPlaces));
                }
                // Before the first decode, and after a reset sets the array to null, every row
                // shows an empty cell.
                return "";
            };
        }

        void Project_Changed(object sender, EventArgs e)
        {
            // Changes raised before any project is loaded are ignored.
            if (this.project != null) {
                // The captions are built the same way as in Project_Loaded. With RPMStatsThreshold
                // 3000 and TPSStatsThreshold 50 the last caption reads "Run time > 3000 RPM AND >
                // 50 %".
                this.lblRuntime2Caption.Text = String.Format("Run time > {0} RPM", this.project.Stats.RPMStatsThreshold);
                this.lblRuntime3Caption.Text = String.Format("Run time > {0} %", this.project.Stats.TPSStatsThreshold);
                this.lblRuntime4Caption.Text = String.Format("Run time > {0} RPM AND > {1} %", this.project.Stats.RPMStatsThreshold, this.project.Stats.TPSStatsThreshold);
                // The grid edits project.Stats in place.
                props.SelectedObject = project.Stats;
            }
        }

        /// <summary>
        /// Serial messages can arrive off the UI thread. BeginInvoke re-posts this handler on the
        /// UI thread before any controls are touched.
        /// </summary>
        void SerialEncDec_Message(object sender, SerialMessageEventArgs e)
        {
            // Other message types, and any message that arrives before a project is loaded, are
            // dropped before any thread switch.
            if ((e.Message.MsgType == SerialEncDec.TEcuMessageType.GetStats || e.Message.MsgType == SerialEncDec.TEcuMessageType.ResetStats) && (this.project != null))
            {
                if (this.InvokeRequired)
                {
                    EventHandler<SerialMessageEventArgs> d = new EventHandler<SerialMessageEventArgs>(SerialEncDec_Message);
                    // BeginInvoke returns at once. On the UI thread InvokeRequired is false, so
                    // the re-posted call takes the else branch.
                    this.BeginInvoke(d, new object[] { sender, e });
                }
                else
                { 
                    // Any exception while handling a chunk is dropped here, so one bad reply does
                    // not escape the event handler.
                    lock (this)
                    {
                        try
                        {
                            switch (e.Message.MsgType)
                            {
                                case (SerialEncDec.TEcuMessageType.GetStats):
                                case (SerialEncDec.TEcuMessageType.ResetStats):
                                    // Replies to a reset go through the same chunk path, so a
                                    // reset also ends by decoding the returned data.
                                    this.HandleGetStats(e.Message as GetStatsMessage);
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every request is queued several times, so the same chunk can come back more than once.
        /// Only a reply with a higher index than any seen before is used; repeats are ignored.
        /// </summary>
        private void HandleGetStats(GetStatsMessage msg)
        {
            if (msg.Index > maxIndex)
            {
                // Raising the limit first means later replies with the same index fail the check
                // above.
                maxIndex = msg.Index;
                // Flush out any following messages, as we have a valid one
                CommsManager.ClearPendingTransmits();
                // Only accepted chunks move the progress display, so repeated replies do not
                // advance it.
                this.frmProgress.Bump(1, -1);

                // A reply with zero length marks the end of the transfer.
                if (msg.Length == 0)
                {
                    // The progress display is closed before decoding. If too little data arrived,
                    // the decode returns early and the previous values remain shown.
                    this.frmProgress.Close();
                    // Done, complete
                    this.DecodeStatsFromStream();
                }
                else
                {
                    // Append to buffer
                    this.binStatsRead.Write(msg.Data);
                    // Each accepted chunk is appended in arrival order. The index check keeps the
                    // buffer free of repeated chunks.
                    this.binStatsRead.Flush();

                    // Next message
                    var get = new GetStatsMessage() { Index = (UInt16)(msg.Index + SerialEncDec.CONFIG_XFER_SIZE), Length = (UInt16)SerialEncDec.CONFIG_XFER_SIZE };
                    // Each request's Index is the previous index plus the chunk size, so it acts
                    // as a byte offset. With a chunk size of 32 the requests go 0, 32, 64. The sum
                    // is cast to UInt16, so it wraps past 65535. The three queued copies are spare
                    // requests: once one reply is accepted, ClearPendingTransmits drops the
                    // others.
                    CommsManager.AddMessage(get);
                    CommsManager.AddMessage(get);
                    CommsManager.AddMessage(get);
                }
            }
        }

        /// <summary>
        /// Called only when the zero-length end reply arrives. The 132-byte minimum is 16 + 4 +
        /// 112, the exact size of the layout read below.
        /// </summary>
        void DecodeStatsFromStream()
        {
            // Decoding is skipped if too little data arrived, and the previous values stay in
            // place.
            if (this.binStatsRead.BaseStream.Length < 132) return;

            // Flushing before seeking ensures every byte written so far is in the stream the
            // reader uses.
            this.binStatsRead.Flush();
            // The writer leaves the shared stream positioned at its end. Rewinding it lets the
            // reader start at the first byte.
            this.binStatsRead.Seek(0, SeekOrigin.Begin);

            // Now decode the obtained page 
            BinaryReader binRd = new BinaryReader(this.memStatsRead);
            // The layout is fixed: 4 Int32 run times (16 bytes), then 2 Int16 alarm counts (4
            // bytes), then 28 Single maximums (112 bytes). BinaryReader reads them little-endian.
            this.MaxEverValues = new Single[28];
            // The arrays are read in the order run times, alarm counts, maximums. Changing the
            // order or a length shifts every later field.
            this.RunTimes = new int[4];
            this.AlarmCounts = new Int16[2];
            for (int i = 0; i < RunTimes.Length; i++)
            {
                RunTimes[i] = binRd.ReadInt32();
            }
            for (int i = 0; i < AlarmCounts.Length ; i++)
            {
                AlarmCounts[i] = binRd.ReadInt16();
            }
            for (int i = 0; i < MaxEverValues.Length; i++)
            {
                MaxEverValues[i] =binRd.ReadSingle();
            }
            // Refreshing each row makes the Max Value column call its aspect getter again with the
            // new array.
            foreach (ChannelDefinition cd in this.lstChannels.Objects)
            {
                // RefreshObject makes each row call the aspect getter again, so the Max Value
                // cells pick up the new array.
                this.lstChannels.RefreshObject(cd);
            }
            // Index 0 holds raised alarms and index 1 holds acknowledged alarms.
            this.lblAlarmsRaised.Text = AlarmCounts[0].ToString();
            this.lblAlarmsAcked.Text = AlarmCounts[1].ToString();
            // Value labels are named one lower than their captions: lblRuntime1 sits beside
            // lblRuntime2Caption, lblRuntime2 beside lblRuntime3Caption and lblRuntime3 beside
            // lblRuntime4Caption.
            this.lblRuntime0.Text = this.ToHMS(RunTimes[0]);
            this.lblRuntime1.Text = this.ToHMS(RunTimes[1]);
            this.lblRuntime2.Text = this.ToHMS(RunTimes[2]);
            this.lblRuntime3.Text = this.ToHMS(RunTimes[3]);
        }

        /// <summary>
        /// Converts seconds to hh:mm:ss. For example, 3725 gives "01:02:05". Hours do not wrap, so
        /// 360000 gives "100:00:00".
        /// </summary>
        private String ToHMS(int runTime)
        {
            String sRet = "";
            // Each step takes the remainder, then divides. For 3725: secs 5, then 62 gives mins 2,
            // then 1 gives hrs 1. A negative input keeps its sign in each part, so -61 gives
            // "00:-01:-01".
            int secs = runTime % 60;
            sRet = secs.ToString("D2");
            runTime /= 60;
            int mins = runTime % 60;
            sRet = mins.ToString("D2") + ":" + sRet;
            runTime /= 60;
            int hrs = runTime;
            sRet = hrs.ToString("D2") + ":" + sRet;
            return sRet;
        }

        /// <summary>
        /// Groups the channel list into a "CAN" section and an "Onboard" section.
        /// </summary>
        private Object GroupKeyGetter(Object rowObject)
        {
            // A row that is not a ChannelDefinition becomes null here and is grouped as "Onboard".
            var chan = rowObject as ChannelDefinition;
            return chan is CANDefinition ? "CAN" : "Onboard";
        }

        void Project_Loaded(object sender, EventArgs e)
        {
            // The sender is taken as the loaded project.
            this.project = sender as Project;
            // The list is cleared before the null checks, so a null sender or a project without
            // channels leaves the list empty.
            this.lstChannels.ClearObjects();
            if (this.project != null && this.project.Channels != null)
            {
                this.lblRuntime2Caption.Text = String.Format("Run time > {0} RPM", this.project.Stats.RPMStatsThreshold);
                this.lblRuntime3Caption.Text = String.Format("Run time > {0} %", this.project.Stats.TPSStatsThreshold);
                this.lblRuntime4Caption.Text = String.Format("Run time > {0} RPM AND > {1} %", this.project.Stats.RPMStatsThreshold, this.project.Stats.TPSStatsThreshold);
                props.SelectedObject = project.Stats;
                // Channels are added in project order; grouping is handled by GroupKeyGetter.
                foreach (ChannelDefinition channelDefn in this.project.Channels)
                {
                    // Only CAN and ADC channels are listed; other channel kinds have no stored
                    // maximum shown here.
                    if (channelDefn is CANDefinition || channelDefn is ADCDefinition) {
                        this.lstChannels.AddObject(channelDefn);
                    }
                }
            }
            // The buttons follow whether the list's Objects is non-null, not how many rows it
            // holds.
            this.btnGetStatsAndRuntimes.Enabled = this.lstChannels.Objects != null;
            this.btnResetStats.Enabled = this.lstChannels.Objects != null;
            this.btnResetRuntimes.Enabled = this.lstChannels.Objects != null;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Starts a read. MaxEverValues is cleared and the rows are refreshed first, so stale
            // maximums disappear before any reply can arrive.
            if ((this.project != null) && (this.lstChannels.Objects != null)) {
                // Clearing the stored values makes every row show empty until the new data is
                // decoded.
                this.MaxEverValues = null;
                this.lblAlarmsRaised.Text = "";
                this.lblAlarmsAcked.Text = "";
                this.lblRuntime0.Text = "";
                this.lblRuntime1.Text = "";
                this.lblRuntime2.Text = "";
                this.lblRuntime3.Text = "";
                // The first reply arrives at index 0, so the limit starts below it.
                this.maxIndex = -1;
                foreach (ChannelDefinition cd in this.lstChannels.Objects)
                {
                    this.lstChannels.RefreshObject(cd);
                }

                // Each request gets a fresh buffer, so data from an earlier transfer never mixes
                // in.
                this.memStatsRead = new MemoryStream();
                // The writer wraps the new stream, so HandleGetStats appends from offset 0 of this
                // transfer.
                this.binStatsRead = new BinaryWriter(this.memStatsRead);
                // The first chunk is requested at index 0, which passes the check only because
                // maxIndex was just set to -1.
                var message = new GetStatsMessage() { Index = 0, Length = (UInt16)SerialEncDec.CONFIG_XFER_SIZE };
                // The first request is queued five times, presumably so a lost message does not
                // stall the transfer. Replies to the extra copies are discarded by the index
                // check.
                CommsManager.AddMessage(message); 
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);

                // The progress display is created after the requests are queued; HandleGetStats
                // needs it to exist by the time the first reply is accepted.
                this.frmProgress = new Progress();
                frmProgress.StartProgress("Receive Stats From Dashboard", 0, 2, false);
            }
        }

        /// <summary>
        /// Handles both reset buttons. Index 0 resets the statistics and index 1 resets the run
        /// times.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Prepares the same buffer, index limit and display state as a read, because the
            // reset's replies are handled by HandleGetStats and decoded the same way.
            if ((this.project != null) && (this.lstChannels.Objects != null))
            {
                this.MaxEverValues = null;
                this.maxIndex = -1;
                this.lblAlarmsRaised.Text = "";
                this.lblAlarmsAcked.Text = "";
                this.lblRuntime0.Text = "";
                this.lblRuntime1.Text = "";
                this.lblRuntime2.Text = "";
                this.lblRuntime3.Text = "";
                foreach (ChannelDefinition cd in this.lstChannels.Objects)
                {
                    this.lstChannels.RefreshObject(cd);
                }

                this.memStatsRead = new MemoryStream();
                this.binStatsRead = new BinaryWriter(this.memStatsRead);
                // Which reset is sent depends on the button that raised the event, so both buttons
                // must stay wired to this handler.
                var message = new ResetStatsMessage() { Index = (sender == this.btnResetStats ? (UInt16)0 : (UInt16)1), Length = (UInt16)SerialEncDec.CONFIG_XFER_SIZE };
                // The reset is queued five times like the first read request. Repeated replies are
                // filtered by the maxIndex check.
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);
                CommsManager.AddMessage(message);

                this.frmProgress = new Progress();
                frmProgress.StartProgress("Receive Stats From Dashboard", 0, 2, false);
            }
        }

        private void props_PropertyValueChanged(Object s, PropertyValueChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Runs the designer cleanup, then detaches from the static events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The events are static, so they would keep a disposed panel alive and reach its
                // disposed controls.
                Project.Loaded -= new EventHandler<EventArgs>(Project_Loaded);
                Project.Changed -= new EventHandler<EventArgs>(Project_Changed);
                // Removing with a newly built delegate works because delegates compare equal when
                // they have the same target and method.
                SerialComms.SerialEncDec.Message -= new EventHandler<SerialMessageEventArgs>(SerialEncDec_Message);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top strip holding the three buttons, and below it a two-column grid. The
        /// settings, alarm and run-time boxes are stacked on the left, and the channel list spans
        /// all three rows on the right. All buttons start disabled until Project_Loaded enables
        /// them. Both reset buttons are wired to button2_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnResetRuntimes = new Button();
            this.btnResetStats = new Button();
            this.btnGetStatsAndRuntimes = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.groupBox3 = new GroupBox();
            this.props = new PropertyGrid();
            this.lstChannels = new ObjectListView();
            this.colChannelAbbr = new OLVColumn();
            this.colChannelRaw = new OLVColumn();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblAlarmsRaised = new Label();
            this.lblAlarmsAcked = new Label();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.lblRuntime4Caption = new Label();
            this.label3 = new Label();
            this.lblRuntime2Caption = new Label();
            this.lblRuntime0 = new Label();
            this.lblRuntime1 = new Label();
            this.lblRuntime3Caption = new Label();
            this.lblRuntime2 = new Label();
            this.lblRuntime3 = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstChannels)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 269F));
            this.tableLayoutPanel1.Controls.Add(this.btnResetRuntimes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnResetStats, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGetStatsAndRuntimes, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(909, 74);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // btnResetRuntimes
            // 
            this.btnResetRuntimes.Enabled = false;
            this.btnResetRuntimes.Location = new System.Drawing.Point(340, 10);
            this.btnResetRuntimes.Margin = new System.Windows.Forms.Padding(20, 10, 3, 3);
            this.btnResetRuntimes.Name = "btnResetRuntimes";
            this.btnResetRuntimes.Size = new System.Drawing.Size(130, 42);
            this.btnResetRuntimes.TabIndex = 9;
            this.btnResetRuntimes.Text = "Reset Run Times";
            this.btnResetRuntimes.UseVisualStyleBackColor = true;
            this.btnResetRuntimes.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnResetStats
            // 
            this.btnResetStats.Enabled = false;
            this.btnResetStats.Location = new System.Drawing.Point(180, 10);
            this.btnResetStats.Margin = new System.Windows.Forms.Padding(20, 10, 3, 3);
            this.btnResetStats.Name = "btnResetStats";
            this.btnResetStats.Size = new System.Drawing.Size(130, 42);
            this.btnResetStats.TabIndex = 8;
            this.btnResetStats.Text = "Reset Stats";
            this.btnResetStats.UseVisualStyleBackColor = true;
            this.btnResetStats.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnGetStatsAndRuntimes
            // 
            this.btnGetStatsAndRuntimes.Enabled = false;
            this.btnGetStatsAndRuntimes.Location = new System.Drawing.Point(20, 10);
            this.btnGetStatsAndRuntimes.Margin = new System.Windows.Forms.Padding(20, 10, 3, 3);
            this.btnGetStatsAndRuntimes.Name = "btnGetStatsAndRuntimes";
            this.btnGetStatsAndRuntimes.Size = new System.Drawing.Size(130, 42);
            this.btnGetStatsAndRuntimes.TabIndex = 7;
            this.btnGetStatsAndRuntimes.Text = "Get Stats && Run Times";
            this.btnGetStatsAndRuntimes.UseVisualStyleBackColor = true;
            this.btnGetStatsAndRuntimes.Click += new System.EventHandler(this.button1_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstChannels, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 74);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(909, 453);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.props);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(448, 152);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Settings";
            // 
            // props
            // 
            this.props.Dock = System.Windows.Forms.DockStyle.Fill;
            this.props.Location = new System.Drawing.Point(3, 16);
            this.props.Name = "props";
            this.props.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.props.Size = new System.Drawing.Size(442, 133);
            this.props.TabIndex = 2;
            this.props.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.props_PropertyValueChanged);
            // 
            // lstChannels
            // 
            this.lstChannels.AllColumns.Add(this.colChannelAbbr);
            this.lstChannels.AllColumns.Add(this.colChannelRaw);
            this.lstChannels.CellEditUseWholeCell = false;
            this.lstChannels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colChannelAbbr,
            this.colChannelRaw});
            this.lstChannels.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstChannels.FullRowSelect = true;
            this.lstChannels.GridLines = true;
            this.lstChannels.HasCollapsibleGroups = false;
            this.lstChannels.HideSelection = false;
            this.lstChannels.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.lstChannels.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.lstChannels.IsSimpleDragSource = true;
            this.lstChannels.Location = new System.Drawing.Point(457, 3);
            this.lstChannels.MultiSelect = false;
            this.lstChannels.Name = "lstChannels";
            this.tableLayoutPanel2.SetRowSpan(this.lstChannels, 3);
            this.lstChannels.ShowFilterMenuOnRightClick = false;
            this.lstChannels.ShowHeaderInAllViews = false;
            this.lstChannels.ShowImagesOnSubItems = true;
            this.lstChannels.Size = new System.Drawing.Size(449, 447);
            this.lstChannels.SortGroupItemsByPrimaryColumn = false;
            this.lstChannels.TabIndex = 11;
            this.lstChannels.UseCellFormatEvents = true;
            this.lstChannels.UseCompatibleStateImageBehavior = false;
            this.lstChannels.View = System.Windows.Forms.View.Details;
            // 
            // colChannelAbbr
            // 
            this.colChannelAbbr.AspectName = "Label";
            this.colChannelAbbr.ImageAspectName = "Alarm";
            this.colChannelAbbr.Text = "Channel";
            this.colChannelAbbr.Width = 180;
            // 
            // colChannelRaw
            // 
            this.colChannelRaw.AspectName = "Raw";
            this.colChannelRaw.Sortable = false;
            this.colChannelRaw.Text = "Max Value";
            this.colChannelRaw.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colChannelRaw.Width = 100;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 161);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 107);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alarms";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.05387F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.94613F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblAlarmsRaised, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblAlarmsAcked, 1, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(21, 30);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(297, 80);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "Raised";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(207, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "Acknowledged";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAlarmsRaised
            // 
            this.lblAlarmsRaised.AutoSize = true;
            this.lblAlarmsRaised.BackColor = System.Drawing.Color.White;
            this.lblAlarmsRaised.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAlarmsRaised.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAlarmsRaised.Location = new System.Drawing.Point(216, 0);
            this.lblAlarmsRaised.Name = "lblAlarmsRaised";
            this.lblAlarmsRaised.Size = new System.Drawing.Size(78, 40);
            this.lblAlarmsRaised.TabIndex = 2;
            this.lblAlarmsRaised.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAlarmsAcked
            // 
            this.lblAlarmsAcked.AutoSize = true;
            this.lblAlarmsAcked.BackColor = System.Drawing.Color.White;
            this.lblAlarmsAcked.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAlarmsAcked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAlarmsAcked.Location = new System.Drawing.Point(216, 40);
            this.lblAlarmsAcked.Name = "lblAlarmsAcked";
            this.lblAlarmsAcked.Size = new System.Drawing.Size(78, 40);
            this.lblAlarmsAcked.TabIndex = 3;
            this.lblAlarmsAcked.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel4);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 274);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 176);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Run Times";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.39057F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.60943F));
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime4Caption, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime2Caption, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime0, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime1, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime3Caption, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime2, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblRuntime3, 1, 3);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(21, 36);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(297, 160);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // lblRuntime4Caption
            // 
            this.lblRuntime4Caption.AutoSize = true;
            this.lblRuntime4Caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime4Caption.Location = new System.Drawing.Point(3, 120);
            this.lblRuntime4Caption.Name = "lblRuntime4Caption";
            this.lblRuntime4Caption.Size = new System.Drawing.Size(208, 40);
            this.lblRuntime4Caption.TabIndex = 4;
            this.lblRuntime4Caption.Text = "Run time > x RPM AND > y %";
            this.lblRuntime4Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 40);
            this.label3.TabIndex = 0;
            this.label3.Text = "Total engine run-time";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime2Caption
            // 
            this.lblRuntime2Caption.AutoSize = true;
            this.lblRuntime2Caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime2Caption.Location = new System.Drawing.Point(3, 40);
            this.lblRuntime2Caption.Name = "lblRuntime2Caption";
            this.lblRuntime2Caption.Size = new System.Drawing.Size(208, 40);
            this.lblRuntime2Caption.TabIndex = 1;
            this.lblRuntime2Caption.Text = "Run time > x RPM";
            this.lblRuntime2Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime0
            // 
            this.lblRuntime0.AutoSize = true;
            this.lblRuntime0.BackColor = System.Drawing.Color.White;
            this.lblRuntime0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRuntime0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime0.Location = new System.Drawing.Point(217, 0);
            this.lblRuntime0.Name = "lblRuntime0";
            this.lblRuntime0.Size = new System.Drawing.Size(77, 40);
            this.lblRuntime0.TabIndex = 2;
            this.lblRuntime0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime1
            // 
            this.lblRuntime1.AutoSize = true;
            this.lblRuntime1.BackColor = System.Drawing.Color.White;
            this.lblRuntime1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRuntime1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime1.Location = new System.Drawing.Point(217, 40);
            this.lblRuntime1.Name = "lblRuntime1";
            this.lblRuntime1.Size = new System.Drawing.Size(77, 40);
            this.lblRuntime1.TabIndex = 3;
            this.lblRuntime1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime3Caption
            // 
            this.lblRuntime3Caption.AutoSize = true;
            this.lblRuntime3Caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime3Caption.Location = new System.Drawing.Point(3, 80);
            this.lblRuntime3Caption.Name = "lblRuntime3Caption";
            this.lblRuntime3Caption.Size = new System.Drawing.Size(208, 40);
            this.lblRuntime3Caption.TabIndex = 8;
            this.lblRuntime3Caption.Text = "Run time > y %";
            this.lblRuntime3Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime2
            // 
            this.lblRuntime2.AutoSize = true;
            this.lblRuntime2.BackColor = System.Drawing.Color.White;
            this.lblRuntime2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRuntime2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime2.Location = new System.Drawing.Point(217, 80);
            this.lblRuntime2.Name = "lblRuntime2";
            this.lblRuntime2.Size = new System.Drawing.Size(77, 40);
            this.lblRuntime2.TabIndex = 9;
            this.lblRuntime2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuntime3
            // 
            this.lblRuntime3.AutoSize = true;
            this.lblRuntime3.BackColor = System.Drawing.Color.White;
            this.lblRuntime3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRuntime3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuntime3.Location = new System.Drawing.Point(217, 120);
            this.lblRuntime3.Name = "lblRuntime3";
            this.lblRuntime3.Size = new System.Drawing.Size(77, 40);
            this.lblRuntime3.TabIndex = 10;
            this.lblRuntime3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Stats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Stats";
            this.Size = new System.Drawing.Size(909, 527);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstChannels)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
