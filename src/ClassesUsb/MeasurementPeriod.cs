/*
 * Logging-period codes carried as one byte by FLD_SNS1_PER to FLD_SNS3_PER. A code is an index,
 * not a time: _1_Min is 7, not 60. Code 0 means the sensor is not logged, and names begin with an
 * underscore since identifiers cannot start with a digit.
 */
using System.ComponentModel;
using System.Resources;

namespace ClassesUsb
{
    public enum MeasurementPeriod
    {
        [Description("Sensor Is Not Logged")] SensorIsNotLogged =  0,
        [Description("1 Sec")]  _1_Sec  =  1,
        [Description("2 Sec")]  _2_Sec  =  2,
        [Description("5 Sec")]  _5_Sec  =  3,
        [Description("10 Sec")] _10_Sec =  4,
        [Description("15 Sec")] _15_Sec =  5,
        [Description("30 Sec")] _30_Sec =  6,
        [Description("1 Min")]  _1_Min  =  7,
        [Description("2 Min")]  _2_Min  =  8,
        [Description("5 Min")]  _5_Min  =  9,
        [Description("10 Min")] _10_Min = 10,
        [Description("15 Min")] _15_Min = 11,
        [Description("30 Min")] _30_Min = 12,
        [Description("1 Hour")] _1_Hour = 13,
        [Description("2 Hours")]_2_Hours= 14,
        [Description("6 Hours")]_6_Hours= 15
    }
}
