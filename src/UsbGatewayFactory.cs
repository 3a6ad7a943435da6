/*
 * Wraps a GatewayFactory plug-in and one gateway MAC so that messages can be exchanged as typed
 * structs. Each request is turned into bytes with ToBytes and passed to the plug-in's SendMessage
 * for the stored MAC. The reply bytes are then parsed by fromBytes into the answer type the caller
 * asks for. Messages for a logger first send a WakeUpNodeRequest, built from the access rights,
 * the caller's power and WakeUpDurationSec, and only then the real request.
 */
using System.Collections.Generic;
using ClassesUsb;
using TempReport.API;

namespace USBGatewayFactory
{
    // the message layer between the message classes and a host gateway plug-in (such as Usb3GatewayFactory)
    public class UsbGatewayFactory
    {
        public const byte WakeUpDurationSec = 4;

        private readonly GatewayFactory gateway;
        private readonly string mac;

        public UsbGatewayFactory(GatewayFactory gateway, string mac)
        {
            this.gateway = gateway;
            this.mac = mac;
        }

        /// <summary>
        /// Nothing here catches exceptions from the plug-in, so a failed send, such as a user
        /// cancel, reaches the caller.
        /// </summary>
        public T sendMessage<T>(SerializedStuct request) where T : SerializedStuct
        {
            List<byte> reply = gateway.SendMessage(mac, new List<byte>(request.ToBytes()));
            return SerializedStuct.fromBytes<T>(reply.ToArray());
        }

        public ReadCollectedAnswer sendMessage(ReadCollectedRequest request)
        {
            return sendMessage<ReadCollectedAnswer>(request);
        }

        public GetDatalogReportAnswer sendMessage(GetDatalogReportRequest request)
        {
            return sendMessage<GetDatalogReportAnswer>(request);
        }

        // a logger answers only once woken
        public T sendMessageToNode<T>(Password access, uint nodeSerialId, ref Range TxPower, SerializedStuct request) where T : SerializedStuct
        {
            WakeUpNodeRequest wakeUp = new WakeUpNodeRequest();
            wakeUp.NodeSerialID = nodeSerialId;
            wakeUp.Range = TxPower;
            wakeUp.WakeUpDuretionSec = WakeUpDurationSec;
            wakeUp.DomPass = access.DomPass;
            wakeUp.DomainOrPassword = access.DomainOrPassword;
            // The wake-up's answer is parsed and dropped, so the request goes out whatever that
            // answer held; it still uses up one reply from the gateway.
            sendMessage<WakeUpNodeAnswer>(wakeUp);

            return sendMessage<T>(request);
        }

        public void sendMessageToNodeVoid(Password access, uint nodeSerialId, ref Range TxPower, SerializedStuct request)
        {
            // The reply is parsed as VoidNodeAnswer and thrown away.
            sendMessageToNode<VoidNodeAnswer>(access, nodeSerialId, ref TxPower, request);
        }
    }
}
