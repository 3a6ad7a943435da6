/*
 * Interface of read-write properties describing one batch exchange, pairing settings such as
 * group, serial, RF power and wake-up values with security timestamps, check values and the fields
 * wanted in reply.
 */
using System;

namespace ClassesUsb
{
    public interface BatchStruct
    {
        byte    Group               { get; set; }
        uint    NodeSerialID        { get; set; }
        Range   RFPower             { get; set; }
        byte    WakeupDiration      { get; set; }
        DomPass DomPass             { get; set; }
        uint    DomainOrPassword    { get; set; }
        byte    BatchNumber         { get; set; }
        byte    WkpRtrLim           { get; set; }
        byte    NumberOfRetries     { get; set; }
        DateTime InfoTimeStamp      { get; set; }
        DateTime SecurityTimeStamp  { get; set; }
        uint    SecurityCheckDomain { get; set; }
        uint    SecurityCheckPassword1 { get; set; }
        uint    SecurityCheckPassword2 { get; set; }
        uint    SecurityCheckPassword3 { get; set; }
        uint    SecurityCheckPassword4 { get; set; }
        DateTime NewDateTime        { get; set; }
        /// <summary>
        /// Entries are BatchFields ids, so each names a field whose coding and type come from that
        /// enum's attributes.
        /// </summary>
        BatchFields[] ReplyDescriptors{ get; set; }
    }
}
