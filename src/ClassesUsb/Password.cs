namespace ClassesUsb
{
    // the access a logger is woken with (WakeUpNodeRequest.DomPass and DomainOrPassword)
    public class Password
    {
        public DomPass DomPass { get; set; }
        public uint DomainOrPassword { get; set; }
    }
}
