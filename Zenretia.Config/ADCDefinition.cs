/*
 * Holds the configuration and live reading for one analogue input channel, extending the base
 * channel with a usage type and a scale range plus curve. GetBinary and FromBinary extend the base
 * 50-byte record with a usage byte, a filler byte and then the colour-condition records. Process
 * takes a raw ADC count, scales it for ADC6 channels, rounds it and updates Current only when the
 * change exceeds Hysteresis, then calls Recalculate. PropertyShown decides from ChannelType and
 * Usage which property-grid categories or properties are hidden.
 */
using System.ComponentModel;
using Utilities;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Resources;
using System.IO;
using OrderedPropertyGrid;

namespace Zenretia.Config
{
    [Serializable]
       public class ADCDefinition : ChannelDefinition 
    {
        protected eUsageType usage;
        protected float minScale;
        protected float maxScale;


        [PropertyOrder(1)]
        [Description("Input used as...")]
        [TypeConverter(typeof(eUsageTypeConverter))]
        [Category(" Identification")]
        public eUsageType Usage
        {
            get { return usage; }
            // Choosing Gear_position forces the display limits to 0..1023 and two decimal places
            // through the base setters; every other usage leaves those values as they were.
            set { usage = value;
                if (value == eUsageType.Gear_position)
                {
                    MinimumValue = 0;
                    MaximumValue = 1023;
                    DecimalPlaces = 2;
                }
            }
        }
        [PropertyOrder(0)]
        [DisplayName("Scale Curve")]
        [Description("Non-linear scale curve")]
        [Editor(typeof(ScaleCurveEditor), typeof(UITypeEditor))]
        [Category("Scaling")]
        public ScaleCurve Curve { get; set; }

        [Category("Scaling")]
        [PropertyOrder(1)]
        [Description("Minimum Calibrated Value")]
        [DisplayName("Min Cal Value")]
        public float MinScale
        {
            get { return minScale; }
            set
            {
                // The backing field is stored even when there is no curve, and the new minimum is
                // then passed to the curve if one exists.
                minScale = value;
                if (Curve != null)
                {
                    Curve.LimitMin(minScale);
                }
            }
        }

        [PropertyOrder(2)]
        [DisplayName("Max Cal Value")]
        [Category("Scaling")]
        [Description("Maximum Calibrated Value")]
        public float MaxScale
        {
            get { return maxScale; }
            set
            {
                // Same pattern as MinScale: the field is always stored and the new maximum is
                // passed to the curve only if one exists.
                maxScale = value;
                if (Curve != null)
                {
                    Curve.LimitMax(maxScale);
                }
            }
        }

        public ADCDefinition()
        {
            // Usage goes through its setter, but Analogue changes no limits. maxScale is assigned
            // to the field directly, so Curve.LimitMax is not called here, and minScale stays 0.
            Usage = eUsageType.Analogue;
            Curve = new ScaleCurve();
            maxScale = 100;
        }


        /// <summary>
        /// Makes a deep copy by a round trip through XmlSerializer, so properties marked XmlIgnore
        /// (the live values) are not copied.
        /// </summary>
        public override ChannelDefinition Clone()
        {
            MemoryStream str = new MemoryStream();
            XmlSerializer ser = new XmlSerializer(typeof(ADCDefinition));
            ser.Serialize(str, this);
            str.Seek(0, SeekOrigin.Begin);
            return (ADCDefinition)ser.Deserialize(str);
        }

        public override void GetBinary(BinaryWriter wr)
        {
            base.GetBinary(wr);
            // The usage byte lands at offset 50, right after the 50 bytes written by the base, and
            // the filler keeps the record at an even length. The condition records follow in the
            // same order that FromBinary reads them.
            wr.Write((byte)Usage);//50
            wr.Write((byte)0);//51 filler

            Conditions.GetBinary(wr);
            wr.Flush();
        }

        /// <summary>
        /// The channel type byte is not read here, because the base FromBinary starts at the
        /// decimal-places byte. The caller must consume the first byte and pass it in as typ.
        /// </summary>
        public static ADCDefinition FromBinary(eChannelType typ, BinaryReader br)
        {
            ADCDefinition c = new ADCDefinition();
            c.ChannelType = typ;
            c.FromBinary(br);
          
            c.Usage = (eUsageType)br.ReadByte();
            br.ReadByte();//1 byte filler to keep byte alignment at 2
            // The base FromBinary added one blank item per stored condition. This loop fills each
            // item from the stream, after the usage and filler bytes, matching the order GetBinary
            // writes them.
            foreach (ConditionalColourItem item in c.Conditions)
            {
                item.FromBinary(br);
            }
            return c;
        }

        public void Process(ushort adcValue)
        {
            Raw = adcValue;
            float f;
            if (ChannelType == eChannelType.ADC6)
            {
                // ADC6 applies a linear conversion to the count. For example, a count of 1000
                // gives 1000 × 0.0278 − 0.2 = 27.6.
                f = adcValue * 0.0278f - 0.2f;
            }
            else
            {
                f=adcValue;
            }
            f = Utilities.Utilities.roundedValue(f, DecimalPlaces);
            // Raw has already been updated, so only Current is held back. With Current 20.0 and
            // Hysteresis 0.5, a new value of 20.4 is ignored and 20.6 is taken. With Hysteresis 0,
            // any change is taken.
            float dif = Math.Abs(f - Current);
            if (dif > Hysteresis)
            {
                Current = f;
                Recalculate();
            }
        }

        public bool PropertyShown(PropertyDescriptor descr)
        {
            // Entries are lower-case category or property names. Live, alarms and data logging are
            // hidden for every channel, and ADC6 channels hide further categories whatever their
            // Usage.
            List<string> hidden = new List<string>() { "live", "alarms", "data logging" };
            if (ChannelType == eChannelType.ADC6)
            {
                hidden.Add("display limits");
                hidden.Add("tacho");
                hidden.Add("scaling");
            }
            else
            {
                switch (Usage)
                {
                    case eUsageType.Analogue:
                        hidden.Add("tacho");
                        break;
                    case eUsageType.Digital:
                        hidden.Add("tacho");
                        hidden.Add("scaling");
                        break;
                    case eUsageType.Gear_position:
                        hidden.Add("tacho");
                        hidden.Add("alarms");
                        hidden.Add("scaling");
                        hidden.Add("display limits");
                        break;
                    case eUsageType.Tacho:
                    case eUsageType.Counter:
                    case eUsageType.Frequency:
                    case eUsageType.Interval:
                    case eUsageType.WheelSpeed:
                        hidden.Add("scaling");
                        break;
                    case eUsageType.Supply_voltage:
                        hidden.Add("tacho");
                        hidden.Add("scaling");
                        break;
                    case eUsageType.Page_button:
                    case eUsageType.Alarm_button:
                        hidden.Add("alarms");
                        hidden.Add("tacho");
                        hidden.Add("scaling");
                        hidden.Add("display");
                        hidden.Add("display limits");
                        break;
                    default:
                        hidden.Add("alarms");
                        hidden.Add("display");
                        hidden.Add("display limits");
                        hidden.Add("tacho");
                        hidden.Add("scaling");
                        break;
                }
            }
            // A property is hidden if either its category or its own name is in the list.
            // Duplicate entries, such as alarms for Gear_position, do no harm because only
            // Contains is checked.
            if (hidden.Contains(descr.Category.ToLower()) || hidden.Contains(descr.Name.ToLower()))
            {
                return false;
            }
            return true;
        }
   }
}
