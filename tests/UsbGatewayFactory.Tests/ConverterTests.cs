/*
 * Table-driven xUnit checks of the Converter rules for each DataFormat: decoding a raw reading to
 * a number, formatting it as display text, and encoding a decoded number back to the same raw
 * value. A separate fact checks how SensorStruct sorts a sensor into absent, unplugged or active
 * from its Type, Format and Value, and which tooltip and icon name it then reports.
 */
using System.Globalization;
using ClassesUsb;
using Xunit;

namespace UsbGatewayFactory.Tests
{
    public class ConverterTests
    {
        [Theory]
        [InlineData(DataFormat.TEMP_M100_P309, 1200u, 20.0, "T 20.0°C")]
        [InlineData(DataFormat.TEMP_M100_P309, 5u, -273.15, "T -273.1°C")]
        [InlineData(DataFormat.RHUM_0_100, 555u, 55.5, "H 55.5%")]
        [InlineData(DataFormat.VOLT_10mV, 301u, 3.01, "V 3.0V")]
        [InlineData(DataFormat.AC_CURR_0_10A, 123u, 1230.0, "A 1230mA")]
        [InlineData(DataFormat.TEMP16_M202_P453, 22750u, 25.5, "T 25.50°C")]
        [InlineData(DataFormat.TEMP16_M202_P453, 0u, -273.15, "T -273.15°C")]
        [InlineData(DataFormat.TEMP15_M202_P453, 11350u, 25.0, "T 25.00°C")]
        [InlineData(DataFormat.RAW_THERM_YSI, 700u, 700.0, "? 700")]
        public void DecodesAndFormatsEachRule(DataFormat format, uint raw, double value, string text)
        {
            // Makes the expected text independent of the machine's culture: "T 20.0°C" needs a dot
            // as the decimal separator, and a comma culture would break the match.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // The values are compared to 2 decimal places. Both temperature rules have a row where
            // a low raw value (5 or 0) decodes to -273.15.
            Assert.Equal(value, Converter.DecodeValue(format, raw), 2);
            Assert.Equal(text, Converter.FormatValueText(format, raw));
        }

        [Theory]
        [InlineData(DataFormat.TEMP_M100_P309, 1200u)]
        [InlineData(DataFormat.RHUM_0_100, 555u)]
        [InlineData(DataFormat.VOLT_10mV, 301u)]
        [InlineData(DataFormat.AC_CURR_0_10A, 123u)]
        [InlineData(DataFormat.TEMP16_M202_P453, 22750u)]
        [InlineData(DataFormat.TEMP15_M202_P453, 11350u)]
        public void EncodeValueInvertsDecodeValue(DataFormat format, uint raw)
        {
            // Only the invertible rows are used: RAW_THERM_YSI and the -273.15 rows are left out.
            // The decoded double has to come back as exactly the raw number.
            Assert.Equal((int)raw, Converter.EncodeValue(format, Converter.DecodeValue(format, raw)));
        }

        [Fact]
        public void SensorIsAbsentUnpluggedOrActive()
        {
            // A Disabled type with NoSensor counts as no sensor at all, so it is neither present
            // nor active.
            var absent = new SensorStruct { Type = SensorType.Disabled, Format = DataFormat.NoSensor, Value = 0 };
            Assert.False(absent.isExist);
            Assert.False(absent.isActive);

            // A present sensor whose Value is 0 is treated as unplugged: it is not active and
            // shows the disabled icon.
            var unplugged = new SensorStruct { Type = SensorType.Temperature, Format = DataFormat.TEMP_M100_P309, Value = 0 };
            Assert.True(unplugged.isExist);
            Assert.False(unplugged.isActive);
            Assert.Equal("Sensor Unplugged!", unplugged.iconTooltip);
            Assert.Equal("sensor_temperature_disabled_gif", unplugged.icon);

            var active = new SensorStruct { Type = SensorType.Temperature, Format = DataFormat.TEMP_M100_P309, Value = 1200 };
            Assert.True(active.isActive);
            Assert.Equal("Temperature Sensor", active.iconTooltip);
            Assert.Equal("sensor_temperature", active.icon);
            // The 16- and 15-bit temperature formats take the same icon as TEMP_M100_P309 when
            // their values are in range.
            Assert.Equal("sensor_temperature", new SensorStruct { Type = SensorType.Temperature, Format = DataFormat.TEMP16_M202_P453, Value = 22750 }.icon);
            Assert.Equal("sensor_temperature", new SensorStruct { Type = SensorType.Temperature, Format = DataFormat.TEMP15_M202_P453, Value = 11350 }.icon);
        }
    }
}
