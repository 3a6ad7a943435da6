/*
 * Tests the Send helpers of the message classes through UsbGatewayFactory, comparing the exact hex
 * sent and the parsed answers. Requests to a logger send a wake-up first, so those tests queue two
 * replies in the order they are sent. The first of these is used up only by the wake-up.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ClassesUsb;
using TempReport.API;
using USB3GatewayFactory;
using Xunit;
using ZENLAVO_COM_WF;

namespace UsbGatewayFactory.Tests
{
    public class UsbGatewayFactoryTests
    {
        /// <summary>
        /// Any bytes would do here, because sendMessageToNode discards the wake-up answer.
        /// </summary>
        const string WakeUpAnswer = "30CA9A88";

        static readonly Password Access = new Password { DomPass = DomPass.Password, DomainOrPassword = 0xAABBCCDD };

        [Fact]
        public void DongleWatchdogRequestSend()
        {
            var factory = Dongle.NewFactory();
            // One reply is queued for the single message sent, which for Enable is 0D0001.
            Dongle.Reply("0100" + "00000005" + "00000002" + "00000003" + "0004");

            DongleWatchdogAnswer answer = new DongleWatchdogRequest().Send(factory, DongleWatchdogCommands.Enable);

            Assert.Equal(new[] { "0D0001" }, Dongle.Sent());
            Assert.Equal(1, answer.EnCnt);
            Assert.Equal(5u, answer.TotalResets);
            Assert.Equal(4u, answer.LastResetDetachAttachCount);

            // a failed send reaches the caller
            Usb3GatewayFactory gateway = Dongle.NewGateway();
            // NewGateway has reset the queue, so no reply is waiting. The send blocks until the
            // cancel, and the exception passes up through UsbGatewayFactory and Send.
            factory = new USBGatewayFactory.UsbGatewayFactory(gateway, "000000000000");
            Task send = Task.Run(() => new DongleWatchdogRequest().Send(factory, DongleWatchdogCommands.Enable));
            while (WinUSBDevice3.Sent.Count == 0)
                Thread.Sleep(5);
            gateway.UsedCanceledNotification();

            var error = Assert.Throws<AggregateException>(() => send.Wait());
            Assert.Equal("User canceled", error.InnerException.Message);
        }

        [Fact]
        public void GetNodeRevisionRequestSendWakesTheLoggerFirst()
        {
            var factory = Dongle.NewFactory();
            // Replies are dequeued first in, first out, so the first queued reply goes to the
            // wake-up.
            Dongle.Reply(WakeUpAnswer);
            Dongle.Reply("010203040240");
            ClassesUsb.Range power = ClassesUsb.Range.Medium;

            GetNodeRevisionAnswer answer = GetNodeRevisionRequest.Send(factory, Access, ref power, 0x123456);

            // After the serial, the wake-up holds the power byte, then 04 from WakeUpDurationSec,
            // then the access bytes. Medium shows as 20 here, where High in the next test shows as
            // 10.
            Assert.Equal(new[] { "5A00123456200401AABBCCDD", "5100123456" }, Dongle.Sent());
            Assert.Equal("1.2", answer.SoftwareRevision.ToString());
            Assert.Equal(RFNodeType.LoggerWEC_01, answer.Type);
        }

        [Fact]
        public void RunPrescriptRequestSendGoesThroughTheVoidExchange()
        {
            var factory = Dongle.NewFactory();
            Dongle.Reply(WakeUpAnswer);
            Dongle.Reply("00");
            ClassesUsb.Range power = ClassesUsb.Range.High;

            // The reply 00 is parsed as VoidNodeAnswer and dropped, so nothing comes back to check
            // except the sent bytes.
            RunPrescriptRequest.Send(factory, Access, ref power, 0x123456, PrescriptCommand.BeepAndBlink, 3);

            Assert.Equal(new[] { "5A00123456100401AABBCCDD", "560012345609" + "0300" }, Dongle.Sent());
        }

        [Fact]
        public void SetRFPasswordRequestSendEncodesAccessRights()
        {
            var factory = Dongle.NewFactory();
            Dongle.Reply(WakeUpAnswer);
            Dongle.Reply("00000001");
            ClassesUsb.Range power = ClassesUsb.Range.High;

            SetRFPasswordAnswer answer = SetRFPasswordRequest.Send(factory, Access, ref power, 0x10, PassCmd.WR_PASS_1, 0xAABBCCDD, Permissions.ReadOnly);

            // Only the second message is checked. Node serial 0x10 is written as 000010, and the
            // password follows after it.
            Assert.Equal("59000000100CAABBCCDD0181", Dongle.Sent().Last());
            Assert.Equal(1ul, answer.Result);
        }

        [Fact]
        public void ReadCollectedRequestSendReturnsTheCollectedLoggers()
        {
            var factory = Dongle.NewFactory();
            Dongle.Reply("01" + "0240123456" + "01");

            // The request goes to the dongle itself, so only 44 is sent and there is no wake-up.
            // The reply is a count 01 followed by one six-byte NodeInfo, whose last byte 01 gives
            // isHasOwnership.
            NodeInfo[] nodes = ReadCollectedRequest.Send(factory);

            Assert.Equal(new[] { "44" }, Dongle.Sent());
            NodeInfo node = Assert.Single(nodes);
            Assert.Equal(0x123456u, node.SerialNumber);
            Assert.Equal(RFNodeType.LoggerWEC_01, node.Type);
            Assert.Equal(RSSI.RSSI_64, node.RSSI);
            Assert.True(node.isHasOwnership);
        }

        [Fact]
        public void GetDatalogReportRequestSendReturnsThePage()
        {
            var factory = Dongle.NewFactory();
            // The serial follows five FF bytes. After it come twelve filler bytes, the mission
            // time stamp and a 256-byte page.
            Dongle.Reply("FFFFFFFFFF" + "123456" + new string('F', 24) + "30BE4580" + string.Concat(Enumerable.Repeat("A5", 256)));

            GetDatalogReportAnswer answer = GetDatalogReportRequest.Send(factory);

            Assert.Equal(new[] { "4A" }, Dongle.Sent());
            Assert.Equal(0x123456u, answer.SerialNumber);
            // The time stamp is compared in UTC, so the result does not depend on the local time
            // zone.
            Assert.Equal(new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), answer.MissionTimeStamp.Value.ToUniversalTime());
            Assert.Equal(256, answer.Page.Length);
            Assert.All(answer.Page, b => Assert.Equal(0xA5, b));
        }
    }
}
