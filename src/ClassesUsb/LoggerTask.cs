using System;
using Serializer;

namespace ClassesUsb
{
    // the 16 bytes of the current logger task (WriteNodeTaskUDBRequest, Cnt = 16)
    public class LoggerTask : SerializedStuct
    {
        /// <summary>
        /// Encoding writes Data as given, so it must hold exactly 16 bytes.
        /// </summary>
        [SerializedType(Coding.Bytes, 16)]
        public Byte[] Data { get; set; }
    }
}
