/*
 * Holds the configuration types for CAN transmit messages and for channel definitions, together
 * with the property-grid converters and editors that show them, and packs them into binary with
 * BinaryWriter. A CANTransmitTemplate holds an Id, an interval, a flag byte and eight
 * CANTransmitField slots, and FromBinary reads back the same layout that GetBinary writes. The
 * collections write their items one after another, and ChannelDefinitionFactory chooses a reader
 * from a leading channel-type byte. Between Start and Finish, ChannelDefinitionCollection copies
 * live values from serial status messages into the channels that match. Display text depends on
 * shared static state read on each call: Project.CurrentProject.Channels and Settings.CANIdsAsHex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.ComponentModel;
using Utilities;

namespace Zenretia.Config
{
    /// <summary>
    /// Converts byte, ushort and uint properties to and from text. It uses hex when
    /// Settings.CANIdsAsHex is set and decimal otherwise, and the hex width follows the property
    /// type.
    /// </summary>
    public class UInt32HexTypeConverter : TypeConverter
    {
        /// <summary>
        /// Accepting string as a source lets the property grid take typed text for the value.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Only these three runtime types are formatted here; any other value falls through
                // to the base converter. Examples: ushort 0x1A gives "001A", byte 5 gives "05",
                // and uint 0x123 gives "00000123".
                if (value.GetType() == typeof(byte) || value.GetType() == typeof(ushort) || value.GetType() == typeof(uint))
                {
                    // The flag is read on every call, so changing it alters how existing values
                    // are shown the next time they are drawn.
                    if (Settings.CANIdsAsHex)
                    {
                        // ushort uses 4 digits and byte uses 2; everything else reaching here is a
                        // uint and uses 8.
                        string format = value.GetType() == typeof(ushort) ? "{0:X4}" : (value.GetType() == typeof(byte) ? "{0:X2}" : "{0:X8}");
                        return string.Format(format, value);
                    }
                    else
                        return value.ToString();
                }
            }
            // Destinations other than string, and values of other types, are left to
            // TypeConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Only string input is parsed here; other source types go to the base converter.
            if (value.GetType() == typeof(string))
            {
                try
                {
                    string s = (string)value;
                    if (Settings.CANIdsAsHex)
                    {
                        // An optional "0x" prefix in either case is removed before parsing, so
                        // "0x1A" and "1a" give the same value.
                        if (s.StartsWith("0x",StringComparison.OrdinalIgnoreCase))
                            s = s.Substring(2);
                        // Relies on context and its PropertyDescriptor being set; a null context
                        // throws here.
                        if (context.PropertyDescriptor.PropertyType == typeof(byte))
                        {
                            // Extra digits are dropped instead of rejected. For a byte, "1FF" is
                            // cut to "1F" and parses as 31.
                            s = s.Substring(0, Math.Min(2, s.Length));
                            return byte.Parse(s, System.Globalization.NumberStyles.HexNumber, culture);
                        }
                        else if (context.PropertyDescriptor.PropertyType == typeof(ushort))
                        {
                            // "12345" is cut to "1234" and gives 4660.
                            s = s.Substring(0, Math.Min(4, s.Length));
                            return ushort.Parse(s, System.Globalization.NumberStyles.HexNumber, culture);
                        }
                        else
                        {
                            // Every property type other than byte and ushort is parsed as a uint
                            // of up to 8 hex digits.
                            s = s.Substring(0, Math.Min(8, s.Length));
                            return uint.Parse(s, System.Globalization.NumberStyles.HexNumber, culture);
                        }
                    }
                    else
                    {
                        // Decimal mode neither cuts the text nor accepts a "0x" prefix, so a value
                        // outside the type's range throws OverflowException.
                        if (context.PropertyDescriptor.PropertyType == typeof(byte))
                        {
                            return byte.Parse(s, culture);
                        }
                        else if (context.PropertyDescriptor.PropertyType == typeof(ushort))
                            return ushort.Parse(s, culture);
                        else
                            return uint.Parse(s, culture);
                    }
                }
                catch (Exception)
                {
                    // Any parse failure, including overflow in decimal mode, is passed on, so the
                    // property grid reports it and keeps the old value.
                    throw;
                }
            }
            else
                return base.ConvertFrom(context, culture, value);
        }
    }
    /// <summary>
    /// One slot of a transmit frame: the source channel, its width, the on and off values, and a
    /// label.
    /// </summary>
    [Serializable]
    public class CANTransmitField
    {
        protected byte channel = (byte)eChannelType.Unassigned;
        /// <summary>
        /// Kept out of the XML so the live reading is not saved with the configuration.
        /// </summary>
        [XmlIgnore]
        public float LiveValue = 0;

        public byte Channel
        {
            get { return channel; }
            set
            {
                // Only the low 7 bits are stored. A set top bit also forces Size to Word: 0x85
                // stores channel 5 and sets Size to Word. The getter therefore never returns the
                // top bit.
                channel = (byte)(value & 0x7F);
                if ((value & 0x80) != 0)
                    this.Size = CANDefinitionSize.Word;
            }
        }

        public UInt16 OnValue { get; set; }
        public UInt16 OffValue { get; set; }
        public CANDefinitionSize Size { get; set; }
        public string Label { get; set; }

        /// <summary>
        /// Gives 1 for the byte sizes, 2 for the word sizes and 0 for anything else.
        /// CANTransmitTemplate.ToString uses it to step through Fields.
        /// </summary>
        [XmlIgnore]
        public int SizeInBytes
        {
            get
            {
                switch (Size)
                {
                    case CANDefinitionSize.Byte:
                    case CANDefinitionSize.Signed_Byte: return 1;
                    case CANDefinitionSize.Word:
                    case CANDefinitionSize.Signed_Word: return 2;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Goes through the Channel setter, so the 7-bit mask applies to the default as well.
        /// </summary>
        public CANTransmitField()
        {
            Channel = (byte)eChannelType.Unassigned;
        }

        /// <summary>
        /// Size is assigned before Channel, so a channel with the top bit set replaces sz with
        /// Word.
        /// </summary>
        public CANTransmitField(string l, byte c, CANDefinitionSize sz)
        {
            Label = l;
            Size = sz;
            Channel = c;
        }

        public override string ToString()
        {
            // Special values and ADC6 get fixed names, and channels found in the current project
            // show their label. Anything else falls back to the enum name.
            eChannelType c = (eChannelType)Channel;
            switch (c)
            {
                case (eChannelType)CANTransmitFieldSpecial.Alarm: return "Alarm";
                case eChannelType.ADC6: return "Supply Voltage";
                case (eChannelType)CANTransmitFieldSpecial.GearSensorMV: return "Gear sensor mV";
                case (eChannelType)CANTransmitFieldSpecial.Constant: return "Constant";
                case eChannelType.Unassigned: return "Unused";
                default:
                    // The range test compares numeric values, so it covers every channel type
                    // whose value lies between Custom1 and ADC6. ADC6 itself has already been
                    // caught by its own case above.
                    if (Channel >= (byte)eChannelType.Custom1 && Channel <= (byte)eChannelType.ADC6 && Project.CurrentProject != null)
                    {
                        // This is the eChannelType indexer, a linear search by type that returns
                        // null when the project has no such channel.
                        ChannelDefinition chan = Project.CurrentProject.Channels[(eChannelType)Channel];
                        if (chan != null)
                            return chan.Label;
                    }
                    break;
            }
            return c.ToString();
        }
    }
    /// <summary>
    /// One CAN message to transmit: its identifier, rate, bus and flags, and eight field slots that
    /// map the channels into the data bytes.
    /// </summary>
    [Serializable]
    public class CANTransmitTemplate
    {
        public UInt32 Id { get; set; }
        public CANTransmitInterval Interval { get; set; }
        public CANDefinitionBus Bus;
        public bool SendOnChange;
        public CANTransmitByteOrder ByteOrder;
        /// <summary>
        /// Read-only text for display, built from ToString and left out of the XML.
        /// </summary>
        [XmlIgnore]
        public string ChannelNames
        {
            get { return this.ToString(); }
        }
        public bool Extended;
        public bool Enabled;
        public CANTransmitField[] Fields;

        public CANTransmitTemplate()
        {
            // There are always eight slots, and FromBinary reads back exactly eight. Every slot
            // starts as an Unassigned field.
            Fields = new CANTransmitField[8];
            for (int i = 0; i < 8; ++i)
                Fields[i] = new CANTransmitField();

            Interval = CANTransmitInterval._10Hz;
        }

        /// <summary>
        /// Layout: Id (4 bytes, little-endian as BinaryWriter writes it), interval (1 byte), flags
        /// (1 byte), then 6 bytes for each field (channel, size, OnValue, OffValue), which makes 54
        /// bytes per template. SendOnChange is not part of this layout.
        /// </summary>
        public virtual void GetBinary(BinaryWriter wr)
        {
            wr.Write(Id);
            wr.Write((byte)Interval);
            byte b = (byte)(Enabled ? 1 : 0);
            // Flag bits: bit 0 is Enabled, bit 1 is Bus, bit 2 is Extended and bit 3 is Intel
            // order. Enabled, a Bus of 1, a standard Id and Intel order give 1|2|8 = 0x0B.
            // FromBinary keeps only bit 1 for Bus, so a round trip holds for Bus values 0 and 1.
            b |= (byte)((int)Bus << 1);
            b |= Extended ? (byte)4 : (byte)0;
            b |= ByteOrder == CANTransmitByteOrder.Intel ? (byte)8 : (byte)0;

            wr.Write(b);
            foreach (CANTransmitField f in Fields)
            {
                // The Channel getter never includes the top bit, so the width travels in the size
                // byte that follows.
                wr.Write(f.Channel);
                wr.Write((byte)f.Size);
                wr.Write(f.OnValue);
                wr.Write(f.OffValue);
            }
            wr.Flush();
        }

        /// <summary>
        /// Reads fields in the same order as GetBinary, and any change to one must be matched in
        /// the other. A short stream throws EndOfStreamException from BinaryReader.
        /// </summary>
        public static CANTransmitTemplate FromBinary(System.IO.BinaryReader br)
        {
            CANTransmitTemplate result = new CANTransmitTemplate();
            result.Id = br.ReadUInt32();
            result.Interval = (CANTransmitInterval)br.ReadByte();
            byte b = br.ReadByte();
            result.Enabled = (b & 1) != 0;
            result.Bus = (CANDefinitionBus)((b >> 1) & 1);
            result.Extended = (b & 4) != 0;
            // A clear bit 3 is read as Motorola order.
            result.ByteOrder = (b & 8) != 0 ? CANTransmitByteOrder.Intel : CANTransmitByteOrder.Motorola;
            for (int i = 0; i < 8; ++i)
            {
                CANTransmitField cd = new CANTransmitField();
                // The setter strips the top bit, and the size byte read next replaces any Size
                // that bit selected.
                cd.Channel = br.ReadByte();
                cd.Size = (CANDefinitionSize)br.ReadByte();
                cd.OnValue = br.ReadUInt16();
                cd.OffValue = br.ReadUInt16();
                result.Fields[i] = cd;
            }
            return result;
        }

        /// <summary>
        /// Steps through Fields by each field's SizeInBytes, so a word field skips the next slot,
        /// which carries its second byte. With Fields[0] a Word and the rest Bytes, it visits slots
        /// 0, 2, 3 … 7. Unassigned slots add no name but still advance by their own size.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            int i = 0;
            while (i < Fields.Length)
            {
                CANTransmitField f = Fields[i];
                if (f.Channel != (byte)eChannelType.Unassigned)
                {
                    string str = "";
                    switch (f.Channel)
                    {
                        case (byte)CANTransmitFieldSpecial.Alarm: str = "Alarm"; break;
                        case (byte)CANTransmitFieldSpecial.GearSensorMV: str = "Gear sensor mV"; break;
                        case (byte)CANTransmitFieldSpecial.Constant: str = "Constant"; break;
                        case (byte)eChannelType.ADC6: str = "Supply voltage"; break;
                        default:
                            eChannelType ect = (eChannelType)f.Channel;
                            str = ect.ToString();
                            if (ect >= eChannelType.Custom1 && ect <= eChannelType.ADC6 && Project.CurrentProject != null)
                            {
                                ChannelDefinition chan = Project.CurrentProject.Channels[ect];
                                if (chan != null)
                                    str = chan.Label;
                            }
                            break;
                    }
                    // Names are joined with ", ", and the result is empty when every visited slot
                    // is Unassigned.
                    if (string.IsNullOrEmpty(s))
                        s = str.ToString();
                    else
                        s += ", " + str.ToString();
                }
                i += f.SizeInBytes;
            }
            return s;
        }
    }
    /// <summary>
    /// A collection of transmit templates that raises CollectionChanged and saves itself through
    /// ISerializable with counted "Item_n" entries.
    /// </summary>
    [TypeDescriptionProviderAttribute(typeof(ChannelDefinitionCollectionDescriptionProvider))]
    public class CANTransmitTemplateCollection : System.Collections.ObjectModel.Collection<CANTransmitTemplate>, System.Collections.Specialized.INotifyCollectionChanged, ISerializable
    {
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        public CANTransmitTemplateCollection() { }

        protected override void InsertItem(int index, CANTransmitTemplate item)
        {
            base.InsertItem(index, item);
            // The event is reported as Add and carries a new copy of the whole list instead of
            // only the inserted item, so listeners receive the full current contents.
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<CANTransmitTemplate>(this.Items)));
        }

        private void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<CANTransmitTemplate>(this.Items)));
        }

        /// <summary>
        /// A replacement is also reported as Add, with a copy of the whole list.
        /// </summary>
        protected override void SetItem(int index, CANTransmitTemplate item)
        {
            base.SetItem(index, item);
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<CANTransmitTemplate>(this.Items)));
        }

        protected override void RemoveItem(int index)
        {
            // The item is captured before removal so the Remove event can carry it and its old
            // index.
            CANTransmitTemplate item = this.Items[index];
            base.RemoveItem(index);            
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, item, index));
        }

        /// <summary>
        /// Writes the count under "NumOfItems", then each template under "Item_0", "Item_1" and so
        /// on. The private constructor reads back the same keys.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("NumOfItems", this.Count);
            int i = 0;
            foreach (CANTransmitTemplate c in this)
            {
                string s = "Item_" + i.ToString();
                info.AddValue(s, c, typeof(CANTransmitTemplate));
                i++;
            }
        }

        /// <summary>
        /// Add goes through InsertItem, but no handler can be attached to a new instance yet, so no
        /// events fire while it is rebuilt.
        /// </summary>
        private CANTransmitTemplateCollection(SerializationInfo info, StreamingContext context)
        {
            int num = info.GetInt32("NumOfItems");
            for (int i = 0; i < num; i++)
            {
                string s = "Item_" + i.ToString();
                CANTransmitTemplate md = (CANTransmitTemplate)info.GetValue(s, typeof(CANTransmitTemplate));
                this.Add(md);
            }
        }

        /// <summary>
        /// Templates are written back to back at 54 bytes each, with no count first, so the reader
        /// must know how many to expect.
        /// </summary>
        public void GetBinary(System.IO.BinaryWriter wr)
        {
            foreach (CANTransmitTemplate c in this.Items)
                c.GetBinary(wr);
            wr.Flush();
        }
    }

    /// <summary>
    /// Has no overrides of its own; both collection types name it as their description provider.
    /// </summary>
    public class ChannelDefinitionCollectionDescriptionProvider : TypeDescriptionProvider
    {
        public ChannelDefinitionCollectionDescriptionProvider()
        {
        }
    }

    /// <summary>
    /// The project's channel definitions. Lookup is by eChannelType, item property changes are
    /// forwarded as collection notices, and between Start and Finish it takes live readings from
    /// serial status messages.
    /// </summary>
    [Serializable]
    [TypeDescriptionProviderAttribute(typeof(ChannelDefinitionCollectionDescriptionProvider))]
    public class ChannelDefinitionCollection : System.Collections.ObjectModel.Collection<ChannelDefinition>, System.Collections.Specialized.INotifyCollectionChanged, ISerializable
    {
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;
        public event EventHandler DataChanged;

        public ChannelDefinitionCollection() { }

        /// <summary>
        /// Linear search that returns the first definition of type t, or null. An int argument
        /// still selects the inherited positional indexer.
        /// </summary>
        public ChannelDefinition this[eChannelType t]
        {
            get
            {
                foreach (ChannelDefinition q in this)
                {
                    if (q.ChannelType == t)
                        return q;
                }
                return null;
            }
        }

        /// <summary>
        /// Subscribes to a static event, which keeps this collection referenced until Finish is
        /// called. Calling Start twice subscribes twice.
        /// </summary>
        public void Start()
        {
            SerialComms.SerialEncDec.Message+=new EventHandler<SerialComms.SerialMessageEventArgs>(StatusMessage_Receipt);
        }

        /// <summary>
        /// Each status entry i names a channel in ids[i]. Bit i of valid and of alarms sets its
        /// flags, so valid = 0b101 marks entries 0 and 2 as valid. Ids with no matching channel are
        /// skipped.
        /// </summary>
        void StatusMessage_Receipt(object sender, SerialComms.SerialMessageEventArgs e)
        {
            if (e.Message is SerialComms.StatusMessage)
            {
                SerialComms.StatusMessage m = e.Message as SerialComms.StatusMessage;
                for (int i = 0; i < m.ids.Length; ++i)
                {
                    ChannelDefinition chan = this[(eChannelType)m.ids[i]];
                    if (chan != null)
                    {
                        bool valid = (m.valid & (1 << i)) != 0;
                        bool alarm = (m.alarms & (1 << i)) != 0;
                        chan.Raw = (Int16)m.raw[i];
                        chan.Current = m.cooked[i];
                        chan.Valid = valid;
                        // A set alarm bit stores 0 and a clear bit stores -1. Recalculate runs
                        // after Raw, Current, Valid and Alarm have all been updated.
                        chan.Alarm = alarm ? 0 : -1;
                        chan.Recalculate();
                    }
                }
            }
        }

        /// <summary>
        /// Removes a new delegate with the same target and method, which detaches the handler that
        /// Start added.
        /// </summary>
        public void Finish()
        {
            SerialComms.SerialEncDec.Message-=new EventHandler<SerialComms.SerialMessageEventArgs>(StatusMessage_Receipt);
        }

        /// <summary>
        /// A single item shows its own text. Any other count shows the number, such as "3
        /// Definitions", or "0 Definitions" when empty.
        /// </summary>
        public override string ToString()
        {
            if (this.Count == 1)
                return this.Items[0].ToString();
            else
                return string.Format("{0} Definitions", this.Count);
        }

        protected override void InsertItem(int index, ChannelDefinition item)
        {
            base.InsertItem(index, item);
            // Subscribes after the insert. RemoveItem unsubscribes before removal, so a removed
            // item no longer raises collection notices. SetItem does both for the item it replaces.
            item.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<ChannelDefinition>(this.Items)));
        }

        /// <summary>
        /// Any property change of an item is announced as Add with a copy of the whole list, so
        /// bound views refresh for edits as well as inserts.
        /// </summary>
        void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<ChannelDefinition>(this.Items)));
        }

        protected override void SetItem(int index, ChannelDefinition item)
        {
            // The outgoing item is unhooked first so it stops forwarding changes once it has been
            // replaced.
            this.Items[index].PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
            base.SetItem(index, item);
            item.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new System.Collections.Generic.List<ChannelDefinition>(this.Items)));
        }

        protected override void RemoveItem(int index)
        {
            ChannelDefinition item = this.Items[index];
            item.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(item_PropertyChanged);
            base.RemoveItem(index);
            if (CollectionChanged != null)
                this.CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, item, index));
        }

        /// <summary>
        /// Uses the same "NumOfItems" and "Item_n" key scheme as the transmit template collection.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("NumOfItems", this.Count);
            int i = 0;
            foreach (ChannelDefinition c in this)
            {
                string s = "Item_" + i.ToString();
                info.AddValue(s, c, typeof(ChannelDefinition));
                i++;
            }
        }

        /// <summary>
        /// Add goes through InsertItem, so each restored item is subscribed to PropertyChanged just
        /// like one added at run time.
        /// </summary>
        private ChannelDefinitionCollection(SerializationInfo info, StreamingContext context)
        {
            int num = info.GetInt32("NumOfItems");
            for (int i = 0; i < num; i++)
            {
                string s = "Item_" + i.ToString();
                ChannelDefinition md = (ChannelDefinition)info.GetValue(s, typeof(ChannelDefinition));
                this.Add(md);
            }
        }

        /// <summary>
        /// Each definition writes its own record in list order, with no count first.
        /// </summary>
        public void GetBinary(System.IO.BinaryWriter wr)
        {
            foreach (ChannelDefinition c in this.Items)
                c.GetBinary(wr);
            wr.Flush();
        }

        /// <summary>
        /// Compares labels case-insensitively in the current culture and gives the position of the
        /// first match, or -1. A null name throws.
        /// </summary>
        public int IndexOf(string name)
        {
            foreach (ChannelDefinition cd in Items)
            {
                if (name.Equals(cd.Label, StringComparison.CurrentCultureIgnoreCase))
                    return Items.IndexOf(cd);
            }
            return -1;
        }

        /// <summary>
        /// Counts only exact runtime type matches, so instances of derived types are not counted.
        /// </summary>
        public byte CountOf(System.Type typ)
        {
            byte count = 0;
            foreach (ChannelDefinition cd in Items)
            {
                if (cd.GetType() == typ)
                    ++count;
            }
            return count;
        }
        /// <summary>
        /// Only ADCDefinition items are considered. It returns the channel type of the first with
        /// the given usage, or Unassigned.
        /// </summary>
        public eChannelType FindUsage(eUsageType usage)
        {
            foreach (ChannelDefinition cd in Items)
            {
                if (cd is ADCDefinition && (cd as ADCDefinition).Usage == usage)
                    return cd.ChannelType;
            }
            return eChannelType.Unassigned;
        }
    }

    /// <summary>
    /// Reads one channel-type byte and hands the rest of the record to the reader for that group:
    /// CAN, custom CAN or ADC. For any other byte it returns null having consumed only that byte.
    /// </summary>
    public static class ChannelDefinitionFactory
    {
        public static ChannelDefinition FromBinary(System.IO.BinaryReader br)
        {
            eChannelType ect = (eChannelType)br.ReadByte();
            ChannelDefinition result = null;
            switch (ect)
            {
                case eChannelType.EngineSpeed:
                case eChannelType.GroundSpeed:
                case eChannelType.EngineOilTemperature:
                case eChannelType.EngineCoolantTemperature:
                case eChannelType.ManifoldAbsolutePressure:
                case eChannelType.InletAirTemperature:
                case eChannelType.GearboxOilTemperature:
                case eChannelType.GearNumber:
                case eChannelType.ThrottlePosition:
                case eChannelType.EngineOilPressure:
                case eChannelType.FuelPressure:
                case eChannelType.Lambda:
                    result = CANDefinition.FromBinary(ect, br);
                    break;
                case eChannelType.Custom1:
                case eChannelType.Custom2:
                case eChannelType.Custom3:
                case eChannelType.Custom4:
                case eChannelType.Custom5:
                case eChannelType.Custom6:
                case eChannelType.Custom7:
                case eChannelType.Custom8:
                case eChannelType.Custom9:
                case eChannelType.Custom10:
                    result = CustomCANDefinition.FromBinary(ect, br);
                    break;
                case eChannelType.ADC1:
                case eChannelType.ADC2:
                case eChannelType.ADC3:
                case eChannelType.ADC4:
                case eChannelType.ADC5:
                case eChannelType.ADC6:
                    result = ADCDefinition.FromBinary(ect, br);
                    break;
                default: break;
            }
            return result;
        }
    }

    /// <summary>
    /// Shows a channel type by its label in the current project, then by its DescriptionAttribute,
    /// then by its enum name.
    /// </summary>
    public class eChannelTypeConverter : EnumConverter
    {
        protected Type myVal;
        public static string GetEnumDescription(Enum value)
        {
            // Needs Project.CurrentProject to be set, and value must be a boxed eChannelType for
            // the unboxing cast to succeed.
            foreach (ChannelDefinition cd in Project.CurrentProject.Channels)
            {
                if (cd.ChannelType == (eChannelType)value)
                    return cd.Label;
            }
            // A number with no enum member formats as digits, finds no field and is returned as
            // that text.
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();
            System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
        public eChannelTypeConverter(System.Type type)
            : base(type)
        {

        }
        /// <summary>
        /// Only conversion to string is changed; parsing is left to EnumConverter, which reads enum
        /// names, not project labels.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (value is Enum && destinationType == typeof(string))
            {
                return GetEnumDescription((Enum)value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Drop-down editor that lists the current project's channel labels and returns the channel
    /// type picked.
    /// </summary>
    public class eChannelTypeUIEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// One ListBox is reused for every edit of this editor instance, and its selection handler
        /// is attached once in the constructor.
        /// </summary>
        private System.Windows.Forms.ListBox cb;
        private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
        public eChannelTypeUIEditor()
            : base()
        {
            cb = new System.Windows.Forms.ListBox();
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
        }

        /// <summary>
        /// Closing on selection change makes a single click choose a value and end the edit.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            edSvc.CloseDropDown();
        }

        /// <summary>
        /// Labels are added in project order, so a list index equals a position in Channels, which
        /// lets the positional indexer map the choice back. Returns null when context, instance,
        /// provider or editor service is missing.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null)
            {
                if (provider != null)
                {
                    edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                    if (edSvc != null)
                    {
                        int index = -1;
                        Enum e = (Enum)Convert.ChangeType(value, context.PropertyDescriptor.PropertyType); // this the current value of the property                        
                        // Clearing the items also clears the previous selection, so each edit
                        // starts with nothing selected.
                        cb.Items.Clear();
                        foreach (ChannelDefinition q in Project.CurrentProject.Channels)
                        {
                            if (q.ChannelType == (eChannelType)value)
                                index = cb.Items.Count;
                            cb.Items.Add(q.Label);
                        }
                        cb.Height = 200;
                        if (index >= 0)
                        {
                            // The handler is detached while the current value is preselected so
                            // that the programmatic change does not close the drop-down before it
                            // opens.
                            cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                            cb.SelectedIndex = index;
                            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
                        }
                        edSvc.DropDownControl(cb);
                        // Without a selection the original value is returned unchanged.
                        if (cb.SelectedIndex < 0)
                            return value;
                        else
                            return Project.CurrentProject.Channels[cb.SelectedIndex].ChannelType;
                    }
                }
            }
            return null;
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }
    }

    /// <summary>
    /// One colour rule: values at or above Limit take Colour. The default is red at 100, which
    /// shows as "x &gt;= 100".
    /// </summary>
    [Serializable]
    public class ConditionalColourItem
    {
        public double Limit { get; set; }

        [Editor(typeof(MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public MyColor Colour { get; set; }

        public override string ToString()
        {
            return string.Format("x >= {0}", Limit);
        }

        public ConditionalColourItem()
        {
            Colour = new MyColor(255, 0, 0);
            Limit = 100;
        }
        /// <summary>
        /// Two items are equal when both Limit and Colour compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ConditionalColourItem other = obj as ConditionalColourItem;
            if (other == null)
                return false;
            else
                return other.Limit.Equals(this.Limit) && other.Colour.Equals(this.Colour);
        }

        /// <summary>
        /// Writes 8 bytes: Limit narrowed to a 4-byte float, then the colour as a 4-byte ARGB int
        /// after ReverseColourBitOrder. FromBinary applies the same helper on the way back.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            wr.Write((float)Limit);
            wr.Write(Utilities.Utilities.ReverseColourBitOrder(Colour.ToColor()).ToArgb());
            wr.Flush();
        }

        /// <summary>
        /// Limit is copied and Colour is assigned as it is, not cloned.
        /// </summary>
        public ConditionalColourItem Clone()
        {
            return new ConditionalColourItem() { Colour = this.Colour, Limit = this.Limit };
        }

        /// <summary>
        /// Fills this existing instance from 8 bytes. Limit comes back widened from float, so a
        /// value such as 100.1 returns as the nearest float.
        /// </summary>
        public void FromBinary(BinaryReader br)
        {
            Limit = br.ReadSingle();
            Colour = new MyColor(Utilities.Utilities.ReverseColourBitOrder(System.Drawing.Color.FromArgb(br.ReadInt32())));
        }
    }

    /// <summary>
    /// A list of colour rules, shown in the property grid as a count of conditions.
    /// </summary>
    [TypeConverter(typeof(ConditionalColourListConverter))]
    public class ConditionalColourList : List<ConditionalColourItem>
    {
        /// <summary>
        /// Items are written back to back at 8 bytes each, with no count first.
        /// </summary>
        public void GetBinary(BinaryWriter wr)
        {
            foreach (ConditionalColourItem c in this)
                c.GetBinary(wr);
            wr.Flush();
        }

        /// <summary>
        /// Copies each item with its own Clone, so edits to the copy's items do not change the
        /// originals.
        /// </summary>
        public ConditionalColourList Clone()
        {
            ConditionalColourList result = new ConditionalColourList();
            foreach (ConditionalColourItem cci in this)
                result.Add(cci.Clone());
            return result;
        }

    }


    /// <summary>
    /// Shows "Empty", "1 Condition" or "N Conditions" for a ConditionalColourList; other
    /// conversions go to the base converter.
    /// </summary>
    public class ConditionalColourListConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is ConditionalColourList)
            {
                ConditionalColourList ccl = value as ConditionalColourList;
                if (ccl == null || ccl.Count == 0)
                    return "Empty";
                else if (ccl.Count == 1)
                    return "1 Condition";
                else
                    return string.Format("{0} Conditions", ccl.Count);
            }
            else
                return base.ConvertTo(context, culture, value, destType);
        }
    }
}
