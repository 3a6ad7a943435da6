/*
 * Turns objects into a compact bit-packed byte format and reads them back, driven by
 * SerializedTypeAttribute marks on their fields and properties. getFields collects the marked
 * members of a SerializedStuct in reflection order. toBytes writes each value through a
 * BitAgregator, which packs bits least-significant first. fromStream builds a new instance and
 * fills it through a BitReader, which reads bits in that same order. Both directions must walk
 * members in the same order and use the same Coding per member, or the stream goes out of step.
 * toString and GetEnumDescription render the same members as text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ClassesUsb;
using System.Collections;

namespace Serializer
{
/// <summary>
/// Marks a member whose data may be missing at the end of the stream; once fromStream reaches a
/// marked member, running out of data there or in any later member no longer throws.
/// </summary>
public class Optional:Attribute
{
}

/// <summary>
/// Attached to a field or property to include it in serialization and choose its wire Coding.
/// </summary>
public class SerializedTypeAttribute : Attribute
{
    public Coding Type;
    /// <summary>
    /// Byte count, used only by the ReservedBytes and Bytes codings; zero for the other
    /// constructors.
    /// </summary>
    public int Length;

    public SerializedTypeAttribute(Coding type)
    {
	Type = type;
	Length = 0;
    }

    public SerializedTypeAttribute(Coding type,int length)
    {
	Type = type;
	Length = length;
    }

    /// <summary>
    /// Only the first extra argument is read, and it is unboxed as int, so it must be a boxed int
    /// or the constructor throws.
    /// </summary>
    public SerializedTypeAttribute(Coding type, params object[] args)
    {
	Type = type;
	Length = (args.Length > 0) ? (int)args[0] : 0;
    }
}

/// <summary>
/// Integer codings are big-endian; Bits and BooleanBit codings share bytes with neighbouring
/// values; the date codings count seconds from 2001-01-01 UTC.
/// </summary>
public enum Coding
{
    Byte,
    BooleanByte,
    BooleanBit,
    Bits1,
    Bits2,
    Bits3,
    Bits4,
    Bits5,
    Bits6,
    Bits7,
    Integer2,
    Integer3,
    Integer4,
    Integer6,
    DateTime01012001,
    NullableDateTime01012001,
    ReservedBytes,
    Bytes,
    LengthAndBytes,
    Length2AndBytes,
    Struct,
    /// <summary>
    /// Read by ExtractTypeFromStream as one length byte followed by that many structs; toBytes has
    /// no case for it and reaches its default.
    /// </summary>
    Array,
    Dictionary
}

public class Serializer
{
	/// <summary>
	/// One serialized member found by getFields: its attribute, declared type, reflection handle
	/// and the value it held when it was collected.
	/// </summary>
	class SerializedEntry
	{
	    public string Name;
	    public SerializedTypeAttribute Type;
	    /// <summary>
	    /// Snapshot taken in getFields; toString prints it, while toBytes reads the member again
	    /// through getValue.
	    /// </summary>
	    public object Value;
	    /// <summary>
	    /// The member's own type (field or property type), which picks enum handling, nested struct
	    /// type and element types.
	    /// </summary>
	    public Type FieldType;
	    public MemberTypes MemberType;
	    public MemberInfo Member;
	    public bool IsOptional;

	    public void setValue(SerializedStuct instance, object value)
	    {
		if (MemberType == MemberTypes.Field )
		    (Member as FieldInfo).SetValue(instance, value);
		else if (MemberType == MemberTypes.Property)
		{
		    // Read-only properties are skipped without error, so a decoded value for them is
		    // dropped.
		    if ((Member as PropertyInfo).CanWrite)
			(Member as PropertyInfo).SetValue(instance, value,null);
		}
		else
		    throw new NotImplementedException("SerializedEntry.setValue");
	    }

	    public object getValue(SerializedStuct instance)
	    {
		if (MemberType == MemberTypes.Field)
		    return ((Member as FieldInfo).GetValue(instance));
		else if (MemberType == MemberTypes.Property)
		    return ((Member as PropertyInfo).GetValue(instance,null));
		else
		    throw new NotImplementedException("SerializedEntry.getValue");
	    }
	}

	/// <summary>
	/// Builds one entry per field or property that carries SerializedTypeAttribute; this list order
	/// is the wire order for both encoding and decoding.
	/// </summary>
	static List<SerializedEntry> getFields(SerializedStuct instance)
	{
	    List<SerializedEntry> Entries = new List<SerializedEntry>();

	    // all public or non public member fields and properties
	    foreach(MemberInfo mi in instance.GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
	    {
		//all serialized type attributes for this member field or property
		foreach (object attr in mi.GetCustomAttributes(true))
		    if (attr is SerializedTypeAttribute)
		    {
			// serialized field or property
			SerializedEntry entry = new SerializedEntry();
			entry.Name = mi.Name;
			entry.Type = attr as SerializedTypeAttribute;
			// Placeholder only; both branches below overwrite it with the member's real type.
			entry.FieldType = mi.DeclaringType;
			entry.MemberType = mi.MemberType;
			entry.Member =  mi;
			// Inherited Optional attributes count as well.
			entry.IsOptional = mi.IsDefined(typeof(Optional),true);

			if (mi.MemberType == MemberTypes.Property)
			{
			    entry.Value  = (mi as PropertyInfo).GetValue(instance,null);
			    entry.FieldType = (mi as PropertyInfo).PropertyType;
			    Entries.Add(entry);
			}
			else if (mi.MemberType == MemberTypes.Field)
			{
			    entry.Value = (mi as FieldInfo).GetValue(instance);
			    entry.FieldType = (mi as FieldInfo).FieldType;
			    Entries.Add(entry);
			}
		    }
	    }
	    return Entries;
	}

public class WrongMessageSizeException : Exception
{
    public WrongMessageSizeException():base() {}
}

/// <summary>
/// Appends values bit by bit into a 64-bit buffer, least significant bit first, moving each
/// completed byte into data.
/// </summary>
public class BitAgregator
{
	List<byte> data = new List<byte>();
	/// <summary>
	/// Bits not yet formed into a whole byte sit in the low bits of buffer; inBuffer counts them.
	/// </summary>
	private ulong buffer;
	private int inBuffer;

    	public void AddByte(byte value)
    	{
		AddBits(value,8);
    	}

	/// <summary>
	/// Writes the low 32 bits big-endian; with pending bits the bytes are not byte-aligned in the
	/// output.
	/// </summary>
	public void Add4Bytes(ulong value)
	{
		AddByte((byte)(( value & 0xFF000000) >> 24));
		AddByte((byte)(( value & 0x00FF0000) >> 16));
		AddByte((byte)(( value & 0x0000FF00) >> 8));
		AddByte((byte)( value & 0x000000FF));
	}

	public void Add3Bytes(ulong value)
	{
		AddByte((byte)(( value & 0x00FF0000) >> 16));
		AddByte((byte)(( value & 0x0000FF00) >> 8));
		AddByte((byte)( value & 0x000000FF));
	}

	public void AddBytes(byte[] bytes)
	{
		foreach(byte b in bytes)
			AddByte(b);
	}

	/// <summary>
	/// Pads any remaining partial byte with zero high bits. Example: after AddBits(5,3) the single
	/// output byte is 0x05.
	/// </summary>
	public byte[] GetArrayOfBytes()
	{
		while(inBuffer > 0)
		{
		   data.Add((byte)(buffer & 0xFF));
		   buffer >>= 8;
		   inBuffer -= 8;
		}
		return data.ToArray();
	}


	public void AddBit(byte value)
	{
	    AddBits(value,1);
	}

	/// <summary>
	/// Keeps only the low bits bits of value; counts above 8 leave mask at zero, so that many zero
	/// bits are appended.
	/// </summary>
	public void AddBits(byte value,int bits)
	{
	    if (bits == 0) return;
	    ulong mask = 0;
	    switch(bits)
	    {
		case 1: mask = 0x01; break;
		case 2: mask = 0x03; break;
		case 3: mask = 0x07; break;
		case 4: mask = 0x0F; break;
		case 5: mask = 0x1F; break;
		case 6: mask = 0x3F; break;
		case 7: mask = 0x7F; break;
		case 8: mask = 0xFF; break;
	    }

	    ulong maskedValue = mask & value;
	    // New bits go above those already pending. Example: pending 0b101 (3 bits) plus
	    // AddByte(0xFF) gives 0x7FD with 11 bits; flush emits 0xFD and keeps 0b111.
	    maskedValue <<=inBuffer;
	    buffer |= maskedValue;
	    inBuffer+=bits;
	    flush();
	}

	private void flush()
	{
	    while (inBuffer >= 8)
	    {
		   data.Add((byte)(buffer & 0xFF));
		   buffer >>= 8;
		   inBuffer -= 8;
	    }
	}

}

/// <summary>
/// Reads bits from a byte array in the order BitAgregator writes them, so packed values round-trip.
/// </summary>
public class BitReader : IDisposable
{
	private int _bit;

	System.IO.Stream _stream;

	private byte _currentByte;

	/// <summary>
	/// Loads the first byte at once, so an empty array throws IndexOutOfRangeException here.
	/// </summary>
	public BitReader(byte[] data)
	{
	    _stream = new System.IO.MemoryStream(data);
	    int a = _stream.ReadByte();
	    if (a == -1)
		throw new IndexOutOfRangeException();

	    _bit = 0;
	    _currentByte = (byte)a;
	}

   	public void Dispose()
    	{
		if (_stream != null)
	    		_stream.Dispose();
    	}

	public bool ReadBit()
	{
		return ReadBit(false);
	}

 	/// <summary>
 	/// Loads the next byte only after all 8 bits of the current one are used; the end of data shows
 	/// up as IndexOutOfRangeException, which fromStream relies on. Default order is bit 0 first;
 	/// bigEndian takes bit 7 first.
 	/// </summary>
 	public bool ReadBit(bool bigEndian)
	{
	    if (_bit == 8)
	    {
		int a = _stream.ReadByte();
		if (a == -1) 
			throw new IndexOutOfRangeException();
		_bit = 0;
		_currentByte = (byte)a;
	    }
	    bool retv;
	    if (!bigEndian)
		retv = (((_currentByte) & (1 << (_bit))) > 0);
	    else
		retv = (((_currentByte) & (1 << (7-(_bit)))) > 0);
	    
	    _bit++;
	    
	    return retv;
	}

	/// <summary>
	/// Big-endian, the inverse of toBytes for Integer2; the readers below follow the same pattern
	/// for 3, 4 and 6 bytes.
	/// </summary>
	public UInt32 readInteger2()
	{
		UInt32 value = 0;
		value += (UInt32)readByte() << 8;
		value += (UInt32)readByte();

		return value;
	}

	public UInt32 readInteger3()
	{
		UInt32 value = 0;
		value += (UInt32)readByte() << 16;
		value += (UInt32)readByte() << 8;
		value += (UInt32)readByte();

		return value;
	}


	public UInt32 readInteger4()
	{
		UInt32 value = 0;
		value += (UInt32)readByte() << 24;
		value += (UInt32)readByte() << 16;
		value += (UInt32)readByte() << 8;
		value += (UInt32)readByte();
		return value;
	}

	public UInt64 readInteger6()
	{
		UInt64 value = 0;
		value += (UInt64)readByte() << 40;
		value += (UInt64)readByte() << 32;
		value += (UInt64)readByte() << 24;
		value += (UInt64)readByte() << 16;
		value += (UInt64)readByte() << 8;
		value += (UInt64)readByte();

		return value;
	}

	/// <summary>
	/// Reads 8 bits from the current bit position, which need not be a byte boundary. Each bit
	/// enters at 0x80 and is shifted right, so the first bit read lands in bit 0.
	/// </summary>
	public byte readByte()
	{
		byte buff = 0;
		for (int bit=0 ; bit < 7 ; bit++)
		{
			buff |= (byte)((ReadBit())?0x80:00);
			buff >>= 1;
			
		}
		buff |= (byte)((ReadBit())?0x80:00);
		return buff;
	}
	


	/// <summary>
	/// Same scheme as readByte for fewer bits: the first bit ends in bit 0.
	/// </summary>
	public byte read2Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		// Brings the top two bits down to the bottom. Example: bits 1 then 1 give 0xC0, shifted by
		// 6 to 0x03.
		buff >>= 7-2+1;
		return buff;
	}

	public byte read3Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 7-3+1;
		return buff;
	}

	public byte read4Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 7-4+1;

		return buff;
	}

	public byte read5Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 7-5+1;

		return buff;
	}

	public  byte read6Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 7-6+1;

		return buff;
	}

	public  byte read7Bits()
	{
		byte buff = 0;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;
		
		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		if ((ReadBit())) buff |= 0x80;
		buff >>= 1;

		return buff;
	}
}

	/// <summary>
	/// Appends one value to result according to typeCoding; fieldType is the member's declared type
	/// and SerType supplies Length.
	/// </summary>
	private static void toBytes(ref BitAgregator result,Coding typeCoding, Type fieldType, SerializedTypeAttribute SerType, object obj)
	{
switch(typeCoding)
 {

case Coding.Dictionary:
		// The dictionary's key type must be an enum whose members each carry
		// SerializedTypeAttribute and ObjectType, which give the coding and type of that key's
		// value.
		Type valueEnumType = fieldType.GetGenericArguments()[0];

		IDictionary dictionary = (IDictionary)obj;

		int count = dictionary.Count;
		// Count is one byte, so more than 255 entries wrap.
		result.AddByte((byte)count);

		// Keys and values are paired by walking both enumerators together.
		IEnumerator keys = dictionary.Keys.GetEnumerator();
		IEnumerator values= dictionary.Values.GetEnumerator();

		for(int i = 0; i< count;i++)
		{
			keys.MoveNext();
			values.MoveNext();

			object enumValue = keys.Current;
			object valueValue = values.Current;

			MemberInfo mi = valueEnumType.GetMember(Enum.GetName(valueEnumType, enumValue))[0];
			SerializedTypeAttribute serType = (SerializedTypeAttribute)mi.GetCustomAttributes(typeof(SerializedTypeAttribute), false)[0];

			ObjectType dictType = (ObjectType)mi.GetCustomAttributes(typeof(ObjectType), false)[0];

			// Each value is encoded into its own aggregator, so it is padded to whole bytes before
			// being added after its key byte.
			BitAgregator agr = new BitAgregator();
			toBytes(ref agr,serType.Type,dictType.type,serType, valueValue);

			// Unboxes the key, so the enum's underlying type must be byte.
			result.AddByte((byte)enumValue);
			result.AddBytes(agr.GetArrayOfBytes());
		}

		break;

case Coding.Integer2:
		// Integer2 accepts any convertible number, while Integer3 and Integer4 unbox and need a
		// uint, and Integer6 a ulong.
		UInt32 i2 = Convert.ToUInt32(obj);
		result.AddByte((byte)((i2 & 0xFF00) >> 8));
		result.AddByte((byte)(i2 & 0x00FF));
		break;

case Coding.Integer3:
		UInt32 i3 = (UInt32)obj;
		result.AddByte((byte)((i3 & 0xFF0000) >> 16));
		result.AddByte((byte)((i3 & 0x00FF00) >> 8));
		result.AddByte((byte)(i3 & 0x0000FF));
		break;

case Coding.Integer4:
		UInt32 i4 = (UInt32)obj;
		result.AddByte((byte)((i4 & 0xFF000000) >> 24));
		result.AddByte((byte)((i4 & 0x00FF0000) >> 16));
		result.AddByte((byte)((i4 & 0x0000FF00) >> 8));
		result.AddByte((byte)(i4 & 0x000000FF));
		break;

case Coding.Integer6:
		UInt64 i6 = (UInt64)obj;
		result.AddByte((byte)((i6 & 0x0000FF0000000000) >> 40));
		result.AddByte((byte)((i6 & 0x000000FF00000000) >> 32));
		result.AddByte((byte)((i6 & 0x00000000FF000000) >> 24));
		result.AddByte((byte)((i6 & 0x0000000000FF0000) >> 16));
		result.AddByte((byte)((i6 & 0x000000000000FF00) >> 8));
		result.AddByte((byte)(i6 & 0x00000000000000FF));
		break;

case Coding.NullableDateTime01012001:
		{
                // Null is written as zero, which decodes back to null.
                int time01012001 = 0;
                DateTime? nvalue = (DateTime?)obj;
                if (nvalue.HasValue)
                {
                    nvalue = nvalue.Value.ToUniversalTime();
                    // Example: 2001-01-02 00:00 UTC gives 86400 seconds, written as 00 01 51 80.
                    TimeSpan span = nvalue.Value - new DateTime(2001,1,1,0,0, 0,DateTimeKind.Utc);
                    time01012001 = (int)span.TotalSeconds;
                }

		result.AddByte((byte)((time01012001 & 0xFF000000) >> 24));
		result.AddByte((byte)((time01012001 & 0x00FF0000) >> 16));
		result.AddByte((byte)((time01012001 & 0x0000FF00) >> 8));
		result.AddByte((byte)(time01012001 & 0x000000FF));

		}
		break;


case Coding.DateTime01012001:
		{
		DateTime datetime = (DateTime)obj;
		datetime = datetime.ToUniversalTime();
		// DateTime.MinValue is written as zero rather than as a difference from 2001.
		if ((DateTime)obj == DateTime.MinValue)
		{	
			result.AddByte(0);
			result.AddByte(0);
			result.AddByte(0);
			result.AddByte(0);
			break;
		}

		TimeSpan span = datetime - new DateTime(2001,1,1,0,0, 0,DateTimeKind.Utc);
		int time01012001 = (int)span.TotalSeconds;

		result.AddByte((byte)((time01012001 & 0xFF000000) >> 24));
		result.AddByte((byte)((time01012001 & 0x00FF0000) >> 16));
		result.AddByte((byte)((time01012001 & 0x0000FF00) >> 8));
		result.AddByte((byte)(time01012001 & 0x000000FF));


		}
		break;

case Coding.Byte:
		{
		byte value = 0;
		
		// Enums are unboxed as int, so this coding needs an int-backed enum or a byte field; the
		// Bits cases follow the same rule.
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddByte(value);
		}
		break;


case Coding.Bits1:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBit(value);
		break;
		}

case Coding.Bits2:
		{
		byte value = 0;
		// Unlike the other Bits codings, Bits2 also accepts a plain int.
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else if (obj is int)
		    value = (byte)(int)obj;
		else
		    value = (byte)obj;

		result.AddBits(value,2);
		break;

		}

case Coding.Bits3:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBits(value,3);
		break;
		}


case Coding.Bits4:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBits(value,4);
		break;
		}

case Coding.Bits5:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBits(value,5);
		break;
		}

case Coding.Bits6:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBits(value,6);
		break;
		}

case Coding.Bits7:
		{
		byte value = 0;
		if (fieldType.IsEnum)
			value = (byte)(int)obj;
		else
			value = (byte)obj;

		result.AddBits(value,7);
		break;
		}

// Writes Length zero bytes whatever the member holds.
case Coding.ReservedBytes:
		for(int byteIndex = 0; byteIndex < SerType.Length; byteIndex++)
		    result.AddByte(0);

		break;
		

case Coding.Bytes:
		byte[] bytes = (byte[]) obj;
		result.AddBytes(bytes);
		break;

case Coding.Struct:
		SerializedStuct obj2 = (SerializedStuct)obj;
		// A null nested struct is replaced by a fresh default instance so the stream still carries
		// its bytes.
		if (obj2 == null)
			obj2 = (SerializedStuct)Activator.CreateInstance(fieldType);

		byte[] buff = obj2.ToBytes();
		result.AddBytes(buff);
		break;

case Coding.BooleanByte:
		if ((bool)obj)
			result.AddByte(1);
		else
			result.AddByte(0);
		break;

case Coding.BooleanBit:
		if ((bool)obj)
			result.AddBit(1);
		else
			result.AddBit(0);
		break;


case Coding.LengthAndBytes:
		Array some_bytes2 = (Array)obj;
		// Null is written as length zero, which decodes as an empty array.
		if (some_bytes2 == null)
		{
			result.AddByte(0);
			break;
		}
		// Length is a single byte, so arrays longer than 255 wrap; each element is unboxed as
		// byte.
		result.AddByte((byte)some_bytes2.Length);

		foreach(object b in some_bytes2)
			result.AddByte((byte)b);

		break;

case Coding.Length2AndBytes:
		Array some_bytes3 = (Array)obj;
		if (some_bytes3 == null)
		{
			result.AddByte(0);
			result.AddByte(0);
			break;
		}
		// Length is written as two bytes, high byte first.
		result.AddByte((byte)((some_bytes3.Length  & 0xFF00) >> 8));
		result.AddByte((byte)(some_bytes3.Length & 0x00FF));

		foreach(object b in some_bytes3)
			result.AddByte((byte)b);

		break;

default:
		throw new Exception("Unknown type : "+ typeCoding.ToString());
	}
	}

	/// <summary>
	/// Encodes every serialized member in getFields order and returns the packed bytes, with a
	/// final partial byte zero-padded.
	/// </summary>
	public static  byte[] toBytes(SerializedStuct instance)
	{
		BitAgregator buffer = new BitAgregator();

		foreach(SerializedEntry entry in getFields(instance))
		{
		    toBytes(ref buffer, entry.Type.Type, entry.FieldType, entry.Type, entry.getValue(instance));
		}

		return buffer.GetArrayOfBytes();
	}

	/// <summary>
	/// Returns null for null or empty data, or when the data runs out before a required member is
	/// filled.
	/// </summary>
	public static SerializedStuct fromStream(Type type,byte[] data,int offset)
	{
		if (data == null)
			return null;

		if (data.Length ==0)
			return null;

		try
		{
		    // Each skipped unit is 8 bits, so offset counts bytes from the start of data.
		    BitReader br = new BitReader(data);
		    // skip reading if offset is more than zero
		    for(int i =0; i < offset; i++)
			br.readByte();

		    return fromStream(type,ref br);
		}
		catch(IndexOutOfRangeException)
		{
		    return null;
		}
	}

	/// <summary>
	/// Decodes one value of the given coding into result; a false return means nothing should be
	/// assigned, which only ReservedBytes uses.
	/// </summary>
	static bool ExtractTypeFromStream(SerializedTypeAttribute serType,Type fieldType,Coding coding,ref BitReader data, out object result)
	{
	    switch(coding)
	    {
	    case Coding.Dictionary:
		    Type valueEnumType = fieldType.GetGenericArguments()[0];

		    byte count = data.readByte();

		    // Decoded values are typed object, because each key may carry a different value type.
		    Type[] types = {valueEnumType, typeof(Object)};

		    IDictionary dictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(types));

		    for (int i = 0; i < count; i++)
		    {
			byte index = data.readByte();

			// The key byte chooses the enum member whose attributes give the value's coding and
			// type; this mirrors the encoding side.
			MemberInfo mi = valueEnumType.GetMember(Enum.GetName(valueEnumType, index))[0];
			object[] serTypes = mi.GetCustomAttributes(typeof(SerializedTypeAttribute), false);
			object[] objTypes = mi.GetCustomAttributes(typeof(ObjectType), false);
			
			object value;

			if (ExtractTypeFromStream(serTypes[0] as SerializedTypeAttribute, (objTypes[0] as ObjectType).type, (serTypes[0] as SerializedTypeAttribute).Type, ref data, out value))
			    dictionary.Add(Enum.Parse(valueEnumType,index.ToString()), value);
		    }

		    result = dictionary;
		    return true;


	    case Coding.Array:
		    // One length byte, then each element is decoded as a full struct of the array's
		    // element type.
		    byte array_len = data.readByte();
		    Array some_array = Array.CreateInstance(fieldType.GetElementType(),array_len);
		    for(int i = 0;i < array_len ; i++)
		    {
			SerializedStuct arrayElement = fromStream(fieldType.GetElementType(),ref data);
			some_array.SetValue(arrayElement,i);
		    }
		    result = some_array;
		    return true;

	    case Coding.Struct:
		    result = fromStream(fieldType,ref data);
		    return true;

	    case Coding.Bits1:
		    // Bits1 yields a boxed int while Bits2 to Bits7 yield a boxed byte, so the member type
		    // must match for setValue.
		    result = data.ReadBit()?1:0 ;	
		    return true;

	    case Coding.Bits2:
		    result = data.read2Bits();
		    return true;

	    case Coding.Bits3:
		    result = data.read3Bits();
		    return true;

	    case Coding.Bits4:
		    result = data.read4Bits();
		    return true;

	    case Coding.Bits5:
		    result = data.read5Bits();
		    return true;

	    case Coding.Bits6:
		    result = data.read6Bits();
		    return true;

	    case Coding.Bits7:
		    result = data.read7Bits();
		    return true;

	    case Coding.BooleanBit:
		    result = data.ReadBit();	
		    return true;

	    case Coding.Integer2:
		    // Integer2, Integer3 and Integer4 all yield a boxed uint, and Integer6 a ulong.
		    result = data.readInteger2();
		    return true;

	    case Coding.Integer3:
		    result = data.readInteger3();
		    return true;

	    case Coding.Integer4:
		    result = data.readInteger4();
		    return true;


	    case Coding.Integer6:
		    result = data.readInteger6();
		    return true;

	    case Coding.ReservedBytes:
		    for(int i = 0;i < serType.Length ; i++)
		    {	
			data.readByte();
		    }
		    // Bytes are consumed only to keep position; the member is left untouched.
		    result = null;
		    return false;

	    case Coding.Bytes:
		    int len = serType.Length;
		    byte[] some_bytes = new byte[len];
		    for(int i = 0;i < len ; i++)
		    {	
			some_bytes[i] = data.readByte();
		    }
		    result = some_bytes;
		    return true;


	    case Coding.LengthAndBytes:
		    int len2 = data.readByte();
		    byte[] some_bytes2 = new byte[len2];
		    for(int i = 0;i < len2 ; i++)
		    {	
			some_bytes2[i] = data.readByte();
		    }
		    result = some_bytes2;
		    return true;

	    case Coding.Length2AndBytes:
		    // Two-byte big-endian length. Example: bytes 01 02 give 258.
		    int len3 = data.readByte();
		    len3 *=256;
		    len3 +=data.readByte();

		    byte[] some_bytes3 = new byte[len3];
		    for(int i = 0;i < len3 ; i++)
		    {	
			some_bytes3[i] = data.readByte();
		    }
		    result = some_bytes3;
		    return true;

	    case Coding.Byte:
		    result = data.readByte();
		    return true;

	    case Coding.BooleanByte:
		    // Only the value 1 decodes as true; any other byte is false.
		    if (data.readByte() == 1)
			result = true;
		    else
			result = false;
		    return true;

	    case Coding.DateTime01012001:
		    DateTime time01012001 = new DateTime(2001,1,1,0,0,0,0,DateTimeKind.Utc);
		    long value1 = data.readInteger4();
		    // Zero decodes to null, matching the MinValue case in toBytes; other values are
		    // converted from UTC to local time.
		    if(value1 == 0)
			result = null;
		    else
		    {
		    	DateTime time = time01012001.AddSeconds(value1);
		    	result = time.ToLocalTime();
		    }
		    return true;

	    case Coding.NullableDateTime01012001:
		    {
		    long value2 = data.readInteger4();
		    if (value2 == 0)
			result = null;
		    else
		    {
		    	DateTime time = new DateTime(2001,1,1,0,0,0,DateTimeKind.Utc).AddSeconds(value2);
		    	result = time.ToLocalTime();
		    }

		    }
		    return true;


	    default:
		    throw new Exception("Unknown type!");
	    }
	}

	public static SerializedStuct fromStream(Type type,ref BitReader data)
	{
	    // Needs a public parameterless constructor on type.
	    SerializedStuct instance = (SerializedStuct)(type.GetConstructor(Type.EmptyTypes)).Invoke(null);
	    bool isOptional = false;

	    foreach(SerializedEntry entry in getFields(instance))
	    {
		// Stays set for every later member, so missing data after the first Optional member is
		// tolerated.
		if (entry.IsOptional)
		    isOptional = true;

		try
		{
	            object result;
	            if (ExtractTypeFromStream(entry.Type, entry.FieldType, entry.Type.Type, ref data, out result))
		    entry.setValue(instance, result);
		}
		catch(System.IndexOutOfRangeException re)
		{
		    // Members whose read failed keep their constructor values.
		    if (!isOptional)
		       throw re;
		}
	    }
	    return instance;
	}

	public static string toString(SerializedStuct instance)
	{
	    // Nested structs are printed in full below their parent's lines with their own header,
	    // without extra indentation.
	    string result = instance.GetType().Name + ":\n";
	    foreach(SerializedEntry entry in getFields(instance))
	    {
		Coding codingType = entry.Type.Type;
		switch(codingType)
		{
		    case Coding.LengthAndBytes:
		    case Coding.Length2AndBytes:
			byte[] bytes = (byte[])entry.Value ?? new byte[0];
			result+="    "+entry.Name+"["+bytes.Length+"] : "+SerializedStuct.ToHexString(bytes)+"\n";
			break;

		    case Coding.Struct:
			// Reserved bytes are left out of the text.
			if (entry.Value == null)
			    result+="    "+entry.Name+" : \n";
			else
			    result+=toString(entry.Value as SerializedStuct);
			break;

		    case Coding.ReservedBytes:
			break;

		    default:
			// Enum values are shown by their Description text where one is present.
			if (entry.FieldType.IsEnum)
		    	    result+="    "+entry.Name+" : "+GetEnumDescription(entry.FieldType,entry.Value)+"\n";
			else
		    	    result+="    "+entry.Name+" : "+entry.Value+"\n";
			break;
		}
	    }
	    return result;
	}

	public static string GetEnumDescription(Enum instance)
	{
	    return GetEnumDescription(instance.GetType(),instance);
	}

	public static string GetEnumDescription(Type type,Object instance)
	{
	    // Looks up the enum member by its name; a value with no single matching member, such as a
	    // combination of flags, falls back to ToString.
	    System.Reflection.FieldInfo fieldInfo = type.GetField(instance.ToString());

	    if (fieldInfo == null)  return instance.ToString();
	    System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

	    if (attributes != null && attributes.Length > 0)
		return attributes[0].Description;
	    return instance.ToString();
	}
}

}
