using System;
using System.Linq;
using ClassesUsb;
using TempReport.API;
using Xunit;

namespace UsbGatewayFactory.Tests
{
    public class UsbGatewayFactoryTests
    {
        const string WakeUpAnswer = "30CA9A88";

        static readonly Password Access = new Password { DomPass = DomPass.Password, DomainOrPassword = 0xAABBCCDD };

        [Fact]
        public void DongleWatchdogRequestSend()
        {
            var factory = Dongle.NewFactory();
            Dongle.Reply("0100" + "00000005" + "00000002" + "00000003" + "0004");

            DongleWatchdogAnswer answer = new DongleWatchdogRequest().Send(factory, DongleWatchdogCommands.Enable);

            Assert.Equal(new[] { "0D0001" }, Dongle.Sent());
            Assert.Equal(1, answer.EnCnt);
            Assert.Equal(5u, answer.TotalResets);
            Assert.Equal(4u, answer.LastResetDetachAttachCount);
        }

        [Fact]
        public void GetNodeRevisionRequestSendWakesTheLoggerFirst()
        {
            var factory = Dongle.NewFactory();
            Dongle.Reply(WakeUpAnswer);
            Dongle.Reply("010203040240");
            ClassesUsb.Range power = ClassesUsb.Range.Medium;

            GetNodeRevisionAnswer answer = GetNodeRevisionRequest.Send(factory, Access, ref power, 0x123456);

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

            RunPrescriptRequest.Send(factory, Access, ref power, 0x123456, PrescriptCommand.BeepAndBlink, 3);

            Assert.Equal(new[] { "5A00123456100401AABBCCDD", "560012345609" + "0300" }, Dongle.Sent());
        }
    }
}
