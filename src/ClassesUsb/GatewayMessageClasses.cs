/*
 * Defines the requests, answers and reports exchanged with radio nodes through a USB gateway. Each
 * is a SerializedStuct whose properties carry a SerializedType coding. Request classes fix their
 * command byte and, where needed, the UDB type, UDB number, offset and count in read-only getters,
 * so callers fill only the serial and the payload. Their static Send helpers build an instance,
 * set Group to 0 and the node serial, and pass it to the factory's sendMessageToNode or
 * sendMessageToNodeVoid with the access password and the caller's TxPower range. Struct-coded
 * types such as AlarmTasks, Preprocessor and AlarmPostProcessor make up the larger payloads, and
 * the Promt classes share a common header ahead of their own data.
 */
using System;
using System.Text;
using Serializer;
using TempReport.API;
namespace ClassesUsb
{
	/// <summary>
	/// Password request with Command fixed at 89. It is answered with a SetRFPasswordAnswer, while
	/// the UDB write requests below return nothing. PassCmd is coded as one byte, Password as
	/// Integer4 and AccessRights as Integer2.
	/// </summary>
	public class SetRFPasswordRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			// There is no setter, so every instance carries 89 and a caller cannot change it.
			get
			{
				return 89;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		/// <summary>
		/// Held in a uint but coded as Integer3. Send also passes the same serial separately to the
		/// factory as the address.
		/// </summary>
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.PassCmd PassCmd
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer4, new object[]
		{

		})]
		public uint Password
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public TempReport.API.Permissions AccessRights
		{
			get;
			set;
		}
		/// <summary>
		/// Builds the request with Group 0 and forwards it through sendMessageToNode, returning the
		/// typed answer the factory produces. The uint argument named Password, not the access
		/// object, is what lands in the Password property. TxPower is passed by ref, so any value
		/// the factory writes back reaches the caller's variable.
		/// </summary>
		public static SetRFPasswordAnswer Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint serial, ClassesUsb.PassCmd passCmd, uint Password, TempReport.API.Permissions permissions)
		{
			SetRFPasswordRequest setRFPasswordRequest = new SetRFPasswordRequest();
			setRFPasswordRequest.Group = 0;
			setRFPasswordRequest.NodeSerialID = serial;
			setRFPasswordRequest.PassCmd = passCmd;
			setRFPasswordRequest.Password = Password;
			setRFPasswordRequest.AccessRights = permissions;
			return factory.sendMessageToNode<SetRFPasswordAnswer>(access, serial, ref TxPower, setRFPasswordRequest);
		}
	}
	/// <summary>
	/// Writes part of a binary UDB on a node. Command 88 and UDBType BinaryData are fixed, while
	/// UDBNo, Offset, Cnt and Data vary per call. The write requests in this file all use Command
	/// 88 and differ in UDBType, UDB number and payload.
	/// </summary>
	public class WriteNodeBinaryUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 88;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.BinaryData;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.BinaryUDBNo UDBNo
		{
			get;
			set;
		}
		/// <summary>
		/// Byte offset into the UDB, coded in three bytes. Send derives it from a page number
		/// rather than taking it directly.
		/// </summary>
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		/// <summary>
		/// Three reserved bytes between Cnt and Data. The getter always returns null and there is
		/// no setter, so their content is left entirely to the ReservedBytes coding.
		/// </summary>
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] reserved1
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Bytes coding with no length argument, unlike Page in DatalogPromt, which passes 256.
		/// Send keeps Cnt equal to Data.Length.
		/// </summary>
		[SerializedType(Serializer.Coding.Bytes, new object[]
		{

		})]
		public byte[] Data
		{
			get;
			set;
		}
		/// <summary>
		/// pageNumber is turned into a byte offset in 256-byte pages: page 0 gives 0 and page 3
		/// gives 768. The product is uint arithmetic, unchecked by default, so a page of 16777216
		/// or more wraps around. data must not be null, since its Length is read before anything is
		/// sent.
		/// </summary>
		public static void Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint serial, ClassesUsb.BinaryUDBNo UDBCode, uint pageNumber, byte[] data)
		{
			WriteNodeBinaryUDBRequest writeNodeBinaryUDBRequest = new WriteNodeBinaryUDBRequest();
			writeNodeBinaryUDBRequest.NodeSerialID = serial;
			writeNodeBinaryUDBRequest.Group = 0;
			writeNodeBinaryUDBRequest.UDBNo = UDBCode;
			writeNodeBinaryUDBRequest.Offset = pageNumber * 256u;
			writeNodeBinaryUDBRequest.Cnt = (uint)data.Length;
			writeNodeBinaryUDBRequest.Data = data;
			factory.sendMessageToNodeVoid(access, serial, ref TxPower, writeNodeBinaryUDBRequest);
		}
	}
	/// <summary>
	/// Same layout as the binary write, but UDBType is fixed to TextData and the UDB number is
	/// typed TextUDBNo.
	/// </summary>
	public class WriteNodeTextUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 88;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.TextData;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TextUDBNo UDBNo
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] reserved1
		{
			get
			{
				return null;
			}
		}
		[SerializedType(Serializer.Coding.Bytes, new object[]
		{

		})]
		public byte[] Data
		{
			get;
			set;
		}
		/// <summary>
		/// Encodes the string as UTF-8 before delegating, so the count is in bytes, not characters:
		/// "Temp" gives 4 bytes, while a lone "é" gives 2. Encoding.UTF8.GetBytes throws
		/// ArgumentNullException for a null string before any request is built.
		/// </summary>
		public static void Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint serial, ClassesUsb.TextUDBNo UDBCode, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			WriteNodeTextUDBRequest.Send(factory, access, ref TxPower, serial, UDBCode, bytes);
		}
		/// <summary>
		/// Offset is always 0, so each call writes from the start of the selected text UDB.
		/// textBytes must not be null because its Length is read. Group is 0 and the serial both
		/// fills the body and addresses the message.
		/// </summary>
		public static void Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint serial, ClassesUsb.TextUDBNo UDBCode, byte[] textBytes)
		{
			WriteNodeTextUDBRequest writeNodeTextUDBRequest = new WriteNodeTextUDBRequest();
			writeNodeTextUDBRequest.NodeSerialID = serial;
			writeNodeTextUDBRequest.Group = 0;
			writeNodeTextUDBRequest.UDBNo = UDBCode;
			writeNodeTextUDBRequest.Offset = 0u;
			writeNodeTextUDBRequest.Cnt = (byte)textBytes.Length;
			writeNodeTextUDBRequest.Data = textBytes;
			factory.sendMessageToNodeVoid(access, serial, ref TxPower, writeNodeTextUDBRequest);
		}
	}
	/// <summary>
	/// Writes the CurrentLoggerTaskAndStatus slot of the Tasks UDB. UDBType, UDBNo, Offset 0 and
	/// Cnt 16 are all fixed in getters, so only the node serial and the LoggerTask payload vary.
	/// Cnt stays 16 whatever Task holds.
	/// </summary>
	public class WriteNodeTaskUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 88;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.Tasks;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TasksUDBNo UDBNo
		{
			get
			{
				return ClassesUsb.TasksUDBNo.CurrentLoggerTaskAndStatus;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get
			{
				return 0u;
			}
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get
			{
				return 16u;
			}
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] reserved1
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// The nested LoggerTask is Struct-coded and follows the three reserved bytes.
		/// </summary>
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public LoggerTask Task
		{
			get;
			set;
		}
		/// <summary>
		/// Group is set to 0, and the same nodeSerialID both fills NodeSerialID and addresses the
		/// message. No answer reaches the caller.
		/// </summary>
		public static void Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialID, LoggerTask task)
		{
			WriteNodeTaskUDBRequest writeNodeTaskUDBRequest = new WriteNodeTaskUDBRequest();
			writeNodeTaskUDBRequest.NodeSerialID = nodeSerialID;
			writeNodeTaskUDBRequest.Group = 0;
			writeNodeTaskUDBRequest.Task = task;
			factory.sendMessageToNodeVoid(access, nodeSerialID, ref TxPower, writeNodeTaskUDBRequest);
		}
	}
	/// <summary>
	/// One alarm preprocessor entry built from bit fields. Source (6 bits) and Reserved1 (2 bits)
	/// make 8 bits, Threshold follows as Integer2, then Grace (4), Reserved2 (1), GraceCumulative
	/// (2) and Comparison (1) make another 8. Changing one width changes its group's total of
	/// eight.
	/// </summary>
	public class Preprocessor : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Bits6, new object[]
		{

		})]
		public AlarmSource Source
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits2, new object[]
		{

		})]
		public byte Reserved1
		{
			get;
			set;
		}
		/// <summary>
		/// Held in a uint but coded as Integer2. Its use depends on Source and Comparison, which
		/// this type does not interpret.
		/// </summary>
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Threshold
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits4, new object[]
		{

		})]
		public Grace Grace
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool Reserved2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits2, new object[]
		{

		})]
		public CumulativeGrace GraceCumulative
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits1, new object[]
		{

		})]
		public Comparison Comparison
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Reaction settings for one alarm. After the ID byte come two 8-bit groups: RFMessageBehaviour
	/// 3 + Reserved 3 + IsSendRFWhenTriggerChanges 1 + PutTimeStamp 1, then GatewayRelayBehaviour 3
	/// + IsTurnOffRelayIfConditionOver 1 + Reserved4 4. Reserved3, a nested LocalRelayBehaviour and
	/// Reserved2 follow.
	/// </summary>
	public class AlarmPostProcessor : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte ID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits3, new object[]
		{

		})]
		public RFMessageBehaviour RFMessageBehaviour
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits3, new object[]
		{

		})]
		public byte Reserved
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool IsSendRFWhenTriggerChanges
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool PutTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits3, new object[]
		{

		})]
		public GatewayRelayBehaviour GatewayRelayBehaviour
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool IsTurnOffRelayIfConditionOver
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits4, new object[]
		{

		})]
		public byte Reserved4
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Reserved3
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public LocalRelayBehaviour LocalRelayBehaviour
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Reserved2
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Eight bits in all: a set flag and a reset flag, each followed by three reserved bits (1 + 3
	/// + 1 + 3).
	/// </summary>
	public class LocalRelayBehaviour : SerializedStuct
	{
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool IsSetRelay
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits3, new object[]
		{

		})]
		public byte Reserved1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool IsResetRelay
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Bits3, new object[]
		{

		})]
		public byte Reserved2
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Whole alarm-task payload. WriteAlarmTaskUDBRequest sends it, and ReadAlarmTaskUDBAnswer and
	/// AlarmTaskPromt hold it. Four Preprocessors come first, then two set/reset groups, then two
	/// AlarmPostProcessors. The groups differ in their last byte: group 1 ends with
	/// IsAlarmWhenLoggingOnly (BooleanByte), group 2 with CumulativeGracePeriod2.
	/// </summary>
	public class AlarmTasks : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public Preprocessor Preprocessor1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public Preprocessor Preprocessor2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public Preprocessor Preprocessor3
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public Preprocessor Preprocessor4
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public Source SetSource1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public Source ResetSource1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ResetEvent ResetEvent1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ResetOption ResetOption1
		{
			get;
			set;
		}
		/// <summary>
		/// Settable here, unlike reserved1 in the request classes, so a caller may supply these
		/// three bytes.
		/// </summary>
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] Reserved1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanByte, new object[]
		{

		})]
		public bool IsAlarmWhenLoggingOnly
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public Source SetSource2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public Source ResetSource2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ResetEvent ResetEvent2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ResetOption ResetOption2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] Reserved2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public CumulativeGracePeriod CumulativeGracePeriod2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmPostProcessor PostProcessor1
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmPostProcessor PostProcessor2
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Writes the CurrentAlarmTask slot of the Tasks UDB with the fixed selection below. Only the
	/// serial and the AlarmTasks payload vary.
	/// </summary>
	public class WriteAlarmTaskUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 88;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.Tasks;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TasksUDBNo UDBNo
		{
			get
			{
				return ClassesUsb.TasksUDBNo.CurrentAlarmTask;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get
			{
				return 0u;
			}
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			// 44 matches AlarmTasks if each Integer2 takes two bytes and bit fields pack eight to
			// a byte. Four Preprocessors at 4 bytes give 16, each set/reset group gives 4 + 3 + 1
			// = 8 (16 for both), and two PostProcessors at 6 bytes give 12, so 16 + 16 + 12 = 44.
			// Resizing AlarmTasks without changing this count breaks that match.
			get
			{
				return 44u;
			}
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			3
		})]
		public byte[] reserved1
		{
			get
			{
				return null;
			}
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmTasks Tasks
		{
			get;
			set;
		}
		/// <summary>
		/// Mirrors WriteNodeTaskUDBRequest.Send: Group 0, the same serial in the body and the
		/// address, and no answer.
		/// </summary>
		public static void Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialID, AlarmTasks task)
		{
			WriteAlarmTaskUDBRequest writeAlarmTaskUDBRequest = new WriteAlarmTaskUDBRequest();
			writeAlarmTaskUDBRequest.NodeSerialID = nodeSerialID;
			writeAlarmTaskUDBRequest.Group = 0;
			writeAlarmTaskUDBRequest.Tasks = task;
			factory.sendMessageToNodeVoid(access, nodeSerialID, ref TxPower, writeAlarmTaskUDBRequest);
		}
	}
	/// <summary>
	/// Read counterpart with Command 87 and the same fixed UDB type, number, offset and count as
	/// the alarm write. It ends at Cnt, with no reserved bytes or payload.
	/// </summary>
	public class ReadAlarmTaskUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 87;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.Tasks;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TasksUDBNo UDBNo
		{
			get
			{
				return ClassesUsb.TasksUDBNo.CurrentAlarmTask;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get
			{
				return 0u;
			}
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get
			{
				return 44u;
			}
		}
		/// <summary>
		/// Returns the factory's typed ReadAlarmTaskUDBAnswer. Its Task property has the same
		/// AlarmTasks type that WriteAlarmTaskUDBRequest.Send accepts.
		/// </summary>
		public static ReadAlarmTaskUDBAnswer Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialID)
		{
			ReadAlarmTaskUDBRequest readAlarmTaskUDBRequest = new ReadAlarmTaskUDBRequest();
			readAlarmTaskUDBRequest.NodeSerialID = nodeSerialID;
			readAlarmTaskUDBRequest.Group = 0;
			return factory.sendMessageToNode<ReadAlarmTaskUDBAnswer>(access, nodeSerialID, ref TxPower, readAlarmTaskUDBRequest);
		}
	}
	/// <summary>
	/// Derives from NodeAnswerStuct rather than SerializedStuct. It echoes the UDB type, UDB
	/// number, Offset and Cnt ahead of the AlarmTasks payload.
	/// </summary>
	public class ReadAlarmTaskUDBAnswer : NodeAnswerStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TextUDBNo TextUDBNo
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmTasks Task
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo fixed at 3 whose payload is a full ReadAlarmTaskUDBAnswer. Every Promt
	/// class here shares the same header: RepNo, an Integer3 Serial, a DateTime01012001 timestamp
	/// under varying names, MsgCnt, Len, Cnt and eight reserved UDBHeader bytes.
	/// </summary>
	public class AlarmTaskPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 3;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime InfoTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public ReadAlarmTaskUDBAnswer Data
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo 2 carrying a ReadNodeTextUDBAnswer. DatalogPageUDBPromt and
	/// DeviceLocationPromt have the same layout and differ only in RepNo (4 and 1) and, for the
	/// first, the timestamp's name.
	/// </summary>
	public class MissionCommentPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 2;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime InfoTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public ReadNodeTextUDBAnswer Data
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Same layout as MissionCommentPromt, but RepNo is settable. The other Promt classes fix RepNo
	/// at one of 1 to 7, each class a different value, while this one takes it from its
	/// constructor.
	/// </summary>
	public class PasswordCommentPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime InfoTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public ReadNodeTextUDBAnswer Data
		{
			get;
			set;
		}
		/// <summary>
		/// Declaring this constructor removes the implicit parameterless one, so instances must be
		/// built from a serial, an id and an answer. InfoTimeStamp stays default(DateTime), MsgCnt,
		/// Len and Cnt stay 0, and UDBHeader stays null until assigned.
		/// </summary>
		public PasswordCommentPromt(uint serial, byte promtId, ReadNodeTextUDBAnswer answer)
		{
			this.RepNo = promtId;
			this.Data = answer;
			this.Serial = serial;
		}
	}
	/// <summary>
	/// Report with RepNo 7 that lays out its payload inline instead of nesting a struct. It carries
	/// the Domain, AlarmSrc and AlarmFlags trio also found in AlarmPromt and RFReportAnswer, then
	/// mission and reserved bytes, three sensor periods, an optional mission timestamp and a data
	/// page.
	/// </summary>
	public class DatalogPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 7;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime DongleTime
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer4, new object[]
		{

		})]
		public uint Domain
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmSrc AlarmSrc
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public AlarmFlags AlarmFlags
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Mission
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte ReservedByte2
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte ReservedByte1
		{
			get;
			set;
		}
		/// <summary>
		/// MeasurementPeriod gets a whole Byte here, whereas Report_Description codes the same enum
		/// in 4 bits.
		/// </summary>
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public MeasurementPeriod Sensor1Period
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public MeasurementPeriod Sensor2Period
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public MeasurementPeriod Sensor3Period
		{
			get;
			set;
		}
		/// <summary>
		/// Nullable and coded with NullableDateTime01012001 rather than the DateTime01012001 used
		/// for DongleTime, so this value may be absent.
		/// </summary>
		[SerializedType(Serializer.Coding.NullableDateTime01012001, new object[]
		{

		})]
		public DateTime? MissionTimeStamp
		{
			get;
			set;
		}
		/// <summary>
		/// The only Bytes coding in this file with a length argument. Its 256 equals the page size
		/// WriteNodeBinaryUDBRequest.Send uses to compute offsets.
		/// </summary>
		[SerializedType(Serializer.Coding.Bytes, new object[]
		{
			256
		})]
		public byte[] Page
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo 4 carrying a ReadNodeTextUDBAnswer. Here the header timestamp is named
	/// MissionTimeStamp and is not nullable.
	/// </summary>
	public class DatalogPageUDBPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 4;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime MissionTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public ReadNodeTextUDBAnswer Data
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo 6 carrying Domain, AlarmSrc and AlarmFlags inline, like RFReportAnswer,
	/// but ending with a GatewayRelay byte instead of a Report_Description.
	/// </summary>
	public class AlarmPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 6;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime DongleTime
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer4, new object[]
		{

		})]
		public uint Domain
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmSrc AlarmSrc
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public AlarmFlags AlarmFlags
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte GatewayRelay
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo 5. Unlike AlarmPromt, it nests its fields inside an RFReportAnswer struct
	/// after the common header.
	/// </summary>
	public class RFReportPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 5;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime DongleTime
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public RFReportAnswer Data
		{
			get;
			set;
		}
	}
	/// <summary>
	/// A plain SerializedStuct, not a NodeAnswerStuct like ReadAlarmTaskUDBAnswer. In this file it
	/// serves only as the nested payload of RFReportPromt.
	/// </summary>
	public class RFReportAnswer : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Integer4, new object[]
		{

		})]
		public uint Domain
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public AlarmSrc AlarmSrc
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public AlarmFlags AlarmFlags
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public Report_Description Report_Description
		{
			get;
			set;
		}
	}
	/// <summary>
	/// A sensor type byte, a data format byte and a Value held in a uint but coded as Integer2.
	/// </summary>
	public class ReportItem : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public SensorType Type
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public DataFormat Format
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Value
		{
			get;
			set;
		}
	}
	/// <summary>
	/// One byte of bit fields: a 4-bit RF_REP_RATE and four single-bit flags, 4 + 1 + 1 + 1 + 1 =
	/// 8. Because RF_REP_RATE gets only 4 bits, values assigned to it need to fit in 0 to 15.
	/// </summary>
	public class Report_Description : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Bits4, new object[]
		{

		})]
		public MeasurementPeriod RF_REP_RATE
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool SNS3_PRESENT
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool SNS2_PRESENT
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool SNS1_PRESENT
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.BooleanBit, new object[]
		{

		})]
		public bool RF_REP_RECEIPT
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Report with RepNo 1 carrying a ReadNodeTextUDBAnswer after the common header.
	/// </summary>
	public class DeviceLocationPromt : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte RepNo
		{
			get
			{
				return 1;
			}
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Serial
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.DateTime01012001, new object[]
		{

		})]
		public DateTime InfoTimeStamp
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint MsgCnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Len
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.ReservedBytes, new object[]
		{
			8
		})]
		public byte[] UDBHeader
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Struct, new object[]
		{

		})]
		public ReadNodeTextUDBAnswer Data
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Text read request with Command 87 and UDBType fixed to TextData. Like
	/// ReadAlarmTaskUDBRequest, it ends at Cnt with no reserved bytes or payload.
	/// </summary>
	public class ReadNodeTextUDBRequest : SerializedStuct
	{
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Command
		{
			get
			{
				return 87;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public byte Group
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint NodeSerialID
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.UDBType UDBType
		{
			get
			{
				return ClassesUsb.UDBType.TextData;
			}
		}
		[SerializedType(Serializer.Coding.Byte, new object[]
		{

		})]
		public ClassesUsb.TextUDBNo TextUDBNo
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer3, new object[]
		{

		})]
		public uint Offset
		{
			get;
			set;
		}
		[SerializedType(Serializer.Coding.Integer2, new object[]
		{

		})]
		public uint Cnt
		{
			get;
			set;
		}
		/// <summary>
		/// Sets Group 0 and sets Offset and Cnt explicitly to 0, so only the serial and uDBNo vary
		/// between calls. The factory returns a ReadNodeTextUDBAnswer, the same type several Promt
		/// classes nest as Data.
		/// </summary>
		public static ReadNodeTextUDBAnswer Send(USBGatewayFactory.UsbGatewayFactory factory, Password access, ref Range TxPower, uint nodeSerialID, ClassesUsb.TextUDBNo uDBNo)
		{
			ReadNodeTextUDBRequest readNodeTextUDBRequest = new ReadNodeTextUDBRequest();
			readNodeTextUDBRequest.Group = 0;
			readNodeTextUDBRequest.NodeSerialID = nodeSerialID;
			readNodeTextUDBRequest.TextUDBNo = uDBNo;
			readNodeTextUDBRequest.Offset = 0u;
			readNodeTextUDBRequest.Cnt = 0u;
			return factory.sendMessageToNode<ReadNodeTextUDBAnswer>(access, nodeSerialID, ref TxPower, readNodeTextUDBRequest);
		}
	}
}
