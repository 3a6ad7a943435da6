// Stand-in for TempReport.API.GatewayFactory, the host application's (TempReport) base class
// for gateway plug-ins: only the members that Usb3GatewayFactory uses and overrides.
using System;
using System.Collections.Generic;

namespace TempReport.API
{
    public abstract class GatewayFactory
    {
        // an unsolicited message (a prompt) of the gateway, handed to the host
        public delegate void OnPromtMessageEventHandler(List<byte> message);

        protected OnPromtMessageEventHandler promtHandler;

        protected GatewayFactory(OnPromtMessageEventHandler promtHandler)
        {
            this.promtHandler = promtHandler;
        }

        public abstract Type GetCurrentGatewayClass(string mac);

        public abstract IEnumerable<RegisteredGatewayInfo> GetInfo();

        public abstract bool IsAvailable(string mac);

        public abstract void UsedCanceledNotification();

        public abstract List<byte> SendMessage(string mac, List<byte> decodedMessage);
    }
}
