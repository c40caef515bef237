/*
 * Supplies the choices for ADCDefinition.Usage, which names this converter in its TypeConverter
 * attribute. When the grid opens the drop-down it calls GetStandardValues, passing the channel
 * being edited as context.Instance, and the list returned depends on that channel's ChannelType. A
 * value picked from the list is then stored through the Usage setter, and PropertyShown uses it to
 * decide which sections stay visible.
 */
using System.ComponentModel;

namespace Zenretia.Config
{
    /// <summary>
    /// Restricts the Usage drop-down to the uses each analogue channel supports; ADC6 can only be
    /// supply voltage.
    /// </summary>
    public class eUsageTypeConverter : EnumConverter
    {
        /// <summary>
        /// Passing eUsageType to the base lets EnumConverter handle conversion between values and
        /// their names, so this class only narrows which values are offered.
        /// </summary>
        public eUsageTypeConverter()
            : base(typeof(eUsageType))
		{}

	    /// <summary>
	    /// Expects the grid to be editing an ADCDefinition; any other instance makes adc null and
	    /// throws on the next line.
	    /// </summary>
	    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ADCDefinition adc = context.Instance as ADCDefinition;
            eChannelType ct = adc.ChannelType;
            switch (ct)
            {
                // ADC1 is the only channel offered Gear_position, which the Usage setter answers
                // by fixing the display range at 0 to 1023.
                case eChannelType.ADC1:
                    return new System.ComponentModel.TypeConverter.StandardValuesCollection(
                       new eUsageType[] {eUsageType.Not_used ,
                       eUsageType.Analogue,eUsageType.Gear_position,
                       eUsageType.Tacho,eUsageType.Counter,eUsageType.Frequency,
                       eUsageType.Interval,eUsageType.WheelSpeed });

                case eChannelType.ADC2:
                    return new TypeConverter.StandardValuesCollection(
                       new eUsageType[] {eUsageType.Not_used ,
                       eUsageType.Analogue,eUsageType.Tacho,eUsageType.Counter,
                       eUsageType.Frequency,eUsageType.Interval,
                       eUsageType.WheelSpeed });
                // ADC3 and ADC4 share one list; they and ADC5 are the only channels offered
                // Digital and the two button uses.
                case eChannelType.ADC3:
                case eChannelType.ADC4:
                    return new TypeConverter.StandardValuesCollection(
                        new eUsageType[] {eUsageType.Not_used ,
                        eUsageType.Analogue,eUsageType.Digital,eUsageType.Tacho,
                        eUsageType.Counter,eUsageType.Frequency,eUsageType.Interval,
                        eUsageType.WheelSpeed,eUsageType.Alarm_button,eUsageType.Page_button});

                case eChannelType.ADC5:
                    return new TypeConverter.StandardValuesCollection(
                        new eUsageType[] { eUsageType.Not_used ,
                        eUsageType.Analogue,eUsageType.Digital,
                        eUsageType.Alarm_button,eUsageType.Page_button});
                // For ADC6, PropertyShown hides display limits, tacho and scaling without looking
                // at Usage, so this single choice changes nothing in the grid.
                case eChannelType.ADC6:
                    return new TypeConverter.StandardValuesCollection(
                        new eUsageType[] { eUsageType.Supply_voltage });
                // Channels outside ADC1 to ADC6 offer Off only.
                default:
                    return new TypeConverter.StandardValuesCollection(
                        new eUsageType[] { eUsageType.Not_used });
               }
        }
    }
}
