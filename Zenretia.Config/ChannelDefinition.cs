/*
 * Defines the base channel: property-grid settings for labelling, display limits, colours,
 * hysteresis and alarm timing, plus live values that are excluded from XML. Each live setter sets
 * a shared dirty flag only when its value actually changes. Recalculate then clears the flag,
 * reformats Current and raises DataChanged. GetBinary writes a fixed 50-byte record starting with
 * the channel type. FromBinary reads the same layout starting from the byte after the type, and
 * leaves the contents of the colour conditions for a subclass to read.
 */
using System.ComponentModel;
using Utilities;
using System.Xml.Serialization;
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.IO;
using OrderedPropertyGrid;

namespace Zenretia.Config
{
   [Serializable]
      [TypeConverter(typeof(PropertySorter))]
      public class ChannelDefinition
      {
          protected float minimumValue;
          protected float maximumValue;
          protected float validationPeriod;
          protected float alarmDuration;
          protected float alarmPersistPeriod;
          protected float reactivationPeriod;

          [Browsable(false)]
          [Category("Live")]
          public eChannelType ChannelType {get; set;}

          [PropertyOrder(0)]
          [Description("Label on display")]
          [Category(" Identification")]
          public string Label { get; set; }

          [ReadOnly(true)]
          [PropertyOrder(1)]
          [Description("Channel name")]
          [Category(" Identification")]
          public string Name { get;set;}

          [PropertyOrder(0)]
          [Description("Sets the lowest scaled value that will be displayed on the gauge")]
          [Category("Display Limits")]
          [DisplayName("Min Displayed Value")]
          public float MinimumValue
          {
              get { return minimumValue;}
              // The hook runs after the value is stored, including from the constructor and
              // FromBinary. It does nothing in this class.
              set { minimumValue=value;
                  DoMinMaxChanged();}
          }
          protected virtual void DoMinMaxChanged() { }

          [PropertyOrder(1)]
          [DisplayName("Max Displayed Value")]
          [Category("Display Limits")]
          [Description("Sets the maximum scaled value that will be displayed on the gauge")]
          public float MaximumValue
          {
              get { return maximumValue; }
              set { maximumValue= value;
                  DoMinMaxChanged();
              }
          }
          [PropertyOrder(0)]
          [DisplayName("Decimal Places")]
          [Category("Display")]
          [Description("Number of decimal places to display. Use negative number to round to nearest 10, 100 etc.")]
          public int DecimalPlaces { get; set; }

           [PropertyOrder(1)]
          [DisplayName("Default Colour")]
          [Category("Display")]
          [Description("Default colour")]
          [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]

          public MyColor DefaultColour { get; set; }

          [PropertyOrder(2)]
          [DisplayName("Colour Conditions")]
          [Category("Display")]
          [Browsable(true)]
          [Description("Set gauge colour for varying values (maximum 15 value/colour combinations)")]
          [Editor(typeof(ConditionalColourListEditor), typeof(UITypeEditor))]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
          public ConditionalColourList Conditions { get; set; }
          [PropertyOrder(3)]
          [DisplayName("Hysteresis")]
          [Category("Display")]
          [Description("Minimum change in value before the display gauge is updated. Used to 'dampen' the display when values are changing rapidly, e.g. RPM")]
          public float Hysteresis { get; set; }

          [PropertyOrder(0)]
          [DisplayName("Logged")]
          [Category("Data Logging")]
          [Browsable(false)]
          [Description("Enable (True) or Disable (False) logging for this channel")]
          public bool Logged { get; set; }

          [PropertyOrder(0)]
          [DisplayName("Enabled")]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Enable (True) or Disable (False) the alarm for this channel")]
          public bool AlarmEnabled { get; set; }

          [PropertyOrder(1)]
          [DisplayName("Test")]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Sets the condition to trigger alarm for this channel")]
          public eTestType AlarmTestType { get; set; }

          [PropertyOrder(2)]
          [DisplayName("Threshold")]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Sets the value above or below which the alarm will be triggered")]
          public float AlarmThreshold { get; set; }

          [PropertyOrder(3)]
          [DisplayName("RPMThreshold")]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Sets the minimum engine speed, below which the alarm will not be triggered, even if the condition is satisfied. This is useful for the oil pressure alarm when low pressure at low engine speed is not a problem")]
          public ushort AlarmRPMThreshold { get; set; }
          
          [PropertyOrder(3)]
          [DisplayName("TPSThreshold")]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Sets the minimum throttle position, below which the alarm will not be triggered, even if the condition is satisfied.")]
          public ushort AlarmTPSThreshold { get; set; }

          [PropertyOrder(5)]
          [DisplayName("ValidationPeriod")]
          [Category("Alarms")]
          [FormattedSingleFormatString("F1")]
          [TypeConverter(typeof(FormattedSingleConverter))]
          [Browsable(false)]
          [Description("Sets the period of time that the alarm threshold must be satisfied before the alarm is triggered")]
          public float ValidationPeriod
          {
              get
              {
                  return validationPeriod;
              }
              set
              {
                  // The value is clamped to 0..600 and then rounded to one decimal place. For
                  // example, 12.345 becomes 12.3, −5 becomes 0 and 700 becomes 600.
                  validationPeriod = (float)Math.Round(Math.Min(600, Math.Max(0, value)), 1);
              }
          }


          [PropertyOrder(6)]
          [DisplayName("AlarmDuration")]
          [Category("Alarms")]
          [FormattedSingleFormatString("F1")]
          [TypeConverter(typeof(FormattedSingleConverter))]
          [Browsable(false)]
          [Description("Sets the duration that the alarm is displayed on the dash, unless cancelled by the user")]
          public float  AlarmDuration
          {
              get
              {
                  
                  return alarmDuration;
              }
              set {
                  // Uses the same 0..600 clamp and one-decimal rounding as ValidationPeriod.
                  alarmDuration = (float)Math.Round(Math.Min(600, Math.Max(0, value)), 1);
              }
          }

          [PropertyOrder(7)]
          [DisplayName("PersistPeriod")]
          [Category("Alarms")]
          [FormattedSingleFormatString("F1")]
          [TypeConverter(typeof(FormattedSingleConverter))]
          [Browsable(false)]
          [Description("Sets the time period before the alarm is displayed again, unless the alarm condition is no longer satisfied")]
          public float AlarmPersistPeriod
          {
              get { return alarmPersistPeriod; }
              set
              {
                  // The range here is 0..300, half that of the other periods. For example, 450 is
                  // stored as 300.
                  alarmPersistPeriod = (float)Math.Round(Math.Min(300, Math.Max(0, value)), 1);
              }
          }

          [PropertyOrder(8)]
          [DisplayName("ReactivationPeriod")]
          [FormattedSingleFormatString("F1")]
          [TypeConverter(typeof(FormattedSingleConverter))]
          [Category("Alarms")]
          [Browsable(false)]
          [Description("Sets the time period before the alarm is displayed again, unless the alarm condition is no longer satisfied")]
          public float ReactivationPeriod
          {
              get { return reactivationPeriod; }
              // Clamped to 0..600 and rounded to one decimal place, like the other periods.
              set { reactivationPeriod = (float)Math.Round(Math.Min(600, Math.Max(0, value)), 1); }
          }
          

          
          [XmlIgnore]
          [Browsable(false)]
          [Category("Live")]
          public float Raw
          {
              get { return raw; }
              set {
                  // The flag is set only on a real change, so repeating the same reading leaves
                  // Recalculate with nothing to do.
                  if (raw != value)
                  {
                      raw = value;
                      dirty = true;
                  }
              }
          }

          

          [XmlIgnore]
          [Browsable(false)]
          [Category("Live")]
          public float Current
          {
              get
              {
                  return current;
              }
              set
              {
                  if (current != value)
                  {
                      current = value;
                      dirty = true;
                  }
              }
          }

          [XmlIgnore]
          [Browsable(false)]
          [Category("Live")]
          public bool Valid
          {
              get
              {
                  return valid;
              }
              set
              {
                  if (valid != value)
                  {
                      valid = value;
                      dirty = true;
                  }
              }
          }

          /// <summary>
          /// Set by the Raw, Current, Valid and Alarm setters and cleared only by Recalculate. A
          /// change to any of them therefore causes the next Recalculate to reformat and raise
          /// DataChanged.
          /// </summary>
          protected bool dirty;
          protected float current;
          [XmlIgnore]
          [Browsable(false)]
          [Category("Live")]
          public int Alarm
          {
              get
              {
                  return alarm;
              }
              set
              {
                  if (alarm != value)
                  {
                      alarm = value;
                      dirty = true;
                  }
              }
          }
          /// <summary>
          /// Starts at −1 through the initializer rather than the setter, so a new object does not
          /// start dirty.
          /// </summary>
          protected int alarm = -1;

          [XmlIgnore]
          [Browsable(false)]
          [Category("Live")]
          public string CurrentAsString { get; set; }

          protected float raw;

         protected bool valid;
          /// <summary>
          /// MinimumValue and MaximumValue go through their setters, so the virtual DoMinMaxChanged
          /// runs here. Any subclass override runs before that subclass's constructor body. Label
          /// is not set and stays null.
          /// </summary>
          public ChannelDefinition()
          {
              DefaultColour = new MyColor(0, 255, 0);
              Conditions = new ConditionalColourList();
              MinimumValue = 0;
              MaximumValue = 100;
          }

          /// <summary>
          /// Raises PropertyChanged only when there are subscribers; otherwise the call does
          /// nothing.
          /// </summary>
          public void DoPropertyChanged(string propName)
          {
              if (PropertyChanged != null)
              {
                  PropertyChanged(this, new PropertyChangedEventArgs(propName));
              }
          }

          public event PropertyChangedEventHandler PropertyChanged;
          public event EventHandler DataChanged;

          /// <summary>
          /// The base returns null. ADCDefinition overrides this with a serializer round trip.
          /// </summary>
          public virtual ChannelDefinition Clone()
          {
              return null;
          }
          public override string ToString()
          {
              return string.Format("{0} {1}", this.Label,this.Name);
          }

          /// <summary>
          /// Layout: type at offset 0, decimals at 1, flags at 2, test type at 3, four periods at
          /// 4–11, condition count at 12–13, minimum, maximum and hysteresis floats at 14–25,
          /// colour at 26–29, threshold at 30–33, RPM and TPS at 34–37, and the 12-byte label at
          /// 38–49. FromBinary reads the same order but skips the type byte.
          /// </summary>
          public virtual void GetBinary(BinaryWriter wr)
          {
                  wr.Write((byte)ChannelType);
                  // A negative DecimalPlaces is cast to a byte, so -1 is written as 255 and read
                  // back as a signed byte, -1.
                  byte b = (byte)DecimalPlaces;
                  wr.Write(b);//1
                  // Alarm enabled sets bit 7 and logged sets bit 0, so a channel with both gives
                  // 0x81.
                  b = (byte)((AlarmEnabled ? 0x80 : 0));
                  b |= (byte)(Logged ? 0x01 : 0);
                  wr.Write(b);//2
                  b = (byte)(AlarmTestType);
                  wr.Write(b);//3
                  // Periods are stored in tenths. For example, 2.5 is written as 25, and the clamp
                  // maximum of 600 becomes 6000, which fits in a ushort.
                  wr.Write((ushort)(validationPeriod * 10));//4,5
                  wr.Write((ushort)(alarmDuration * 10));//6,7
                  wr.Write((ushort)(reactivationPeriod * 10));//8,9
                  wr.Write((ushort)(alarmPersistPeriod * 10));//10,11
                  // Only the count goes here. The item records are written by the subclass after
                  // its own fields.
                  wr.Write((short)(Conditions.Count));//12,13
                  wr.Write(MinimumValue);//14-17
                  wr.Write(MaximumValue);//18-21
                  wr.Write(Hysteresis);//22-25
                  wr.Write(Utilities.Utilities.ReverseColourBitOrder(DefaultColour.ToColor()).ToArgb());//26-29
                  wr.Write(AlarmThreshold);//30-33
                  wr.Write(AlarmRPMThreshold);//34-35
                  wr.Write(AlarmTPSThreshold);//36-37
                  string s = Label;
                  // The label is cut to 12 characters, each written as one byte holding the low 8
                  // bits of the char, then padded with zeros. For example, "OIL" is written as 3
                  // bytes followed by 9 zero bytes.
                  s = s.Substring(0, Math.Min(12, s.Length));// only copy up to first 12 bytes
                  int count = 12;
                  foreach (char c in s)
                  {
                      wr.Write((byte)c);
                      count--;
                  }
                  while (count > 0)
                  {
                      wr.Write((byte)0);
                      count--;
                  }
                  wr.Flush();// should now have written 50 bytes

          }

          /// <summary>
          /// Reading starts at the decimal-places byte, so the caller must have read the channel
          /// type byte and set ChannelType itself.
          /// </summary>
          public void FromBinary(BinaryReader br)
          {
              // Reading the byte as sbyte restores negative values. For example, 255 becomes −1.
              DecimalPlaces = (sbyte)br.ReadByte();
              byte b = br.ReadByte();
              AlarmEnabled = ((b & 0x80) == 0) ? false : true;
              Logged = ((b & 0x01) == 0) ? false : true;
              b = br.ReadByte();
              // Bit 7 is masked off, so only the low seven bits set the test type.
              AlarmTestType = (eTestType)(b & 0x7f);
              // The stored tenths are divided back into seconds, so 25 becomes 2.5. The fields are
              // assigned directly, so the setter clamps are not applied.
              validationPeriod = br.ReadUInt16();
              validationPeriod /= 10;

              alarmDuration = br.ReadUInt16();
              alarmDuration /= 10;

              reactivationPeriod = br.ReadUInt16();
              reactivationPeriod /= 10;

              alarmPersistPeriod = br.ReadUInt16();
              alarmPersistPeriod /= 10;

              // Blank items are appended to whatever the list already holds, and their contents
              // are read afterwards by the subclass. A zero or negative count adds nothing.
              int nconditions = br.ReadInt16();
              for (int i = 0; i < nconditions; i++)
              {
                  Conditions.Add(new ConditionalColourItem());
              }
              // These assignments go through the setters, so DoMinMaxChanged runs for each.
              MinimumValue = br.ReadSingle();
              MaximumValue = br.ReadSingle();
              Hysteresis = br.ReadSingle();
              // The same ReverseColourBitOrder call is applied as on writing, before wrapping the
              // value in MyColor.
              DefaultColour = new MyColor(Utilities.Utilities.ReverseColourBitOrder(Color.FromArgb(br.ReadInt32())));
              AlarmThreshold = br.ReadSingle();
              AlarmRPMThreshold = br.ReadUInt16();
              AlarmTPSThreshold = br.ReadUInt16();

              char[] ca = Array.ConvertAll(br.ReadBytes(12), c => (char)c);
              StringBuilder str = new StringBuilder();
              str.Append(ca);
              // Every NUL is removed, so the 12 bytes of "OIL" followed by nine zeros read back as
              // "OIL".
              Label = (str.ToString()).Replace("\0", "");
          }


          /// <summary>
          /// DataChanged is raised with null event args, and only when there are subscribers.
          /// </summary>
          public void DoChanged()
          {
              if (DataChanged != null)
              {
                  DataChanged(this, null);
              }
          }

          public virtual void Recalculate()
          {
              if (dirty)
              {
                  dirty = false;
                  // Negative DecimalPlaces are treated as zero. For example, −1 gives the format
                  // "F0", and 2 turns 27.6 into "27.60".
                  CurrentAsString = Current.ToString("F" + Math.Max(0,DecimalPlaces));
                  DoChanged();
              }
          }
      }
}
