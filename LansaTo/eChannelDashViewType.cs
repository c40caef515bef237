/*
 * Numbers the data channels from 0 in order, so each value is an index into per-channel lists. Max
 * comes just after the last channel and gives their count and loop bound. Unassigned sits at 127,
 * outside that range.
 */
namespace LansaTo
{
    public enum eChannelDashViewType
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
        Lamda,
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
        Aux1,
        Aux2,
        AlarmPresent,
        AlarmAcked,
        Max,
        Unassigned = 127        // Don't change this
    }
}
