/*
 * Converts between raw sensor readings and physical values, and wraps one reported sensor reading
 * in SensorStruct. Converter.EncodeValue scales a value into the integer form for a DataFormat,
 * and DecodeValue reverses it. FormatValueText builds a short labelled string from the decoded
 * value. SensorStruct exposes that text, plus presence and activity flags and icon and tooltip
 * names derived from Type, Format and Value. RF_Reports holds a report period and a flag tagged
 * with bit-level codings.
 */
using System;
using Serializer;

namespace ClassesUsb
{
    public static class Converter
    {
        /// <summary>
        /// Casts truncate toward zero, except for VOLT_10mV, which rounds first. For example, 25.37
        /// in TEMP_M100_P309 gives (25.37+100)*10 = 1253.7, stored as 1253, while 3.456 in
        /// VOLT_10mV gives Math.Round(345.6) = 346. A format not listed truncates the value itself.
        /// </summary>
        public static Int32 EncodeValue(DataFormat format, Double value)
        {
            switch (format)
            {
                case DataFormat.TEMP_M100_P309:
                    return (Int32)((value + 100.0) * 10);
                case DataFormat.RHUM_0_100:
                    return (Int32)(value * 10);
                case DataFormat.VOLT_10mV:
                    return (Int32)Math.Round(value * 100);
                // Divides by 10 where decoding multiplies by 10, so 1234 encodes to 123 and
                // decodes back as 1230; the last digit is lost.
                case DataFormat.AC_CURR_0_10A:
                    return (Int32)(value / 10.0);
                case DataFormat.LIQUID_0_100:
                    return (Int32)(value * 10);
                // The 16 and 15 variants share the +202 offset but use steps of 0.01 and 0.02. For
                // example, 25.5 encodes to 22750 in TEMP16 and to 11375 in TEMP15.
                case DataFormat.TEMP16_M202_P453:
                    return (Int32)((value + 202.00) * 100);
                case DataFormat.TEMP15_M202_P453:
                    return (Int32)((value + 202.00) * 50);
                default:
                    break;
            }
            return (Int32)value;
        }

        /// <summary>
        /// Reverses EncodeValue apart from truncation, and adds a zero-reading rule for each
        /// temperature format. Several branches compute in Single before widening to double, so a
        /// result can differ from the exact decimal in its late digits.
        /// </summary>
        public static double DecodeValue(DataFormat format, UInt32 rawValue)
        {
            switch (format)
            {
                case DataFormat.TEMP_M100_P309:
                    Double result = (Single)rawValue / 10.0f - 100f;
                    // Raw values up to 10 decode to -99 or below and are replaced by -273.15. Raw
                    // 0 gives -100 and raw 10 gives -99, so both become -273.15, while raw 11
                    // gives -98.9.
                    if (result <= -99)
                    {
                        result = -273.15f; 
                    }
                    return result;
                case DataFormat.RHUM_0_100:
                    return (Single)rawValue / 10.0f;
                case DataFormat.VOLT_10mV:
                    return (Single)rawValue / 100f;
                case DataFormat.AC_CURR_0_10A:
                    return (Single)rawValue * 10.0f;
                case DataFormat.LIQUID_0_100:
                    return (Single)rawValue / 10.0f;
                case DataFormat.TEMP16_M202_P453:
                    // Only a raw value of exactly zero becomes -273.15; raw 1 decodes to
                    // (1-20200)/100 = -201.99.
                    if (rawValue == 0) { return -273.15f; }
                    return ((Double)rawValue - 20200) / 100;
                case DataFormat.TEMP15_M202_P453:
                    if (rawValue == 0) { return -273.15f; }
                    // Raw 11375 doubles to 22750, then (22750-20200)/100 = 25.5.
                    return (( (Double)rawValue * 2) - 20200) / 100;
                default:
                    break;
            }
            return (Double)rawValue;
        }
        /// <summary>
        /// String.Format is called without a format provider, so it uses the current culture and
        /// the decimal separator follows system settings. A format not listed falls back to "? "
        /// plus the decoded value, which for such formats is the raw value unchanged.
        /// </summary>
        public static string FormatValueText(DataFormat format, UInt32 rawValue)
        {
            switch (format)
            {
                case DataFormat.VOLT_10mV:
                    return String.Format("V {0:0.0}V", DecodeValue(format, rawValue));
                case DataFormat.TEMP_M100_P309:
                    return String.Format("T {0:0.0}°C", DecodeValue(format, rawValue));
                case DataFormat.TEMP16_M202_P453:
                case DataFormat.TEMP15_M202_P453:
                    return String.Format("T {0:0.00}°C", DecodeValue(format, rawValue));
                case DataFormat.RHUM_0_100:
                    return String.Format("H {0:0.0}%", DecodeValue(format, rawValue));
                // No format specifier, so the value prints with default double formatting, such as
                // 1230.
                case DataFormat.AC_CURR_0_10A:
                    return String.Format("A {0}mA", DecodeValue(format, rawValue));
                case DataFormat.LIQUID_0_100:
                    return String.Format("L {0:0.0}%", DecodeValue(format, rawValue));
                default:
                    break;
            }
            return String.Format("? {0}", DecodeValue(format, rawValue));
        }
    }
    /// <summary>
    /// Tagged properties run Type, Format, Value, Period. FormatedValue sits between Value and
    /// Period but has no SerializedType tag and is computed from Format and Value.
    /// </summary>
    public class SensorStruct : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public SensorType Type { get; set; }
        [SerializedType(Coding.Byte)]
        public DataFormat Format { get; set;}
        [SerializedType(Coding.Integer2)]
        public UInt32 Value { get; set; }

        public String FormatedValue { get { return Converter.FormatValueText(Format, Value); } }
        [SerializedType(Coding.Byte)]
        public MeasurementPeriod Period { get; set; }

        /// <summary>
        /// Only SensorType.Disabled counts as absent; any other type counts as existing.
        /// </summary>
        public bool isExist
        {
            get
            {
                if(Type == SensorType.Disabled)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// A sensor that exists but reads raw 0 counts as inactive, so the icon and tooltip treat
        /// it as unplugged. For TEMP16 and TEMP15, raw 0 is also the reading that DecodeValue turns
        /// into -273.15.
        /// </summary>
        public bool isActive
        {
            get
            {
                if (!isExist) return false;
                if (Value == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// Chooses the text by Format, not by Type. Any inactive sensor yields "Sensor Unplugged!",
        /// including one whose Type is Disabled.
        /// </summary>
        public string iconTooltip
        {
            get
            {
                switch(Format)
                {
                    case DataFormat.TEMP_M100_P309:
                    case DataFormat.TEMP16_M202_P453:
                    case DataFormat.TEMP15_M202_P453:
                        if (isActive)
                            return "Temperature Sensor";
                        return "Sensor Unplugged!";
                    case DataFormat.RHUM_0_100:
                        if (isActive)
                            return "Humidity Sensor";
                        return "Sensor Unplugged!";
                    case DataFormat.AC_CURR_0_10A:
                        if(isActive)
                            return "AC Current Sensor";
                        return "Sensor Unplugged!";
                    case DataFormat.LIQUID_0_100:
                        if (isActive)
                            return "Liquid Sensor";
                        return "Sensor Unplugged!";
                    default:
                        if(isActive)
                            return "Unknown Sensor";
                        return "Sensor Unplugged!";
                }
            }
        }

        /// <summary>
        /// Each format has an active image name and a disabled one ending in _disabled_gif;
        /// isActive chooses between them.
        /// </summary>
        public string icon
        {
            get
            {
                switch (Format)
                {
                    case DataFormat.TEMP_M100_P309:
                    case DataFormat.TEMP16_M202_P453:
                    case DataFormat.TEMP15_M202_P453:
                        if (isActive)
                            return "sensor_temperature";
                        return "sensor_temperature_disabled_gif";
                    case DataFormat.RHUM_0_100:
                        if (isActive)
                            return "sensor_humidity";
                        return "sensor_humidity_disabled_gif";
                    case DataFormat.AC_CURR_0_10A:
                        if (isActive)
                            return "sensor_current";
                        return "sensor_current_disabled_gif";
                    case DataFormat.LIQUID_0_100:
                        if (isActive)
                            return "sensor_liquid";
                        return "sensor_liquid_disabled_gif";
                    default:
                        if (isActive)
                            return "sensor_unknown";
                        return "sensor_unknown_disabled_gif";
                }
            }
        }
    }
    /// <summary>
    /// The only struct here tagged with Bits4, Bits3 and BooleanBit instead of whole-byte codings.
    /// Nothing in this code reads Reserved.
    /// </summary>
    public class RF_Reports : SerializedStuct
    {
        [SerializedType(Coding.Bits4)]
        public MeasurementPeriod ReportPeriod { get; set; }
        [SerializedType(Coding.Bits3)]
        public Byte Reserved { get; set; }
        [SerializedType(Coding.BooleanBit)]
        public bool IsDatalogReportEnabled { get; set; }
    }
}
