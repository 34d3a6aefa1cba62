// Stand-in for the PLC: answers device reads on UDP 127.0.0.1:5200; a line NAME=VALUE on standard input sets a device
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

var Devices = new ConcurrentDictionary<string, int>();
var Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5200));

new Thread(() =>
{
    string Line;
    while ((Line = Console.ReadLine()) != null)
    {
        string[] Parts = Line.Split('=');
        Devices[Parts[0]] = int.Parse(Parts[1]);
    }
}).Start();

while (true)
{
    IPEndPoint From = null;
    string Name = Encoding.ASCII.GetString(Udp.Receive(ref From));
    byte[] Data = Encoding.ASCII.GetBytes(Regex.IsMatch(Name, @"^[A-Z]+\d+\z") ? Devices.GetOrAdd(Name, 0).ToString() : "NG");
    Udp.Send(Data, Data.Length, From);
}
