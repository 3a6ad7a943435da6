/*
 * Request and answer classes for reading and writing UDB contents on the gateway and on single
 * nodes, plus setting a node's clock. Requests fix their command byte and UDBType as get-only
 * constants and leave the block number, offset and count to the caller; the two gateway-owner
 * requests fix everything but OwnerID. Every answer here derives from NodeAnswerStuct and has the
 * same layout: UDBType, a block number, an Integer3 offset and a Dat array in Length2AndBytes
 * coding. SetNodeTimeRequest.Send builds its message and sends it through UsbGatewayFactory in one
 * call.
 */
using System;
using Serializer;

using USBGatewayFactory;


namespace ClassesUsb
{
    /// <summary>
    /// Reads the gateway owner: command 0x0B on the TextData UDB, block OwnerUserID, offset 0 and a
    /// count of 4. All of these are fixed, so the request has nothing to set.
    /// </summary>
    public class ReadGatewayOwnerRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return 0x0B; }
        }

        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get { return UDBType.TextData; }
        }

        [SerializedType(Coding.Byte)]
        public TextUDBNo TextUDBNo
        {
            get { return TextUDBNo.OwnerUserID; }
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get { return 0; }
        }

        [SerializedType(Coding.Integer2)]
        public uint Cnt
        {
            get { return 4; }
        }


    }


    /// <summary>
    /// Owner value as returned by the read, decoded with Integer4 coding.
    /// </summary>
    public class ReadGatewayOwnerAnswer : SerializedStuct
    {
        [SerializedType(Coding.Integer4)]
        public uint OwnerID
        {
            get;
            set;
        }

    }
    



    /// <summary>
    /// Write counterpart with command 0x0C. It fixes the same UDB, block, offset and count as the
    /// read, then has a ReservedBytes entry with argument 7 whose getter returns null, and finally
    /// the OwnerID to store.
    /// </summary>
    public class WriteGatewayOwnerRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return 0x0C; }
        }

        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get { return UDBType.TextData; }
        }

        [SerializedType(Coding.Byte)]
        public TextUDBNo TextUDBNo
        {
            get { return TextUDBNo.OwnerUserID; }
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get { return 0; }
        }

        [SerializedType(Coding.Integer2)]
        public uint Cnt
        {
            get { return 4; }
        }

        [SerializedType(Coding.ReservedBytes, 7)]
        public byte[] reserved
        {
            get { return null; }
        }

        [SerializedType(Coding.Integer4)]
        public uint OwnerID
        {
            get;
            set;
        }

    }





    /// <summary>
    /// All node UDB reads use command 'W'. They differ only in the fixed UDBType (Tasks here, Logs
    /// and BinaryData in the next two) and in the enum type used for the block number.
    /// </summary>
    public class ReadNodeTasksUDBRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return (byte)'W'; }
        }

        [SerializedType(Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get { return UDBType.Tasks; }
        }

        [SerializedType(Coding.Byte)]
        public TasksUDBNo TasksUDBNo
        {
            get;
            set;
        }


        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer2)]
        public uint Cnt
        {
            get;
            set;
        }


    }


    public class ReadNodeLogsUDBRequest : SerializedStuct
    {
        /// <summary>
        /// Sets only the serial, block and offset, so Group and Cnt keep their default of 0 unless
        /// assigned after construction. Because this constructor is declared, the class has no
        /// parameterless constructor, unlike the other requests here.
        /// </summary>
        public ReadNodeLogsUDBRequest( uint NodeSerialID, LogsUDBNo LogsUDBNo, uint Offset)
        {
            this.NodeSerialID = NodeSerialID;
            this.LogsUDBNo = LogsUDBNo;
            this.Offset = Offset;
        }

        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return (byte)'W'; }
        }

        [SerializedType(Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get { return UDBType.Logs; }
        }

        [SerializedType(Coding.Byte)]
        public LogsUDBNo LogsUDBNo
        {
            get;
            set;
        }


        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer2)]
        public uint Cnt
        {
            get;
            set;
        }

    }

    public class ReadNodeBinaryUDBRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return (byte)'W'; }
        }

        [SerializedType(Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get { return UDBType.BinaryData; }
        }

        [SerializedType(Coding.Byte)]
        public BinaryUDBNo BinaryUDBNo
        {
            get;
            set;
        }


        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer2)]
        public uint Cnt
        {
            get;
            set;
        }


    }


    /// <summary>
    /// Set-time request 'U' with group, node serial and the new time in DateTime01012001 coding.
    /// </summary>
    public class SetNodeTimeRequest : SerializedStuct
    {
        [SerializedType(Coding.Byte)]
        public byte Command
        {
            get { return (byte)'U'; }
        }

        [SerializedType(Coding.Byte)]
        public byte Group
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint NodeSerialID
        {
            get;
            set;
        }

        [SerializedType(Coding.DateTime01012001)]
        public DateTime NewDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Same flow as RunPrescriptRequest.Send: Group is fixed at 0 and the message goes to
        /// sendMessageToNodeVoid with the password. TxPower is passed by ref, so any change the
        /// factory makes reaches the caller.
        /// </summary>
        public static void Send(UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialId, DateTime newDate)
        {
            var Msg = new SetNodeTimeRequest();
            Msg.NodeSerialID = nodeSerialId;
            Msg.Group = 0;
            Msg.NewDateTime = newDate;

            factory.sendMessageToNodeVoid(access, nodeSerialId, ref TxPower, Msg);
        }

    }


    /// <summary>
    /// Same layout and field types as ReadNodeTextUDBAnswer, including TextUDBNo as the type of the
    /// block number.
    /// </summary>
    public class ReadNodeDatalogUDBAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public TextUDBNo TextUDBNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Length2AndBytes)]
        public byte[] Dat
        {
            get;
            set;
        }
    }





    public class ReadNodeTextUDBAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public TextUDBNo TextUDBNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Length2AndBytes)]
        public byte[] Dat
        {
            get;
            set;
        }
    }



    /// <summary>
    /// Unlike in the requests, UDBType has a setter here, so the value read from the answer is kept
    /// rather than a constant.
    /// </summary>
    public class ReadNodeTasksUDBAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public TasksUDBNo TasksUDBNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Length2AndBytes)]
        public byte[] Dat
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs with ReadNodeLogsUDBRequest through the shared LogsUDBNo block number type.
    /// </summary>
    public class ReadNodeLogsUDBAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public LogsUDBNo LogsUDBNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Length2AndBytes)]
        public byte[] Dat
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs with ReadNodeBinaryUDBRequest through the shared BinaryUDBNo block number type.
    /// </summary>
    public class ReadNodeBinaryUDBAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Byte)]
        public UDBType UDBType
        {
            get;
            set;
        }

        [SerializedType(Coding.Byte)]
        public BinaryUDBNo BinaryUDBNo
        {
            get;
            set;
        }

        [SerializedType(Coding.Integer3)]
        public uint Offset
        {
            get;
            set;
        }

        [SerializedType(Coding.Length2AndBytes)]
        public byte[] Dat
        {
            get;
            set;
        }
    }



 


}
