/*
 * Defines a node answer holding one Integer4-coded Result value.
 */
using System;
using Serializer;

namespace ClassesUsb
{
    public class SetRFPasswordAnswer : NodeAnswerStuct
    {
        [SerializedType(Coding.Integer4)]
        public UInt64 Result { get; set; }
    }

}
