/*
 * Describes a channel read from CAN messages and how its raw bits become a displayed value.
 * Process takes bytes from a message by Position, Size and Endian, keeps the Mask bits and
 * sign-extends signed sizes. It then scales the result with the offsets, Scale and Divisor, and
 * updates Current when the change passes Hysteresis. In the property grid, BitmaskEditor opens
 * BitmaskEditorForm for Mask, and PropertyShown hides fields that do not apply to the FormatType.
 * GetBinary and GetFieldsFromBinary write and read the settings in one fixed order, packing the
 * small enums into two bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Zenretia.Config
{
    #region Enums
    

    public enum CANDefinitionBus
    {
        Bus_0,
        Bus_1
    }

    public enum CANDefinitionType
    {
        Simple,
        OBD2,
        Manual
    }

    /// <summary>
    /// The numeric values matter because GetBinary stores Size in two bits; the four members are 0
    /// to 3, so every two-bit value read back maps to one of them.
    /// </summary>
    public enum CANDefinitionSize
    {
        Byte,
        Word,
        Signed_Byte,
        Signed_Word
    }

    public enum CANDefinitionEnd
    {
        Little,
        Big
    }

    /// <summary>
    /// Stored as one byte holding the member's index, so reordering members changes what saved data
    /// means.
    /// </summary>
    public enum CANOBD2OPollInterval
    {
        _1Hz,
        _2Hz,
        _5Hz,
        _10Hz,
        _20Hz,
        _50Hz
    }
    #endregion

    #region BitmaskEditor
    public class BitmaskEditor : UITypeEditor
    {
        /// <summary>
        /// Modal makes the property grid open a dialog for the value instead of a drop-down.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Returns the edited mask only when the dialog closes with OK. With no editor service, or
        /// when the user cancels, the incoming value is returned unchanged. The value is unboxed as
        /// ushort, matching the UInt16 Mask it edits.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {

                    // When the grid is editing a CANDefinition, its Size decides whether one byte
                    // or two are offered; any other instance gets the full word.
                    CANDefinition cd = context.Instance as CANDefinition;
                    BitmaskEditorForm f = new BitmaskEditorForm();
                    if (cd != null)
                    { 
                        f.ValueSize = cd.Size; 
                    }
                    else
                    {
                        f.ValueSize = CANDefinitionSize.Word;
                    }
                    f.Value = (ushort)value;
                    if (editorService.ShowDialog(f) == DialogResult.OK)
                    {
                        return f.Value;
                    }
                }
            }
            return value;

        }
    }
    #endregion BitmaskEditor

    #region CANDefinition

    [Serializable]
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    public class CANDefinition : ChannelDefinition 
    {
        #region Properties
        protected ushort compoundId;
        protected byte obd2ServiceMode;
        protected float multiplier;
        protected float divisor;

        [Category("CAN Format")]
        [DisplayName("Bus")]
        [Description("CAN bus to use")]
        [OrderedPropertyGrid.PropertyOrder(0)]
        public CANDefinitionBus Bus { get; set; }

        [Category("CAN Format")]
        [DisplayName("Message Id")]
        [Description("CAN message ID ")]
        [OrderedPropertyGrid.PropertyOrder(1)]
        [TypeConverter(typeof(UInt32HexTypeConverter))]
        public UInt32 Id { get; set; }

        [Category("CAN Format")]
        [Description("First byte of channel")]
        [OrderedPropertyGrid.PropertyOrder(2)]
        public int Position { get; set; }

        [Category("CAN Format")]
        [Description("How many bytes to use")]
        [OrderedPropertyGrid.PropertyOrder(3)]
        public CANDefinitionSize Size { get; set; }

        /// <summary>
        /// The number of bytes Process takes for the current Size: 1 for either byte size, 2 for
        /// either word size, and 0 for a value outside the four members. Because it is not public,
        /// XmlSerializer leaves it out of Clone's copy.
        /// </summary>
        protected int SizeInBytes
        {
            get
            {
                switch (Size)
                {
                    case CANDefinitionSize.Byte:
                        return 1;
                    case CANDefinitionSize.Signed_Byte:
                        return 1;
                    case CANDefinitionSize.Word:
                        return 2;
                    case CANDefinitionSize.Signed_Word:
                        return 2;
                    default:
                        return 0;
                }
            }
        }

        [Category("CAN Format")]
        [OrderedPropertyGrid.PropertyOrder(4)]
        [Description("Byte order of 16-bit channels")]
        public CANDefinitionEnd Endian { get; set; }

        /// <summary>
        /// Process keeps only the bits that fall within SizeInBytes, so a byte channel ignores the
        /// high byte of this mask.
        /// </summary>
        [Editor(typeof(BitmaskEditor), typeof(UITypeEditor))]
        [Category("CAN Format")]
        [DisplayName("Mask")]
        [Description("Which bits to use")]
        [OrderedPropertyGrid.PropertyOrder(5)]
        [TypeConverter(typeof(UInt32HexTypeConverter))]
        public UInt16 Mask { get; set; }

        [Category("CAN Format")]
        [DisplayName("Format Type")]
        [Description("Single or multiple messages")]
        [OrderedPropertyGrid.PropertyOrder(6)]
        public CANDefinitionType FormatType { get; set; }

        [Category("CAN Format")]
        [DisplayName("Compound Id")]
        [Description("ID of compound messages")]
        [OrderedPropertyGrid.PropertyOrder(7)]
        [TypeConverter(typeof(UInt32HexTypeConverter))]
        public ushort CompoundId
        {
            get { return compoundId; }
            set { compoundId = value; }
        }

        [Category("CAN Format")]
        [DisplayName("OBD2 interval")]
        [Description("OBD2 Poll interval")]
        [OrderedPropertyGrid.PropertyOrder(8)]
        public CANOBD2OPollInterval Obd2Interval { get; set; }
        
        [Category("CAN Format")]
        [DisplayName("OBD2 Service")]
        [Description("OBD2 Service Mode")]
        [OrderedPropertyGrid.PropertyOrder(9)]
        [TypeConverter(typeof(UInt32HexTypeConverter))]
        public byte Obd2ServiceMode
        {
            get { return obd2ServiceMode; }
            // Clamped to at most 1, so 5 becomes 1 and only 0 or 1 is stored, including values
            // read from binary.
            set { obd2ServiceMode = Math.Min((byte)1, value); }
        }


        [Category("Scaling")]
        [DisplayName("Pre Offset")]
        [Description("Add or subtract from raw value BEFORE multiplying or dividing ( Displayed value = ((Raw +/- pre offset) x multiplier /divider) +/- post offset )")]
        [OrderedPropertyGrid.PropertyOrder(1)]
        public float PreOffset { get; set; }


        [Category("Scaling")]
        [DisplayName("Multiplier")]
        [Description("Multiplies raw value AFTER applying adder. May be used in combination with divider ( Displayed value = ((Raw +/- pre offset) x multiplier /divider) +/- post offset )")]
        [OrderedPropertyGrid.PropertyOrder(2)]
        public float Scale
        {
            get
            {
                return multiplier;
            }
            set
            {
                // A zero is ignored, so assigning 0, whether from the grid or from a file, leaves
                // the last non-zero multiplier in place.
                if (value != 0)
                {
                    multiplier = value;
                }
            }
        }

        [Category("Scaling")]
        [DisplayName("Divisor")]
        [Description("Divides raw value AFTER applying adder. May be used in combination with multiplier ( Displayed value = ((Raw +/- pre offset) x multiplier /divider) +/- post offset ")]
        [OrderedPropertyGrid.PropertyOrder(3)]
        public float Divisor
        {
            get
            {
                return divisor;
            }
            set
            {
                // Zero is ignored here too, which keeps the division in Process off zero.
                if (value != 0)
                {
                    divisor = value;
                }
            }
        }

        [Category("Scaling")]
        [DisplayName("Post Offset")]
        [Description("Add or subtract from result of multiplier/divider ( Displayed value = ((Raw +/- pre offset) x multiplier /divider) +/- post offset )")]
        [OrderedPropertyGrid.PropertyOrder(4)]
        public float PostOffset { get; set; }
        #endregion Properties

        /// <summary>
        /// The defaults give a full 16-bit word with no scaling: Mask 0xFFFF, with Scale and
        /// Divisor both 1, so a raw value passes through unchanged.
        /// </summary>
        public CANDefinition()
        {
            FormatType = CANDefinitionType.Simple;
            Size = CANDefinitionSize.Word;
            Mask = 0xFFFF;
            PreOffset = 0;
            PostOffset = 0;
            Scale = 1;
            Divisor = 1;
            Obd2Interval = CANOBD2OPollInterval._10Hz;
            Obd2ServiceMode = 1;
            compoundId = 0x0001;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", Label, Name);
        }



        /// <summary>
        /// Makes a deep copy by writing the object to XML and reading it back. Only the public
        /// read/write members that XmlSerializer writes carry over to the copy.
        /// </summary>
        public ChannelDefinition Clone() // method that generates copy of exisiting  CANDefinition
        {
            MemoryStream ms = new MemoryStream();  // stream object will be used to transfer CANDefinition data as bytes
            XmlSerializer xs = new XmlSerializer(typeof(CANDefinition));  //xml serializer object will be used for serializing and deserializing CANDefinition objects

            xs.Serialize(ms, this);  // serialize whole object to the stream

            // reset feed
            ms.Seek(0, SeekOrigin.Begin); // set the stream back to the beginning of the stream

            return (CANDefinition)xs.Deserialize(ms); // deserialise object fromthe stream and typecast as CANDefinition
        }

        /// <summary>
        /// Updates the channel's current value and calculates the current measured value
        /// from the raw value
        /// </summary>
        /// <param name="message">Incoming CAN message</param>
        public void Process(BaseCANMessage message)  // Process method updates the channel's current and raw values
        {
            // A message too short for the channel is ignored, and Raw and Current stay unchanged.
            // For example, Position 7 with a Word needs a DataLength of at least 9.
            if (message.DataLength >= Position + SizeInBytes)
            {
                UInt32 dta = 0;
                for (int i = 0; i < SizeInBytes; i++)
                {
                    // Big takes the first byte highest, Little the first byte lowest. For example,
                    // Position 2, Word, Data[2]=0x12 and Data[3]=0x34 give 0x1234 (4660) Big.
                    dta = (dta << 8) + message.Data[Position + (Endian == CANDefinitionEnd.Big ? i : SizeInBytes - 1 - i)];
                }

                // Only the bits of Mask within the size are kept, moved down to bit 0, so mask 0x00F0
                // reads bits 4-7 as 0-15. A signed size takes the highest of them as the sign.
                UInt32 mask = Mask & ((1u << (8 * SizeInBytes)) - 1);
                dta &= mask;
                while (mask != 0 && (mask & 1) == 0)
                {
                    mask >>= 1;
                    dta >>= 1;
                }
                Int32 val = (Int32)dta;
                // Example: mask 0x00F0 shifts down to 0x0F. With a signed size, a shifted value of
                // 12 exceeds 7 and becomes 12 - 16 = -4. For Signed_Word with mask 0xFFFF, 0xFFFE
                // becomes 65534 - 65536 = -2.
                if ((Size == CANDefinitionSize.Signed_Byte || Size == CANDefinitionSize.Signed_Word) && dta > mask / 2)
                {
                    val -= (Int32)mask + 1;
                }

                Raw = val; // write raw value of binary data of CAN signal between calculating actual value
                float mult = (Scale == 0) ? 1 : Scale; // check if multiplier = 0; if so set to 1
                float div = (Divisor == 0) ? 1 : Divisor; // check if divisor = 0: if so set to 1
                // With raw 100, PreOffset 40, Scale 2, Divisor 4 and PostOffset 1, the result is
                // (60 × 2) / 4 + 1 = 31.
                float newCurr = ((val - PreOffset) * mult) / div + PostOffset;  // calculate actual value from raw and calibration values
                newCurr = Utilities.Utilities.roundedValue(newCurr, DecimalPlaces); // calculates the decimal place constrained converts the values
                float diff = Math.Abs(newCurr - Current); // calculate the differnce between current and new

                // Raw is updated on every accepted message. Current and Recalculate change only
                // when the rounded value moves by more than Hysteresis. With Hysteresis 0.5 and
                // Current 31, a new value of 31.4 is dropped.
                if (diff > Hysteresis)
                {
                    Current = newCurr;
                    Recalculate();
                }
            }
        }

        #region save table and load table

        public override void GetBinary(BinaryWriter wr) // method for converting channel data to binary
        {//rember: sequence of writting/writing data into binary format must be exactly the same in dl51 .mcf
            //part of the code to get binary data from CANDefinition objects

            base.GetBinary(wr);  // get binary method from base class ChannelDefinition

            // GetFieldsFromBinary reads these back in the same order and widths: four floats, a
            // 32-bit Id, two 16-bit values, two packed bytes, then two single bytes.
            wr.Write(PreOffset);
            wr.Write(PostOffset);
            wr.Write(Scale);
            wr.Write(Divisor);
            wr.Write(Id);
            wr.Write(CompoundId);
            wr.Write(Mask);
            // Size takes bits 0-1 and Position starts at bit 2. The reader keeps bits 2-4, so
            // Position reads back as 0-7. Position 3 with Word gives 1 | 12 = 0x0D.
            byte w = (byte)(((byte)Size) | (Position << 2));
            wr.Write(w);
            // Bus takes bit 0, FormatType bits 1-2 and Endian bit 3. Bus_1, OBD2 and Big give 1 |
            // 2 | 8 = 0x0B.
            w = (byte)(((byte)Bus) | (((byte)FormatType) << 1) | (((byte)Endian) << 3));
            wr.Write(w);
            wr.Write((byte)Obd2Interval);
            wr.Write(Obd2ServiceMode);
            // Condition data comes last, and GetFieldsFromBinary reads it into the definition's
            // existing Conditions items in turn.
            Conditions.GetBinary(wr);
            wr.Flush();
        }

        /// <summary>
        /// Starts from constructor defaults and takes ChannelType from the caller before any field
        /// is read.
        /// </summary>
        public static CANDefinition FromBinary(eChannelType typ, BinaryReader br) // load definition object from file
        {
            CANDefinition ch = new CANDefinition();

            ch.ChannelType = typ;

            GetFieldsFromBinary(ch, br);

            return ch;
        }

        protected static void GetFieldsFromBinary(CANDefinition ch, BinaryReader br)  // get definition from binary file
        {
            // Base fields are read first, mirroring base.GetBinary at the start of GetBinary.
            // Scale, Divisor and Obd2ServiceMode go through their setters, so a stored zero scale
            // or divisor keeps the current value and the service mode is clamped to 0 or 1.
            ch.FromBinary(br);
            ch.PreOffset = br.ReadSingle();
            ch.PostOffset = br.ReadSingle();
            ch.Scale = br.ReadSingle();
            ch.Divisor = br.ReadSingle();
            ch.Id = br.ReadUInt32();
            ch.CompoundId = br.ReadUInt16();
            ch.Mask = br.ReadUInt16();
            byte w = br.ReadByte();
            // Reverses the packing in GetBinary, so 0x0D gives Position 3 and Size Word.
            ch.Position = (w & 0x1C) >> 2;
            ch.Size = (CANDefinitionSize)(w & 0x03);
            w = br.ReadByte();
            ch.Bus = (CANDefinitionBus)(w & 0x01);
            ch.FormatType = (CANDefinitionType)((w >> 1) & 0x03);
            ch.Endian = (CANDefinitionEnd)((w >> 3) & 0x01);
            ch.Obd2Interval = (CANOBD2OPollInterval)br.ReadByte();
            ch.Obd2ServiceMode = br.ReadByte();
            // One condition is read for each item the definition already holds; no items are added
            // here.
            foreach (ConditionalColourItem c in ch.Conditions)
            {
                c.FromBinary(br);
            }
        }
        /// <summary>
        /// Categories Live, Alarms and Data Logging are hidden whatever their letter case, while
        /// property names must match exactly. Compound Id shows for OBD2 and Manual, Message Id for
        /// Simple and Manual, and OBD2 interval only for OBD2. The service mode never shows.
        /// </summary>
        public bool PropertyShown(PropertyDescriptor descr)  // determine whether or not to display specific properties
        {
            List<string> hidden = new List<string>()
                      {
                          "live",
                          "alarms",
                          "data logging"
                      };
            
            if (hidden.Contains(descr.Category.ToLower())) { return false; }
            if (descr.Name.Equals("CompoundId"))  { return FormatType != CANDefinitionType.Simple; }
            if (descr.Name.Equals("Id")) { return FormatType != CANDefinitionType.OBD2; }
            if (descr.Name.Equals("Obd2Interval")) { return FormatType == CANDefinitionType.OBD2; }
            if (descr.Name.Equals("Obd2ServiceMode")) { return false; }
            return true;
        }

        #endregion saveTable and loadTable

    }

    #endregion CANDefinition
}
