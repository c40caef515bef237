/*
 * Holds small configuration records: an aux output rule, a single-channel condition, an automatic
 * page jump, engine stats thresholds and data-logging settings. Each record has a fixed-size
 * binary form, written by GetBinary and read back by FromBinary in the same field order through
 * BinaryWriter and BinaryReader, which use little-endian byte order. Changing the order or width
 * of one field in either method alone shifts every later field and every later record in the
 * stream. The stats and logging records track edits through a Dirty flag that raises a static
 * Changed event. The other three records are plain holders with no change tracking.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Zenretia.Config
{
    /// <summary>
    /// Describes two channel comparisons combined by a joiner; the property grid lists fields in
    /// comparison order, but the binary layout groups them by kind instead.
    /// </summary>
    [Serializable]
    public class AuxClass
    {
        /// <summary>
        /// PropertyOrder sets the row order in the grid, so it is the numbers, not the declaration
        /// order, that decide where each row appears.
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(0), Category("Aux Output"), DisplayName("Usage"), Description("Used for")]
        public eAuxUsage Usage { get; set; }

        [OrderedPropertyGrid.PropertyOrder(1), Category("Aux Output"), DisplayName("First Channel"), Description("Compare channel")]
        public eChannelType Channel1 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(2), Category("Aux Output"), DisplayName("Test Type 1"), Description("First Comparison type")]
        public eTestType Test1 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(3), Category("Aux Output"), DisplayName("Test Value 1"), Description("Comparison value")]
        public float Value1 { get; set; }

        [OrderedPropertyGrid.PropertyOrder(4), Category("Aux Output"), DisplayName("Test Joiner"), Description("Test joiner")]
        public eJoiner Joiner { get; set; }

        [OrderedPropertyGrid.PropertyOrder(5), Category("Aux Output"), DisplayName("Channel 2"), Description("Compare channel")]
        public eChannelType Channel2 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(6), Category("Aux Output"), DisplayName("Test Type 2"), Description("Second Comparison type")]
        public eTestType Test2 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(7), Category("Aux Output"), DisplayName("Test Value 2"), Description("Second Comparison value")]
        public float Value2 { get; set; }

        #region Binary

        /// <summary>
        /// Layout is six single-byte fields in this order followed by two floats: 14 bytes.
        /// FromBinary reads the same order.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            // Every enum is narrowed to one byte, so an enum value above 255 keeps only its low 8
            // bits; the byte order here is Usage, Joiner, Channel1, Channel2, then the two tests.
            wr.Write((byte)Usage);
            wr.Write((byte)Joiner);
            wr.Write((byte)Channel1);
            wr.Write((byte)Channel2);

            wr.Write((byte)Test1);
            wr.Write((byte)Test2);
            // The two floats take the last eight bytes of the record, at offsets 6 and 10.
            wr.Write(Value1);
            wr.Write(Value2);
        }

        /// <summary>
        /// Each byte is cast to its enum without checking that a member exists, so an unknown code
        /// is kept as a bare number rather than rejected.
        /// </summary>
        public static AuxClass FromBinary(BinaryReader br)
        {
            AuxClass c = new AuxClass();

            c.Usage = (eAuxUsage)br.ReadByte();
            c.Joiner = (eJoiner)br.ReadByte();
            c.Channel1 = (eChannelType)br.ReadByte();
            c.Channel2 = (eChannelType)br.ReadByte();

            c.Test1 = (eTestType)br.ReadByte();
            c.Test2 = (eTestType)br.ReadByte();
            c.Value1 = br.ReadSingle();
            c.Value2 = br.ReadSingle();

            return c;
        }

        #endregion Binary
    }

    #region Simple Condition

    /// <summary>
    /// Binary form is six bytes: a test byte that also carries the enable flag, a channel byte,
    /// then a float value. The class has no property grid attributes.
    /// </summary>
    [Serializable]
    public class SimpleCondition
    {
        public bool Enabled { get; set; }
        public eTestType Test { get; set; }
        public float Value { get; set; }
        public eChannelType Channel { get; set; }

        #region Binary

        public void GetBinary(BinaryWriter wr)
        {
            // 0xFF in the test byte means disabled; on read any other byte enables the condition
            // and becomes the test type.
            wr.Write(Enabled ? (byte)Test : (byte)0xFF);
            // The channel is written even when the condition is disabled, so it survives a round
            // trip either way.
            wr.Write((byte)Channel);
            wr.Write(Value);
        }

        public static SimpleCondition FromBinary(BinaryReader br)
        {
            SimpleCondition p = new SimpleCondition();
            byte v = br.ReadByte();
            // Only 0xFF means disabled; every other byte value, including 0, enables the
            // condition.
            p.Enabled = v != 0xFF;
            if (p.Enabled)
                p.Test = (eTestType)v;
            p.Channel = (eChannelType)br.ReadByte();
            p.Value = br.ReadSingle();

            return p;
        }


        #endregion Binary
    }


    #endregion Simple Condition

    #region Page Jump

    /// <summary>
    /// Uses the same 14-byte layout as AuxClass, except that the first byte holds the target page
    /// index and the enable flag instead of a usage code.
    /// </summary>
    [Serializable]
    public class PageJumpClass
    {
        #region Properties

        /// <summary>
        /// Enabled
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(0), Category("Auto Page Jump"), DisplayName("Enabled"), Description("Enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// PageIndex has no grid attributes, so it does not appear as a row in the property grid.
        /// When written it is narrowed to a byte, so 300 goes out as 44 and reads back as 44.
        /// </summary>
        public Int32 PageIndex { get; set; }

        [OrderedPropertyGrid.PropertyOrder(1), Category("Auto Page Jump"), DisplayName("First Channel"), Description("Compare channel")]
        public eChannelType Channel1 { get; set; }

        [OrderedPropertyGrid.PropertyOrder(2), Category("Auto Page Jump"), DisplayName("Test Type 1"), Description("First Comparison type")]
        public eTestType Test1 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(3), Category("Auto Page Jump"), DisplayName("Test Value 1"), Description("Comparison value")]
        public float Value1 { get; set; }

        [OrderedPropertyGrid.PropertyOrder(4), Category("Auto Page Jump"), DisplayName("Test Joiner"), Description("Test joiner")]
        public eJoiner Joiner { get; set; }

        [OrderedPropertyGrid.PropertyOrder(5), Category("Auto Page Jump"), DisplayName("Channel 2"), Description("Compare channel")]
        public eChannelType Channel2 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(6), Category("Auto Page Jump"), DisplayName("Test Type 2"), Description("Second Comparison type")]
        public eTestType Test2 { get; set; }
        [OrderedPropertyGrid.PropertyOrder(7), Category("Auto Page Jump"), DisplayName("Test Value 2"), Description("Second Comparison value")]
        public float Value2 { get; set; }

        #endregion Properties

        #region Binary

        public void GetBinary(BinaryWriter wr)
        {
            // The page index byte doubles as the enable flag: 0xFF means disabled, so a valid page
            // index must stay below 255.
            wr.Write((byte)(Enabled ? PageIndex : 0xFF));
            // The remaining 13 bytes follow the AuxClass order: joiner, both channels, both tests,
            // then both floats.
            wr.Write((byte)Joiner);
            wr.Write((byte)Channel1);
            wr.Write((byte)Channel2);

            wr.Write((byte)Test1);
            wr.Write((byte)Test2);
            wr.Write(Value1);
            wr.Write(Value2);
        }

        public static PageJumpClass FromBinary(BinaryReader br)
        {
            PageJumpClass p = new PageJumpClass();
            byte v = br.ReadByte();
            p.Enabled = v != 0xFF;
            // PageIndex is set to 255 even when disabled, so the stored index is lost on a
            // disabled jump.
            p.PageIndex = v;
            // These reads run whether or not the jump is enabled, because GetBinary always writes
            // all 14 bytes.
            p.Joiner = (eJoiner)br.ReadByte();
            p.Channel1 = (eChannelType)br.ReadByte();
            p.Channel2 = (eChannelType)br.ReadByte();

            p.Test1 = (eTestType)br.ReadByte();
            p.Test2 = (eTestType)br.ReadByte();
            p.Value1 = br.ReadSingle();
            p.Value2 = br.ReadSingle();

            return p;
        }

        #endregion Binary
    }

    #endregion Page Jump

    #region Stats Parameters

    /// <summary>
    /// Holds the thresholds for engine stats logging and reports edits through Dirty and the static
    /// Changed event.
    /// </summary>
    public class StatsParameters
    {
        #region Notifications
        /// <summary>
        /// Changed is static, so one handler hears changes from every instance.
        /// </summary>
        public static event EventHandler<EventArgs> Changed;

        /// <summary>
        /// Starts false and is changed only through the Dirty setter, which is the one place that
        /// raises Changed.
        /// </summary>
        protected bool dirty;

        /// <summary>
        /// XmlIgnore keeps the flag out of XML output, and Browsable(false) hides it from the
        /// property grid.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool Dirty
        {
            get { return dirty; }
            set
            {
                // Nothing clears the flag, so every change is told, not only the first.
                if (dirty != value || value)
                {
                    dirty = value;
                    if (Changed != null)
                        Changed(this, EventArgs.Empty);
                }
            }
        }

        #endregion Notifications

        #region Attributes

        /// <summary>
        /// All three thresholds start at 0. FromBinary compares read values against these defaults
        /// when deciding whether its setter calls mark the object dirty.
        /// </summary>
        protected Int16 rpmStatsThreshold = 0;
        protected byte tpsStatsThreshold = 0;
        protected Int16 crankStatsThreshold = 0;

        #endregion Attributes

        #region Properties

        [OrderedPropertyGrid.PropertyOrder(0), Category("Logging"), DisplayName("Engine Log RPM Threshold"), Description("RPM threshold for logging engine data")]
        public Int16 RPMStatsThreshold
        {
            get { return rpmStatsThreshold; }
            set
            {
                if (value != rpmStatsThreshold)
                {
                    rpmStatsThreshold = value;
                    // Only a value that differs reaches Dirty, so assigning the current value
                    // raises no Changed event.
                    Dirty = true;
                }
            }
        }

        /// <summary>
        /// TPS Stats Threshold
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(3), Category("Logging"), DisplayName("Engine Log TPS Threshold"), Description("Throttle threshold for logging engine run time")]
        public byte TPSStatsThreshold
        {
            get { return tpsStatsThreshold; }
            set
            {
                if (value != tpsStatsThreshold)
                {
                    tpsStatsThreshold = value;
                    Dirty = true;
                }
            }
        }

        /// <summary>
        /// Crank Stats Threshold
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(4), Category("Logging"), DisplayName("Engine Log Crank Threshold"), Description("Crank RPM threshold for logging engine data")]
        public Int16 CrankStatsThreshold
        {
            get { return crankStatsThreshold; }
            set
            {
                // Values above 3000 are silently ignored and the old threshold kept.
                if ((value != crankStatsThreshold) && (value <=3000))
                {
                    crankStatsThreshold = value;
                    Dirty = true;
                }
            }
        }

        #endregion Properties 

        #region Binary

        /// <summary>
        /// Layout is RPM Int16, crank Int16, TPS byte and a zero pad: 6 bytes.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            // Each Int16 takes two bytes, giving RPM at offsets 0 to 1, crank at 2 to 3, TPS at 4
            // and the pad byte at 5.
            wr.Write(RPMStatsThreshold);
            wr.Write(CrankStatsThreshold);
            wr.Write(TPSStatsThreshold);
            wr.Write((byte)0);
        }

        public static StatsParameters FromBinary(BinaryReader br)
        {
            StatsParameters p = new StatsParameters();

            // RPM and TPS go through their setters, so a nonzero stored value marks the new object
            // dirty and raises the static Changed event during the read. For example, a stored RPM
            // 0, crank 5000 and TPS 0 gives an object that is not dirty and has crank 5000.
            p.RPMStatsThreshold = br.ReadInt16();
            // Writes the field directly so a stored crank value above 3000 is kept and the object
            // is not marked dirty by it.
            p.crankStatsThreshold = br.ReadInt16();
            p.TPSStatsThreshold = br.ReadByte();
            // The pad byte is read and discarded so that the whole 6-byte record is consumed and
            // the next record starts at the right offset.
            br.ReadByte();

            return p;
        }

        #endregion Binary

    }

    #endregion Stats Parameters

    #region Logging Parameters
    
    /// <summary>
    /// Holds the conditions that start and stop data logging and the logging rate, with the same
    /// Dirty and static Changed pattern as StatsParameters but its own separate event.
    /// </summary>
    public class LoggingParameters
    {
        #region Notifications
        /// <summary>
        /// Changed is static and shared by all instances, separate from the StatsParameters event.
        /// </summary>
        public static event EventHandler<EventArgs> Changed;

        protected bool dirty;

        [XmlIgnore, Browsable(false)]
        public bool Dirty
        {
            get { return dirty; }
            set
            {
                // Nothing clears the flag, so every change is told, not only the first.
                if (dirty != value || value)
                {
                    dirty = value;
                    if (Changed != null)
                        Changed(this, EventArgs.Empty);
                }
            }
        }

        #endregion Notifications

        #region Attributes

        protected Int16 rpmStartThreshold = 0;
        protected Int16 rpmStopThreshold = 0;
        /// <summary>
        /// Defaults to the joiner whose numeric value is 0. PropertyShown hides the extra-condition
        /// rows only when this field equals Unused.
        /// </summary>
        protected eJoiner otherLogCondtion = 0;
        protected float otherLogCondtionThreshold = 0;
        /// <summary>
        /// The other defaults are 10 Hz, Custom1 and GreaterThan. A read value that matches one of
        /// these does not mark the object dirty through that setter.
        /// </summary>
        protected eLogSpeed logSpeed = eLogSpeed._10_Hz;
        protected eChannelType otherLogCondtionChannel = eChannelType.Custom1;
        protected eTestType otherLogConditionTest = eTestType.GreaterThan;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// RPM Start Threshold
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(0), Category("Logging"), DisplayName("Data Log Start RPM Threshold"), Description("Start logging data when RPM exceeds")]
        public Int16 RpmStartThreshold
        {
            get { return rpmStartThreshold; }
            set
            {
                if (value != rpmStartThreshold)
                {
                    rpmStartThreshold = value;
                    Dirty = true;
                }
            }
        }

        /// <summary>
        /// RPM Stop Threshold
        /// </summary>
        [OrderedPropertyGrid.PropertyOrder(1), Category("Logging"), DisplayName("Data Log Stop RPM Threshold"), Description("Stop logging data when RPM is less than")]
        public Int16 RpmStopThreshold
        {
            get { return rpmStopThreshold; }
            set
            {
                if (value != rpmStopThreshold)
                {
                    rpmStopThreshold = value;
                    Dirty = true;
                }
            }
        }

        [OrderedPropertyGrid.PropertyOrder(2), Category("Logging"), DisplayName("Additional Channel Condition"), Description("Use additional channel to trigger logging engine data")]
        public eJoiner OtherLogCondtion
        {
            get { return otherLogCondtion; }
            set
            {
                if (value != otherLogCondtion)
                {
                    otherLogCondtion = value;
                    Dirty = true;
                }
            }
        }

        [OrderedPropertyGrid.PropertyOrder(3), Category("Logging"), DisplayName("Additional Channel"), Description("Additional channel for logging engine data")]
        [TypeConverter(typeof(eChannelTypeConverter)),
            Editor(typeof(eChannelTypeUIEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        public eChannelType OtherLogCondtionChannel
        {
            get { return otherLogCondtionChannel; }
            set
            {
                if (value != otherLogCondtionChannel)
                {
                    otherLogCondtionChannel = value;
                    Dirty = true;
                }
            }
        }

        [OrderedPropertyGrid.PropertyOrder(4), Category("Logging"), DisplayName("Additional Channel Test"), Description("Additional channel test")]
        public eTestType OtherLogConditionTest
        {
            get { return otherLogConditionTest; }
            set
            {
                if (value != otherLogConditionTest)
                {
                    otherLogConditionTest = value;
                    Dirty = true;
                }
            }
        }

        [OrderedPropertyGrid.PropertyOrder(5), Category("Logging"), DisplayName("Additional Threshold"), Description("Additional threshold for logging engine data")]
        public float OtherLogCondtionThreshold
        {
            get { return otherLogCondtionThreshold; }
            set 
            {
                if (value != otherLogCondtionThreshold)
                {
                    otherLogCondtionThreshold = value;
                    Dirty = true;
                }
            }
        }

        [OrderedPropertyGrid.PropertyOrder(6), Category("Logging"), DisplayName("Data Log Speed"), Description("Data logging speed")]
        public eLogSpeed LogSpeed
        {
            get { return logSpeed; }
            // Any value other than 10, 20 or 50 Hz falls back to 10 Hz, and Dirty is set even when
            // nothing changed.
            set
            {
                try
                {
                    switch (value)
                    {
                        case eLogSpeed._10_Hz:
                        case eLogSpeed._20_Hz:
                        case eLogSpeed._50_Hz:
                            logSpeed = value;
                            break;
                        default:
                            logSpeed = eLogSpeed._10_Hz;
                            break;
                    }
                    // Reached for every assignment, including one that repeats the current speed,
                    // so each set raises Changed.
                    Dirty = true;
                }
                catch (Exception)
                {
                    logSpeed = eLogSpeed._10_Hz;
                    Dirty = true;
                }
            }
        }

        #endregion Properties

        #region Binary

        /// <summary>
        /// Layout is four enum bytes, start and stop RPM as Int16, then the float threshold: 12
        /// bytes.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            // The four enum bytes sit at offsets 0 to 3, the start and stop RPM at 4 to 7, and the
            // float threshold at 8 to 11. The RPM values are written from the fields, which always
            // hold the same values as their properties.
            wr.Write((byte)LogSpeed);
            wr.Write((byte)OtherLogCondtion);
            wr.Write((byte)OtherLogCondtionChannel);
            wr.Write((byte)OtherLogConditionTest);
            wr.Write(rpmStartThreshold);
            wr.Write(rpmStopThreshold);
            wr.Write(OtherLogCondtionThreshold);
        }

        public static LoggingParameters FromBinary(BinaryReader br)
        {
            LoggingParameters p = new LoggingParameters();

            // Reads into the field directly, so an out-of-range speed byte is kept as read and not
            // reset to 10 Hz.
            p.logSpeed = (eLogSpeed)br.ReadByte();
            // Going through the setters means a freshly read object is marked dirty whenever any
            // value differs from the defaults.
            p.OtherLogCondtion = (eJoiner)br.ReadByte();
            // As with the joiner, a value equal to its default leaves Dirty untouched, but any
            // difference marks the object dirty and raises Changed.
            p.OtherLogCondtionChannel = (eChannelType)br.ReadByte();
            p.OtherLogConditionTest = (eTestType)br.ReadByte();
            // The start and stop RPM are stored independently, and no check ties the stop value to
            // the start value.
            p.RpmStartThreshold = br.ReadInt16();
            p.RpmStopThreshold = br.ReadInt16();
            p.OtherLogCondtionThreshold = br.ReadSingle();

            return p;
        }
        #endregion Binary

        /// <summary>
        /// The channel, test and threshold rows are shown only while the extra condition's joiner
        /// is not Unused.
        /// </summary>
        public bool PropertyShown(PropertyDescriptor descr)
        {
            // The names are compared case-sensitively against the property names, so renaming a
            // property requires changing the matching string here.
            if (descr.Name.Equals("Dirty"))
                return false;
            if (descr.Name.Equals("OtherLogCondtionChannel"))
                return otherLogCondtion != eJoiner.Unused;
            if (descr.Name.Equals("OtherLogConditionTest"))
                return otherLogCondtion != eJoiner.Unused;
            if (descr.Name.Equals("OtherLogCondtionThreshold"))
                return otherLogCondtion != eJoiner.Unused;
            // Every property not named above is always shown, including the start and stop
            // thresholds and the log speed.
            return true;
        }
    }
    #endregion Logging Parameters
}
