// Stand-in for the vendor's ACTETHERLib library: reads a PLC's devices over UDP, here from stubs/Plc.cs
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ACTETHERLib
{
    public class ActQJ71E71UDP
    {
        public int ActCpuType, ActNetworkNumber, ActStationNumber, ActSourceNetworkNumber, ActSourceStationNumber, ActPortNumber, ActTimeOut;
        public string ActHostAddress;
        UdpClient Udp;

        public int Open()
        {
            Udp = new UdpClient();
            Udp.Client.ReceiveTimeout = ActTimeOut;
            Udp.Connect(ActHostAddress, ActPortNumber);
            return Ask("") == null ? 1 : 0;
        }

        public int GetDevice(string szDevice, out int lplData)
        {
            return int.TryParse(Ask(szDevice), out lplData) ? 0 : 1;
        }

        // Sends a request and gives the answer, or null when none comes in time
        string Ask(string Text)
        {
            try
            {
                byte[] Data = Encoding.ASCII.GetBytes(Text);
                Udp.Send(Data, Data.Length);
                IPEndPoint From = null;
                return Encoding.ASCII.GetString(Udp.Receive(ref From));
            }
            catch (SocketException)
            {
                return null;
            }
        }
    }
}
