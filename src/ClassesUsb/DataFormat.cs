/*
 * Two code lists for sensors: DataFormat says how a raw reading is scaled, and SensorType says
 * what kind of sensor a channel is; each has its own numbering.
 */
using System.Linq;
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum DataFormat
    {
        [Description("No Sensor")]                              NoSensor            = 0x00,
        /// <summary>
        /// Per its description, a raw value counts 10 mV steps, so a reading of 1234 stands for
        /// 12.34 V.
        /// </summary>
        [Description("Voltage in 10mV increments, range from 0 to 40.96 V")]   VOLT_10mV           = 0x01,
        [Description("Absolute temperature in 0.1C increments; 0 is -100C, 0x0FFF is +309.6 C")]TEMP_M100_P309     = 0x02,
        [Description("Temperature compensated relative humidity in 0.1% increments")]           RHUM_0_100          = 0x03,
        [Description("AC current from 0 to 10A in 10mA steps")]                 AC_CURR_0_10A       = 0x04,
        [Description("Relative coductivity of liquid, from 0% to 100% in 0.1% steps, valid range 0.1%..99.9%")]LIQUID_0_100        = 0x05,
        /// <summary>
        /// Values switch from hex to decimal here; 6 and 7 follow 0x05, then the list jumps to 0x80
        /// and 0xFF.
        /// </summary>
        [Description("16-bit absolute temperature in 0.01C increments; 1 is -201.99C, 0xFFFE is +453.34 C")]TEMP16_M202_P453    = 6,
        [Description("15-bit absolute temperature in 0.02C increments; 1 is -201.98C, 0xFFFE is +453.34 C")]TEMP15_M202_P453    = 7,
        [Description("Raw 10-bit data from half bridge with 2.49 kOhm resistor")]               RAW_THERM_YSI       = 0x80,
        /// <summary>
        /// NoSensor (0) and NoSensorFF (0xFF) both mean no sensor, so a check for an absent sensor
        /// must test both.
        /// </summary>
        [Description("No Sensor (FF)")]                                         NoSensorFF          = 0xFF
    }

    public enum SensorType
    {
        /// <summary>
        /// Disabled is 0 and so the default; WrongReport at 0xFF marks a bad report rather than a
        /// sensor kind.
        /// </summary>
        [Description("Disabled")]            Disabled        = 0x00,
        [Description("Battery")]             Battery         = 0x01,
        [Description("Temperature")]         Temperature     = 0x02,
        [Description("Temperature Ext")]     TemperatureAux  = 0x03,
        [Description("Humidity")]            Humidity        = 0x04,
        [Description("Humidity Ext")]        HumidityAux     = 0x05,
        [Description("Current Sensor")]      Current         = 0x06,
        [Description("Liquid Sensor")]       Liquid          = 0x07,
        [Description("PT100 Temperature Sensor")]PT100Temp   = 0x08,
        [Description("Wrong Report")]        WrongReport     = 0xFF
    }
}
