/*
 * Tests for the v3 gateway plug-in. They cover its CRC, the framing and escaping of outgoing
 * bytes, the one gateway it registers, a send and reply through WinUSBDevice3, the forwarding of
 * prompts to the host handler, and cancelling a send that is waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ClassesUsb;
using USB3GatewayFactory;
using Xunit;
using ZENLAVO_COM_WF;

namespace UsbGatewayFactory.Tests
{
    public class Usb3GatewayFactoryTests
    {
        static string Encode(string hex)
        {
            // Trim removes the spacing that ToHexString leaves at the ends when the spaced form is
            // asked for.
            return SerializedStuct.ToHexString(Usb3GatewayFactory.EncodeMessage(new List<byte>(SerializedStuct.StringToByteArray(hex))).ToArray(), true).Trim();
        }

        [Fact]
        public void CalculatesCrcCcitt()
        {
            // 0x29B1 is the standard CRC-16/CCITT check value for the ASCII string "123456789".
            Assert.Equal(0x29B1, Usb3GatewayFactory.CalculateCRC(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void EncodeMessageFramesAndEscapes()
        {
            // CRC C2F2
            Assert.Equal("1B 02 1B 04 41 1B 05 1B 06 41 1B 07 C2 F2 1B 03", Encode("1B411B1B2B412B2B"));
        }

        [Fact]
        public void EncodeMessageEscapesTheLastByte()
        {
            // CRC 9B1B
            Assert.Equal("1B 02 51 D7 9B 1B 04 1B 03", Encode("51D7"));
        }

        [Fact]
        public void RegistersOneAvailableGateway()
        {
            Usb3GatewayFactory gateway = Dongle.NewGateway();

            var info = gateway.GetInfo().Single();
            Assert.Equal("000000000000", info.Mac);
            Assert.Equal("USB Gateway v3.0", info.Name);
            Assert.Same(gateway, info.Factory);
            Assert.True(gateway.IsAvailable(info.Mac));
        }

        [Fact]
        public void SendsMessageToTheDongleAndReturnsItsReply()
        {
            Usb3GatewayFactory gateway = Dongle.NewGateway();
            Dongle.Reply("0102");

            // The device records the bare payload 0D0001, so the framing shown above is not part
            // of what reaches WinUSBDevice3.SendMessage.
            List<byte> reply = gateway.SendMessage("000000000000", new List<byte> { 0x0D, 0x00, 0x01 });

            Assert.Equal(new byte[] { 0x01, 0x02 }, reply);
            Assert.Equal(new[] { "0D0001" }, Dongle.Sent());
        }

        [Fact]
        public void HandsPromptToTheHost()
        {
            List<byte> received = null;
            Dongle.NewGateway(message => received = message);

            // Promt calls each registered handler before it returns, so received is already set
            // when the assertion runs.
            WinUSBDevice3.Promt(new List<byte> { 0x05, 0x12, 0x34, 0x56 });

            Assert.Equal(new byte[] { 0x05, 0x12, 0x34, 0x56 }, received);
        }

        [Fact]
        public void UserCancelEndsTheSend()
        {
            Usb3GatewayFactory gateway = Dongle.NewGateway();

            // No reply is queued, so the send keeps polling until it is cancelled. The loop waits
            // for the message to be recorded, which makes the cancel land while the send is
            // waiting.
            Task<List<byte>> send = Task.Run(() => gateway.SendMessage("000000000000", new List<byte> { 0x0D, 0x00, 0x00 }));
            while (WinUSBDevice3.Sent.Count == 0)
                Thread.Sleep(5);
            gateway.UsedCanceledNotification();

            // Wait wraps the plug-in's exception in an AggregateException.
            var error = Assert.Throws<AggregateException>(() => send.Wait());
            Assert.Equal("User canceled", error.InnerException.Message);
        }
    }
}
