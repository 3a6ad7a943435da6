/*
 * Four-bit codes 0 to 15 whose names rise by 20 per step, so code 15 is named P300 (15 × 20).
 */
using System.Resources;

namespace ClassesUsb
{
    public enum BatteryImpedance
    {
        P0   =  0 ,
        P20  =  1 ,
        P40  =  2 ,
        P60  =  3 ,
        P80  =  4 ,
        P100 =  5 ,
        P120 =  6 ,
        P140 =  7 ,
        P160 =  8 ,
        P180 =  9 ,
        P200 =  10,
        P220 =  11,
        P240 =  12,
        P260 =  13,
        P280 =  14,
        P300 =  15
    }
}
