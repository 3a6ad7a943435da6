// Stand-in for TempReport.API.RegisteredGatewayInfo, the host application's record of a gateway
// that a plug-in registers through GetInfo().
namespace TempReport.API
{
    public class RegisteredGatewayInfo
    {
        public string Mac { get; set; }
        public string Name { get; set; }
        public GatewayFactory Factory { get; set; }
    }
}
