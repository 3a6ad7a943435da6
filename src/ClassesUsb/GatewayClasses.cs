/*
 * Message classes for a USB gateway that talks over RF to sensor nodes, each class describing one
 * request or answer as properties tagged with a Serializer coding. SerializedStuct gives them all
 * hex and byte conversion: ToBytes hands the object to Serializer.Serializer.toBytes, and
 * fromBytes and fromString rebuild a typed object from a buffer through
 * Serializer.Serializer.fromStream. Each request class here carries its command byte as a get-only
 * constant, so callers set only the variable fields. A few requests have static Send helpers that
 * fill in a message and pass it to UsbGatewayFactory, which does the exchange; for node messages
 * the factory also takes the password and the transmit power.
 */
using System;
using System.Text;
using Serializer;

using USBGatewayFactory;


namespace ClassesUsb
{
    /// <summary>
    /// Base class for every message: hex formatting and parsing helpers plus the link to the
    /// Serializer in both directions.
    /// </summary>
    public abstract class SerializedStuct
    {
        /// <summary>
        /// Shorthand for the unspaced form, e.g. {0x1A, 0x05} gives "1A05".
        /// </summary>
        public static string ToHexString(byte[] array)
        {
            return ToHexString(array, false);
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits. With isWithSpace every byte, the last one
        /// included, is followed by one space, so {0x1A, 0x05} gives "1A 05 ". The initial capacity
        /// fits the unspaced form, and the builder grows for the spaced one.
        /// </summary>
        public static string ToHexString(byte[] array, bool isWithSpace)
        {
            StringBuilder sb = new StringBuilder(array.Length * 2);
            foreach (byte b in array)
            {
                if (isWithSpace)
                    sb.AppendFormat("{0:X2} ", b);
                else
                    sb.AppendFormat("{0:X2}", b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shows the message as the hex of its serialized bytes, so logs and the debugger display
        /// the wire form rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return ToHexString(ToBytes());
        }

        public byte[] ToBytes()
        {
            return Serializer.Serializer.toBytes(this);
        }

        /// <summary>
        /// Converts one hex digit by subtracting the code where its range starts. Below 58
        /// ('0'-'9') it subtracts 48. Below 97 ('A'-'F') it subtracts 55, so 'A' (65) gives 10.
        /// Otherwise ('a'-'f') it subtracts 87, so 'a' (97) gives 10. Only those three ranges give
        /// values 0 to 15.
        /// </summary>
        public static int GetHexVal(char hex)
        {
            int val = hex;
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }

        /// <summary>
        /// Parses a hex string two digits per byte, high digit first. A null string gives null, an
        /// empty string gives an empty array, and an odd length throws. Example "1a2B": byte 0 is
        /// (1 &lt;&lt; 4) + 10 = 26 = 0x1A, and byte 1 is (2 &lt;&lt; 4) + 11 = 43 = 0x2B.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (hex == null)
                return null;
            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");
            byte[] arr = new byte[hex.Length >> 1];
            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }
            return arr;
        }

        /// <summary>
        /// Chains StringToByteArray and fromBytes, so hex text in the form ToString produces can be
        /// turned back into a typed message.
        /// </summary>
        public static T fromString<T>(string hex) where T : SerializedStuct
        {
            return fromBytes<T>(StringToByteArray(hex));
        }

        /// <summary>
        /// Reads a message of type T from data, starting at offset (0 by default). The serializer
        /// gets typeof(T), and its result is cast back to T.
        /// </summary>
        public static T fromBytes<T>(byte[] data, int offset = 0) where T : SerializedStuct
        {
            return (T)Serializer.Serializer.fromStream(typeof(T), data, offset);
        }




    }


    
    /// <summary>
    /// Base for answers that come from a node; each derived answer carries the BatteryImpedance
    /// field next to its tagged properties.
    /// </summary>
    public abstract class NodeAnswerStuct : SerializedStuct
    {
        public BatteryImpedance BatteryImpedance;
    }


    /// <summary>
    /// Has no members of its own, only the inherited BatteryImpedance field.
    /// </summary>
    public class VoidNodeAnswer : NodeAnswerStuct 
    {

    }




    /// <summary>
    /// Wraps a single DateTime so it can be encoded on its own with the DateTime01012001 coding.
    /// </summary>
    public class DateTimeWrapper : SerializedStuct
    {
        [SerializedType(Coding.DateTime01012001)]
        public DateTime Value
        {
            get;
            set;
        }
    }




    /// <summary>
    /// RF report: a reserved byte, a time stamp, the node serial, the alarm source and flags, then
    /// three sensor entries. Each sensor entry is a type byte, a data format byte and an Integer2
    /// value.
    /// </summary>
    public class ReadRFReportAnswer : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Reserved
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.DateTime01012001)]
        public DateTime ReportTime
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        /// <summary>
        /// AlarmSrc is nested with Struct coding. The same class is nested the same way in
        /// AlarmInfo and GetRFTAlarmAnswer, so all three share one alarm source layout.
        /// </summary>
        [SerializedTypeAttribute(Serializer.Coding.Struct)]
        public AlarmSrc AlarmSrc
        {
            get;
            set;
        }


        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public AlarmFlags AlarmFlags
        {
            get;
            set;
        }


        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public SensorType Sensor1Type
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public DataFormat Sensor1Format
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer2)]
        public uint Sensor1Value
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public SensorType Sensor2Type
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public DataFormat Sensor2Format
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer2)]
        public uint Sensor2Value
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public SensorType Sensor3Type
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public DataFormat Sensor3Format
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer2)]
        public uint Sensor3Value
        {
            get;
            set;
        }



    }


    /// <summary>
    /// The only property is the command byte 0x47, which has no setter, so there is nothing for a
    /// caller to fill in.
    /// </summary>
    public class ReadRFReportRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get { return 0x47; }
        }
    }



    /// <summary>
    /// Revision query whose only property is the command byte '@' (0x40).
    /// </summary>
    public class RFTRevisionRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'@';}
        }
    }

    /// <summary>
    /// Read with Byte coding for RFT_REV_MAJ, RFT_REV_MIN and the four SINCE_ values, and Integer2
    /// coding for RF_BUF_SIZE and RF_TRAFFIC.
    /// </summary>
    public class RFTRevisionAnswer : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte RFT_REV_MAJ
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte RFT_REV_MIN
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer2)]
        public uint RF_BUF_SIZE
        {
            get;
            set;
        }
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte SINCE_WKP
        {
            get;
            set;
        }
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte SINCE_RQ
        {
            get;
            set;
        }
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte SINCE_RPLY
        {
            get;
            set;
        }
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte SINCE_REP
        {
            get;
            set;
        }
        [SerializedTypeAttribute(Serializer.Coding.Integer2)]
        public uint RF_TRAFFIC
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Relay request: command 'H', then IsOn encoded with BooleanByte coding.
    /// </summary>
    public class RFTRelayRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'H';}
        }

        [SerializedTypeAttribute(Serializer.Coding.BooleanByte)]
        public bool IsOn
        {
            get;
            set;
        }
    }


    
    /// <summary>
    /// Session start and RFTSessionStopRequest share command 'C' and differ only in the Flag byte:
    /// 0x01 here, 0x00 in the stop request.
    /// </summary>
    public class RFTSessionStartRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'C';}
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Flag
        {
            get { return 0x01; }
        }
    }
    public class RFTSessionStopRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get { return (byte)'C'; }
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Flag
        {
            get { return 0x00; }
        }
    }


    /// <summary>
    /// Runs a prescript on one node: command 'V', group, node serial, the PrescriptCommand and two
    /// parameter bytes.
    /// </summary>
    public class RunPrescriptRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get { return (byte)'V'; }
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public PrescriptCommand PrescriptCommand
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte PrescriptParam
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte PrescriptParam2
        {
            get;
            set;
        }

        /// <summary>
        /// The shorter overloads fill missing parameters with 0, so Send(f, a, ref p, id, cmd)
        /// equals Send(f, a, ref p, id, cmd, 0, 0).
        /// </summary>
        public static void Send(UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialId, PrescriptCommand command)
        {Send(factory, access, ref TxPower, nodeSerialId, command, 0, 0); }

        public static void Send(UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialId, PrescriptCommand command, byte param)
        {Send(factory, access, ref TxPower, nodeSerialId, command, param, 0);}

        /// <summary>
        /// Builds the request with Group fixed at 0 and hands it to the factory's
        /// sendMessageToNodeVoid, along with the password and the target serial. TxPower is passed
        /// by ref all the way through, so any value the factory writes to it reaches the caller's
        /// variable.
        /// </summary>
        public static void Send(UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialId, PrescriptCommand command, byte param, byte param2)
	    {
            var Msg = new RunPrescriptRequest();
            Msg.NodeSerialID = nodeSerialId;
            Msg.Group = 0;
            Msg.PrescriptCommand = command;
            Msg.PrescriptParam = param;
            Msg.PrescriptParam2 = param2;

            factory.sendMessageToNodeVoid(access, nodeSerialId, ref TxPower, Msg);
	    }
    }


    public class GetRFTStatusRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'A';}
        }
    }

    /// <summary>
    /// Request 'D' for the list of nodes held by the gateway.
    /// </summary>
    public class ReadCollectedRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get { return (byte)'D'; }
        }

        /// <summary>
        /// Sends the request and returns only the Nodes array of the answer, not the answer object
        /// itself.
        /// </summary>
        public static NodeInfo[] Send(UsbGatewayFactory factory)
        {
            var Msg = new ReadCollectedRequest();
            return factory.sendMessage(Msg).Nodes;
        }

    }

    public class GetRFTAlarmRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'I';}
        
        }
    }


    public class GetDatalogReportRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get {return (byte)'J';}
        }

        /// <summary>
        /// Sends the 'J' request and returns the factory's answer as is.
        /// </summary>
        public static GetDatalogReportAnswer Send(UsbGatewayFactory factory)
        {
            return factory.sendMessage(new GetDatalogReportRequest());
        }

    }

    /// <summary>
    /// Datalog report: ReservedBytes blocks with arguments 5 and 12 around the Integer3 serial
    /// number, a time stamp that may be null, and a page read with Bytes coding and argument 256.
    /// </summary>
    public class GetDatalogReportAnswer : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.ReservedBytes, 5)]
        public byte[] Reserved1
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint SerialNumber
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.ReservedBytes, 12)]
        public byte[] Reserved2
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the nullable coding, so callers must check HasValue before using the time.
        /// </summary>
        [SerializedTypeAttribute(Serializer.Coding.NullableDateTime01012001)]
        public DateTime? MissionTimeStamp
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Bytes, 256)]
        public byte[] Page
        {
            get;
            set;
        }


    }

    

    /// <summary>
    /// One node entry: the node type and RSSI as a byte each, the Integer3 serial, and an ownership
    /// flag in BooleanByte coding.
    /// </summary>
    public class NodeInfo : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public RFNodeType Type
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public RSSI RSSI
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint SerialNumber
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.BooleanByte)]
        public bool isHasOwnership
        {
            get; 
            set;
        }
    }


        /// <summary>
        /// Holds the node list, decoded with Array coding into NodeInfo elements.
        /// </summary>
        public class ReadCollectedAnswer : SerializedStuct
    {
        [SerializedType(Coding.Array)]
        public NodeInfo[] Nodes
        {
            get;
            set;
        }


    }




    /// <summary>
    /// Alarm source split into four Bits2 fields, a sensor number and a preprocessor number for
    /// each of two alarms.
    /// </summary>
    public class AlarmSrc : SerializedStuct
    {
        [SerializedType(Coding.Bits2)]
        public int Alarm1SensorNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Bits2)]
        public int Alarm1PreprocessorNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Bits2)]
        public int Alarm2SensorNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Bits2)]
        public int Alarm2PreprocessorNo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One entry of GetRFTStatusAnswer.Alarms: a MessageLength byte, the shared AlarmSrc struct,
    /// the flags byte and the Integer3 serial.
    /// </summary>
    public class AlarmInfo : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte MessageLength
        {
            get;
            set;
        }
        [SerializedType(Coding.Struct)]
        public AlarmSrc AlarmSrc
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public AlarmFlags AlarmFlags
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint SerialNumber
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Alarm answer laid out like the start of ReadRFReportAnswer, a reserved byte, time stamp and
    /// serial, followed by AlarmSrc and AlarmFlags.
    /// </summary>
    public class GetRFTAlarmAnswer : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte reserved
        {
            get;
            set;
        }

        [SerializedType(Coding.DateTime01012001)]
        public DateTime AlarmTimeStamp
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint SerialNumber
        {
            get;
            set;
        }

        [SerializedType(Coding.Struct)]
        public AlarmSrc AlarmSrc
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public AlarmFlags AlarmFlags
        {
            get;
            set;
        }
    }

    

    /// <summary>
    /// Status answer: script, sniffer flag, session byte and two RSSI bytes, then an Array-coded
    /// list of AlarmInfo entries.
    /// </summary>
    public class GetRFTStatusAnswer : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public Script Script
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.BooleanByte)]
        public bool IsSnifferModeEnabled
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Session
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public RSSI RSSI
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public RSSI LastRSSI
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Array)]
        public AlarmInfo[] Alarms
        {
            get;
            set;
        }

    }


    /// <summary>
    /// Holds only a time stamp in DateTime01012001 coding.
    /// </summary>
    public class WakeUpNodeAnswer : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.DateTime01012001)]
        public DateTime AlarmTimeStamp
        {
            get;
            set;
        }


    }

    /// <summary>
    /// Wake-up request 'Z' addressed by group and node serial, followed by a Range byte, a
    /// WakeUpDuretionSec byte, a DomPass byte and the Integer4 DomainOrPassword value.
    /// </summary>
    public class WakeUpNodeRequest : SerializedStuct
    {
        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Command
        {
            get { return (byte)'Z'; }
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }


        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public Range Range
        {
            get;
            set;
        }


        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public byte WakeUpDuretionSec
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Byte)]
        public DomPass DomPass
        {
            get;
            set;
        }

        [SerializedTypeAttribute(Serializer.Coding.Integer4)]
        public uint DomainOrPassword
        {
            get;
            set;
        }
    }

}
