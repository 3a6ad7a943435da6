/*
 * Codes for what an alarm watches: 0 to 3 name the battery and the three sensors, while 0x20 and
 * 0x21 name values derived from sensors 1 and 2.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum AlarmSource
    {
        [Description("Battery")]                Battery                  = 0,
        [Description("Sensor 1")]               Sensor1                  = 1,
        [Description("Sensor 2")]               Sensor2                  = 2,
        [Description("Sensor 3")]               Sensor3                  = 3,
        [Description("Sensor 1-2 Diff")]        SensorsDiff              = 0x20,
        [Description("Sensor |1-2| Abs Diff")]  SensorsAbsDiff           = 0x21
    }
}
