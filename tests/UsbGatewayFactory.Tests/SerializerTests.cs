/*
 * Checks the attribute-driven SerializedStuct coding against fixed hex. The cases cover command
 * and serial encoding, bit fields sharing a byte, reserved and length-prefixed parts, nested
 * structs and arrays of structs, optional trailing fields, the text dump of Serializer.toString,
 * and dictionary-coded batch replies. Each case either builds a struct and compares its hex, or
 * parses hex and checks the fields it reads back.
 */
using System;
using System.Collections.Generic;
using ClassesUsb;
using Serializer;
using Xunit;

namespace UsbGatewayFactory.Tests
{
    public class SerializerTests
    {
        static readonly DateTime Time = new DateTime(2026, 12, 10, 8, 30, 0, DateTimeKind.Utc); // 30CA9A88

        [Fact]
        public void EncodesLoggerCommand()
        {
            // The 3-byte serial 0x123456 is written high byte first, straight after the command
            // bytes 5100.
            Assert.Equal("5100123456", new GetNodeRevisionRequest { NodeSerialID = 0x123456 }.ToString());
        }

        [Fact]
        public void PacksBitsFromTheLowBitUpAndReadsThemBack()
        {
            var preprocessor = new Preprocessor
            {
                Source = AlarmSource.SensorsDiff, Threshold = 0x1234, Grace = Grace._10_Min,
                GraceCumulative = CumulativeGrace.UserDefined, Comparison = Comparison.GreaterThan
            };
            // Threshold 0x1234 shows up as the middle bytes, high byte first. The outer bytes hold
            // Source and the Grace, GraceCumulative and Comparison bits packed together.
            Assert.Equal("201234C4", preprocessor.ToString());

            // Parsing the same hex gives every field back, and the reserved bit reads as false.
            var read = SerializedStuct.fromString<Preprocessor>("201234C4");
            Assert.Equal(AlarmSource.SensorsDiff, read.Source);
            Assert.Equal(0x1234u, read.Threshold);
            Assert.Equal(Grace._10_Min, read.Grace);
            Assert.False(read.Reserved2);
            Assert.Equal(CumulativeGrace.UserDefined, read.GraceCumulative);
            Assert.Equal(Comparison.GreaterThan, read.Comparison);
        }

        [Fact]
        public void WritesReservedPartsAsZerosAndLengthPrefixedParts()
        {
            var request = new ReadSecurityBatchRequest
            {
                NodeSerialID = 0x123456, RFPower = ClassesUsb.Range.High, WakeupDiration = 4, DomPass = DomPass.Password,
                DomainOrPassword = 0xAABBCCDD, BatchNumber = 1, WkpRtrLim = 2, NumberOfRetries = 3, InfoTimeStamp = Time,
                ReplyDescriptors = new[] { BatchFields.FLD_SNS1_DESCR, BatchFields.FLD_BVOLT }
            };
            // The password AABBCCDD is followed by 01 02 03 for BatchNumber, WkpRtrLim and
            // NumberOfRetries, then the time stamp. Next come zero-filled reserved parts of 4, 20
            // and 4 bytes. The ReplyDescriptors follow as a count 02 and their codes 0E and 0A,
            // the same codes that key the batch reply in the last test.
            Assert.Equal("4500123456100401AABBCCDD010203" + "30CA9A88" + "00000000" + new string('0', 40) + "00000000"
                + "020E0A" + "050E3F", request.ToString());

            // OwnerID 0x102 ends the message as 0102, high byte first.
            Assert.Equal("0C010100000000040000000000000000000102", new WriteGatewayOwnerRequest { OwnerID = 0x102 }.ToString());
        }

        [Fact]
        public void DecodesNestedStructsBitsAndDates()
        {
            // Bvolt 0BB8 gives 3000 and Pages 0010 gives 16. Each sensor takes five bytes, and an
            // all-zero third sensor reads as not present. The all-zero trailing InfoTimeStamp
            // decodes to default(DateTime).
            var answer = SerializedStuct.fromString<GetNodeStatusAnswer>(
                "40" + "01" + "0BB8" + "020204B00D" + "040302260D" + "0000000000" + "0010" + "83" + "30CA9A88" + "00000000");

            Assert.Equal(RSSI.RSSI_64, answer.RSSI);
            Assert.Equal(3000u, answer.Bvolt);
            Assert.Equal(SensorType.Temperature, answer.Sensor1.Type);
            Assert.Equal(1200u, answer.Sensor1.Value);
            Assert.Equal(MeasurementPeriod._1_Hour, answer.Sensor1.Period);
            Assert.Equal(DataFormat.RHUM_0_100, answer.Sensor2.Format);
            Assert.False(answer.Sensor3.isExist);
            Assert.Equal(16u, answer.Pages);
            Assert.Equal(MeasurementPeriod._5_Sec, answer.ReportDescription.ReportPeriod);
            Assert.True(answer.ReportDescription.IsDatalogReportEnabled);
            // The value is compared in UTC, so the result does not depend on the local time zone.
            Assert.Equal(Time, answer.NodeTime.ToUniversalTime());
            Assert.Equal(default(DateTime), answer.InfoTimeStamp);
        }

        [Fact]
        public void DecodesArrayOfStructs()
        {
            // After the header bytes, the count 02 is followed by two alarm entries. Each entry
            // ends with its 3-byte serial, high byte first.
            var answer = SerializedStuct.fromString<GetRFTStatusAnswer>("05" + "01" + "07" + "40" + "80" + "02"
                + "06" + "39" + "01" + "123456" + "06" + "00" + "02" + "654321");

            Assert.Equal(Script.LISTEN_SCR, answer.Script);
            Assert.True(answer.IsSnifferModeEnabled);
            Assert.Equal(RSSI.RSSI_128, answer.LastRSSI);
            Assert.Equal(2, answer.Alarms.Length);
            Assert.Equal(3, answer.Alarms[0].AlarmSrc.Alarm2SensorNo);
            Assert.Equal(AlarmFlags.IsAlarm1Triggered, answer.Alarms[0].AlarmFlags);
            Assert.Equal(0x123456u, answer.Alarms[0].SerialNumber);
            Assert.Equal(0x654321u, answer.Alarms[1].SerialNumber);
        }

        [Fact]
        public void OptionalFieldMayBeMissingButRequiredOneMayNot()
        {
            // The trailing two bytes 01 05 are the optional BootloaderRevision, which ToInt reads
            // as 1005.
            var withBootloader = SerializedStuct.fromString<GetNodeRevisionAnswer>("010203040240" + "0105");
            Assert.Equal("1.2", withBootloader.SoftwareRevision.ToString());
            Assert.Equal("3.4", withBootloader.HardwareRevision.ToString());
            Assert.Equal(RFNodeType.LoggerWEC_01, withBootloader.Type);
            Assert.Equal(1005, withBootloader.BootloaderRevision.ToInt());

            var withoutBootloader = SerializedStuct.fromString<GetNodeRevisionAnswer>("010203040240");
            Assert.Equal(RSSI.RSSI_64, withoutBootloader.RSSI);
            // When the optional field is missing, the struct still parses and the field is null.
            // Dropping the RSSI byte as well makes the whole parse return null.
            Assert.Null(withoutBootloader.BootloaderRevision);

            Assert.Null(SerializedStuct.fromString<GetNodeRevisionAnswer>("0102030402"));
        }

        [Fact]
        public void ToStringShowsEnumDescriptions()
        {
            // Enum fields print their descriptions, and the serial prints in decimal: 0x123456 is
            // 1193046.
            string text = Serializer.Serializer.toString(SerializedStuct.fromString<NodeInfo>("024012345601"));

            Assert.StartsWith("NodeInfo:\n", text);
            Assert.Contains("    Type : Logger WEC-01\n", text);
            Assert.Contains("    RSSI : +31 dBm\n", text);
            Assert.Contains("    SerialNumber : 1193046\n", text);

            var request = new StartLoggerBatchRequest { ReplyDescriptors = new[] { BatchFields.FLD_BVOLT }, Location = new byte[] { 0x41, 0x00 } };
            text = Serializer.Serializer.toString(request);
            // Arrays print their length in brackets and their bytes in hex. An array that was
            // never set prints length 0 with an empty value.
            Assert.Contains("    ReplyDescriptors[1] : 0A\n", text);
            Assert.Contains("    Location[2] : 4100\n", text);
            Assert.Contains("    MissionComment[0] : \n", text);

            text = Serializer.Serializer.toString(SerializedStuct.fromString<GetNodeRevisionAnswer>("010203040240"));
            Assert.Contains("    BootloaderRevision : \n", text);
        }

        // a library caller's own batch reply
        public class BatchReply : SerializedStuct
        {
            /// <summary>
            /// Read as a count followed by key and value pairs. The value of each key is decoded as
            /// the type named by the ObjectType attribute on that BatchFields member.
            /// </summary>
            [SerializedType(Coding.Dictionary)]
            public Dictionary<BatchFields, object> Fields { get; set; }
        }

        [Fact]
        public void DecodesBatchReplyFieldsThroughTheirObjectTypes()
        {
            // The count 02 is followed by key 0E with a two-byte SensorTypeFormat and key 0A with
            // 0BB8, which is 3000.
            var reply = SerializedStuct.fromString<BatchReply>("02" + "0E0202" + "0A0BB8");

            var description = (SensorTypeFormat)reply.Fields[BatchFields.FLD_SNS1_DESCR];
            Assert.Equal(SensorType.Temperature, description.Type);
            Assert.Equal(DataFormat.TEMP_M100_P309, description.Format);
            Assert.Equal(3000u, reply.Fields[BatchFields.FLD_BVOLT]);
        }
    }
}
