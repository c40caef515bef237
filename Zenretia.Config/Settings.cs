/*
 * Declares a Settings class holding two static display switches, plus enums naming the
 * configuration choices for inputs, CAN bus and transmit layout, sensor sources, logging, display
 * and alarm tests. Settings has no instance state.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Utilities;

namespace Zenretia.Config
{
    public class Settings
    {
        /// <summary>
        /// Being static, these belong to the type rather than to any Settings object, so creating
        /// or XML-serializing an instance neither sets nor carries them.
        /// </summary>
        public static bool CANIdsAsHex;
        public static bool ShowRawADC;

        /// <summary>Dummy constructor</summary>
        public Settings()
        {
        }
    }

    #region Flags enums

    /// <summary>
    /// The values are sequential codes rather than single bits, so OR-ing members yields other
    /// members: Analogue | Digital gives 0x03, which is Tacho.
    /// </summary>
    [Flags]
    public enum eUsageType
    {
        Not_used = 0x00,
        Analogue = 0x01,
        Digital = 0x02,
        Tacho = 0x03,
        Counter = 0x04,
        Frequency = 0x05,
        Interval = 0x06,
        WheelSpeed = 0x07,
        Gear_position = 0x08,
        Supply_voltage = 0x09,
        Page_button = 0x0A,
        Alarm_button = 0x0B,
    };
    #endregion
    #region Other enums

    public enum CANTransmitByteOrder
    {
        Motorola,
        Intel
    }

    public enum CANTransmitFieldSpecial
    {
        /// <summary>
        /// Explicit values 99, 100 and 101.
        /// </summary>
        Alarm = 99,
        GearSensorMV = 100,
        Constant = 101
    }

    /// <summary>
    /// Numbering starts at 3, so _20Hz is 4, _50Hz is 5 and _100Hz is 6; the stored number is not
    /// the rate.
    /// </summary>
    public enum CANTransmitInterval
    {
        _10Hz = 3,
        _20Hz,
        _50Hz,
        _100Hz
    }

    public enum eAuxUsage
    {
        None,
        Alarm,
        Channel_Comparison,
    }

    public enum eCanBusSpeed
    {
        _125_kb,
        _250_kb,
        _500_kb,
        _1_Mb,
    }

    public enum eChannelType
    {
        EngineSpeed,
        GroundSpeed,
        EngineOilTemperature,
        EngineCoolantTemperature,
        ManifoldAbsolutePressure,
        InletAirTemperature,
        GearboxOilTemperature,
        GearNumber,
        ThrottlePosition,
        EngineOilPressure,
        FuelPressure,
        Lambda,
        Custom1,
        Custom2,
        Custom3,
        Custom4,
        Custom5,
        Custom6,
        Custom7,
        Custom8,
        Custom9,
        Custom10,
        ADC1,
        ADC2,
        ADC3,
        ADC4,
        ADC5,
        ADC6,
        /// <summary>
        /// Counting on from EngineSpeed at 0, Max is 28, then Aux1 is 29 through AlarmAcked at 32;
        /// Odometer jumps to 102, Trip is 103 and Unassigned is 127.
        /// </summary>
        Max,
        Aux1,
        Aux2,
        AlarmPresent,
        AlarmAcked,
        Odometer = 102,
        Trip,
        Unassigned = 127
    }

    public enum eEngineSpeedType
    {
        CAN,
        Onboard_Tacho,
    }

    public enum eGearSensorType
    {
        CAN,
        Onboard_ADC,
        Calculated,
    }

    public enum eGroundSpeedType
    {
        CAN,
        Onboard_Sensor,
    }

    public enum eJoiner
    {
        Unused,
        Or,
        And,
    }

    public enum eLogSpeed
    {
        _10_Hz,
        _20_Hz,
        _50_Hz
    }

    public enum eOrientation
    {
        Portrait,
        Landscape,
    }

    public enum eSpeedUnits
    {
        mph,
        Kph,
    }

    public enum eTestType
    {
        EqualTo,
        NotEqualTo,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo
    }

    /// <summary>
    /// Reverse is 0 and Neutral is 1, so forward gear n has value n + 1, e.g. _3rd is 4.
    /// </summary>
    public enum GearNumber
    {
        Reverse,
        Neutral,
        _1st,
        _2nd,
        _3rd,
        _4th,
        _5th,
        _6th,
        _7th,
        _8th,
    }

    #endregion // Other enums
}
