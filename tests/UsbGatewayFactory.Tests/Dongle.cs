/*
 * Helpers that join Usb3GatewayFactory and UsbGatewayFactory over WinUSBDevice3's static queues.
 * They reset that state, queue replies given as hex, and read back the sent messages as hex.
 * Because the state is static, test parallelization is turned off for the whole assembly.
 */
using System.Collections.Generic;
using System.Linq;
using ClassesUsb;
using TempReport.API;
using USB3GatewayFactory;
using USBGatewayFactory;
using Xunit;
using ZENLAVO_COM_WF;

// the stand-in dongle keeps static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UsbGatewayFactory.Tests
{
    // the plug-in and the message layer joined as the host joins them, over the stand-in dongle
    static class Dongle
    {
        public static Usb3GatewayFactory NewGateway(GatewayFactory.OnPromtMessageEventHandler promtHandler = null)
        {
            // Clears the messages, replies and prompt handlers left by earlier tests. It has to
            // run before the gateway is built, or it would also remove the handler that the new
            // gateway registers.
            WinUSBDevice3.Reset();
            return new Usb3GatewayFactory(promtHandler);
        }

        public static USBGatewayFactory.UsbGatewayFactory NewFactory()
        {
            Usb3GatewayFactory gateway = NewGateway();
            // Takes the first registered gateway's MAC; GetInfo registers only one.
            return new USBGatewayFactory.UsbGatewayFactory(gateway, gateway.GetInfo().First().Mac);
        }

        public static void Reply(string hex)
        {
            WinUSBDevice3.QueueReply(SerializedStuct.StringToByteArray(hex));
        }

        public static List<string> Sent()
        {
            // Without the spacing flag each message becomes unspaced hex such as "0D0001", which
            // is the form the tests expect.
            return WinUSBDevice3.Sent.Select(message => SerializedStuct.ToHexString(message.ToArray())).ToList();
        }
    }
}
