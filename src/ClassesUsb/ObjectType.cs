using System;

namespace ClassesUsb
{
    // the type of the value that a BatchFields entry holds in a Coding.Dictionary
    public class ObjectType : Attribute
    {
        public Type type;

        public ObjectType(Type type)
        {
            this.type = type;
        }
    }
}
