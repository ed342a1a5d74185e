using System.Net;
using System.Net.Sockets;

namespace UDPWiFi
{
	//// State of the UDP link to the WiFi module, shared by the send and receive calls
	public class UdpState
	{
		public UdpClient udpClient;
		public IPEndPoint ipEndPoint;
		public int recvnum;
		public int sendnum;
		public byte[] bRxBuffer = new byte[1024];
		public byte[] bTxBuffer = new byte[1024];
	}
}
