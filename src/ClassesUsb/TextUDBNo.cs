/*
 * Gives a text entry one number, OwnerUserID as 1, with readable description text.
 */
using System.ComponentModel;

namespace ClassesUsb
{
    public enum TextUDBNo
    {
        [Description("Owner User ID")]  OwnerUserID = 1
    }
}
