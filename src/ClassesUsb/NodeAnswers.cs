/*
 * Builds node-directed revision and status requests and defines the answers they return. Each
 * request's static Send fills a new request with the node serial and Group 0. It then passes the
 * request, with the caller's Password and transmit power, to UsbGatewayFactory.sendMessageToNode,
 * which returns the typed answer. The answer classes derive from NodeAnswerStuct rather than
 * SerializedStuct.
 */
using System;
using USBGatewayFactory;
using Serializer;

namespace ClassesUsb
{
    public class GetNodeRevisionRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command //constant = 0x51
        {
            get { return 0x51; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group // field ignored by firmware. set to '0'
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer3)]
        public UInt32 NodeSerialID //field
        {
            get;
            set;
        }
        /// <summary>
        /// The serial goes both into the request and, as a separate argument, to sendMessageToNode.
        /// TxPower is passed by ref, so any value the factory assigns replaces the caller's
        /// variable. Exceptions from the factory are not caught here.
        /// </summary>
        public static GetNodeRevisionAnswer Send(UsbGatewayFactory factory, Password access, ref Range TxPower, UInt32 nodeSerialId)
        {
            GetNodeRevisionRequest cmd = new GetNodeRevisionRequest();
            cmd.NodeSerialID = nodeSerialId;
            cmd.Group = 0;
            return factory.sendMessageToNode<GetNodeRevisionAnswer>(access, nodeSerialId, ref TxPower, cmd);
        }
    }

    public class GetNodeRevisionAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Struct)]
        public ClassesUsb.Revision SoftwareRevision { get; set; }
        [SerializedType(Coding.Struct)]
        public ClassesUsb.Revision HardwareRevision { get; set; }
        [SerializedType(Coding.Byte)]
        public RFNodeType Type { get; set; }
        [SerializedType(Coding.Byte)]
        public RSSI RSSI { get; set; }
        /// <summary>
        /// The only property in this file marked Optional, and the last one in its class.
        /// </summary>
        [SerializedType(Coding.Struct), Optional]
        public ClassesUsb.Revision BootloaderRevision { get; set; }
    }

    /// <summary>
    /// Each of the three sensor slots is a full SensorStruct; its isExist and isActive properties
    /// show whether the slot holds a live reading.
    /// </summary>
    public class GetNodeStatusAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public RSSI RSSI { get; set; }
        [SerializedType(Coding.Byte)]
        public Byte LogStat // 0, 1, or 2
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public UInt32 Bvolt
        {
            get;
            set;
        }
        [SerializedType(Coding.Struct)]
        public SensorStruct Sensor1 // 0 means Sensor is not present
        {
            get;
            set;
        }
        [SerializedType(Coding.Struct)]
        public SensorStruct Sensor2 // 0 means Sensor is not present
        {
            get;
            set;
        }
        [SerializedType(Coding.Struct)]
        public SensorStruct Sensor3 // 0 means Sensor is not present
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer2)]
        public UInt32 Pages
        {
            get;
            set;
        }
        /// <summary>
        /// RF_Reports, whose properties use bit-level codings.
        /// </summary>
        [SerializedType(Coding.Struct)]
        public ClassesUsb.RF_Reports ReportDescription 
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime NodeTime
        {
            get;
            set;
        }
        [SerializedType(Coding.DateTime01012001)]
        public DateTime InfoTimeStamp
        {
            get;
            set;
        }
    }
    
    public class GetNodeStatusRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command //constant = 0x52
        {
            get { return 0x52; }
        }
        [SerializedType(Coding.Byte)]
        public byte Group // field ignored by firmware. set to '0'
        {
            get;
            set;
        }
        [SerializedType(Coding.Integer3)]
        public UInt32 NodeSerialID //field
        {
            get;
            set;
        }
        /// <summary>
        /// Same steps as GetNodeRevisionRequest.Send; only the command value, 0x52, and the answer
        /// type differ.
        /// </summary>
        public static GetNodeStatusAnswer Send(UsbGatewayFactory factory, Password access, ref Range TxPower, UInt32 nodeSerialId)
        {
            GetNodeStatusRequest cmd = new GetNodeStatusRequest();
            cmd.NodeSerialID = nodeSerialId;
            cmd.Group = 0;
            return factory.sendMessageToNode<GetNodeStatusAnswer>(access, nodeSerialId, ref TxPower, cmd);
        }
    }
}
