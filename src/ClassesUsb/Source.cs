/*
 * Bit flags for alarm preprocessors 1 to 4; each inverted flag is its normal flag shifted left by
 * four, e.g. 0x2 becomes 0x20, and all eight fit one byte.
 */
using System;
using System.Resources;

namespace ClassesUsb
{
    [Flags]
    public enum Source
    {
        AlarmPreprocessor1 = 0x1,
        AlarmPreprocessor2 = 0x2,
        AlarmPreprocessor3 = 0x4,
        AlarmPreprocessor4 = 0x8,
        InvertedAlarmPreprocessor1 = 0x10,
        InvertedAlarmPreprocessor2 = 0x20,
        InvertedAlarmPreprocessor3 = 0x40,
        InvertedAlarmPreprocessor4 = 0x80
        
    }
}
