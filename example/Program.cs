// The host's part (what TempReport does): it loads the v3 gateway plug-in and talks to the dongle
// through the message classes. The stand-in dongle's replies come from the file named on the command
// line, one hex message per line, in the order in which this program sends.
using System;
using System.IO;
using ClassesUsb;
using TempReport.API;
using USB3GatewayFactory;
using ZENLAVO_COM_WF;

foreach (string line in File.ReadAllLines(args[0]))
    if (line.Trim().Length > 0)
        WinUSBDevice3.QueueReply(SerializedStuct.StringToByteArray(line.Trim()));

var gateway = new Usb3GatewayFactory(promt => Console.WriteLine("Prompt: " + SerializedStuct.ToHexString(promt.ToArray(), true)));
string mac = null;
foreach (RegisteredGatewayInfo info in gateway.GetInfo())
{
    Console.WriteLine("Gateway {0}, Mac {1}, available: {2}", info.Name, info.Mac, info.Factory.IsAvailable(info.Mac));
    mac = mac ?? info.Mac;
}
var factory = new USBGatewayFactory.UsbGatewayFactory(gateway, mac);

var revision = factory.sendMessage<DongleGetRevisionAnswer>(new DongleGetRevisionRequest());
if (revision == null)
    Console.WriteLine("Dongle revision: no answer");
else
    Console.WriteLine("Dongle firmware {0}, serial {1}", revision.FirmwareRevision, revision.SerialID);

NodeInfo[] nodes;
try
{
    nodes = ReadCollectedRequest.Send(factory);
}
catch (NullReferenceException) // Send reads the loggers of an answer that did not come
{
    nodes = null;
}
if (nodes == null)
{
    Console.WriteLine("Collected loggers: no answer");
    return;
}

var access = new Password { DomPass = DomPass.Domain, DomainOrPassword = 0 };
foreach (NodeInfo node in nodes)
{
    Console.WriteLine("Logger {0}: {1}, RSSI {2}", node.SerialNumber,
        Serializer.Serializer.GetEnumDescription(node.Type), Serializer.Serializer.GetEnumDescription(node.RSSI));

    ClassesUsb.Range power = ClassesUsb.Range.High;
    GetNodeStatusAnswer status = GetNodeStatusRequest.Send(factory, access, ref power, node.SerialNumber);
    if (status == null)
    {
        Console.WriteLine("    status: no answer");
        continue;
    }
    Console.WriteLine("    battery voltage {0}", status.Bvolt);
    foreach (SensorStruct sensor in new[] { status.Sensor1, status.Sensor2, status.Sensor3 })
        if (sensor.isExist)
            Console.WriteLine("    " + sensor.FormatedValue);
}
