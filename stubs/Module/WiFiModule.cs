//// Stand-in for the WiFi data-logger module, a device that can't be had here.
//// Started with the firmware version it reports ("1.0.7.4", or "1.0.7.3" to be updated), it listens on
//// UDP 127.0.0.1:5280 and answers each request once, to where it came from: it reports its version,
//// keeps and prints the registers written to it, and in update mode takes the firmware package by package,
//// checks the image's CRC-32 and writes the firmware it got to firmware.bin in the folder it runs in.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Hashing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UDPWiFi
{
	public class WiFiModule
	{
		private readonly TextWriter log;
		private readonly Dictionary<int, string> registers = new Dictionary<int, string>();
		private readonly List<byte> image = new List<byte>();
		private int wanted;

		public WiFiModule(string version, TextWriter log)
		{
			registers[0x15] = version;
			this.log = log;
		}

		public static void Main(string[] args)
		{
			Console.WriteLine("WiFi module {0} listening on 127.0.0.1:5280", args[0]);
			new WiFiModule(args[0], Console.Out).Serve(new UdpClient(new IPEndPoint(IPAddress.Loopback, 5280)));
		}

		//// Answers each request until the socket is closed
		public void Serve(UdpClient udp)
		{
			IPEndPoint from = null;
			try
			{
				while ( true )
				{
					byte[] answer = Answer(udp.Receive(ref from));
					//// a module on WiFi answers after some milliseconds: the program reads the answer at its next step
					Thread.Sleep(50);
					udp.Send(answer, answer.Length, from);
				}
			}
			catch ( ObjectDisposedException )
			{
			}
			catch ( SocketException )
			{
			}
		}

		private byte[] Answer(byte[] request)
		{
			int register = request[19];
			if ( request[7] == 0x19 )
			{
				byte[] version = Encoding.ASCII.GetBytes(registers[register]);
				byte[] data = new byte[4 + version.Length];
				Array.Copy(request, 18, data, 0, 4);
				version.CopyTo(data, 4);
				return Frame(request, 0x19, data);
			}
			if ( request[7] == 0x26 )
			{
				return Package(request);
			}
			string value = Encoding.ASCII.GetString(request, 22, request[21]);
			registers[register] = value;
			log.WriteLine("Register 0x{0:X2}: {1}", register, value);
			if ( register == 0x0a && value == "1" )
			{
				//// update mode: ask for the first package
				image.Clear();
				wanted = 0;
				return AskForWanted(request);
			}
			return Frame(request, 0x18, request[18], request[19], request[20], request[21]);
		}

		//// Keeps a package whose CRC16 holds and asks for the next, else asks for it again
		private byte[] Package(byte[] request)
		{
			int len = ( request[18] << 8 | request[19] ) - 6;
			int count = request[20] << 8 | request[21];
			int number = request[22] << 8 | request[23];
			if ( Crc16(request, 24, len) != ( request[24 + len] | request[25 + len] << 8 ) )
			{
				log.WriteLine("Package {0}: CRC16 wrong, asked again", number);
			}
			else if ( number == wanted + 1 )
			{
				image.AddRange(new ArraySegment<byte>(request, 24, len));
				if ( ++wanted == count )
				{
					CheckImage();
				}
			}
			return AskForWanted(request);
		}

		//// A 0x26 frame that holds, in bytes 20-21, the index of the package wanted next
		private byte[] AskForWanted(byte[] request)
		{
			return Frame(request, 0x26, 0, 0, (byte)( wanted >> 8 ), (byte)wanted);
		}

		//// The image holds the CRC-32 of the firmware, big-endian, in its first 4 and its last 4 bytes
		private void CheckImage()
		{
			byte[] firmware = image.GetRange(4, image.Count - 8).ToArray();
			uint crc = Crc32.HashToUInt32(firmware);
			int last = image.Count - 4;
			bool holds = true;
			for ( int i0 = 0 ; i0 < 4 ; i0++ )
			{
				byte expected = (byte)( crc >> ( 24 - 8 * i0 ) );
				holds &= image[i0] == expected && image[last + i0] == expected;
			}
			log.WriteLine("Image: {0} bytes, CRC-32 check {1}", image.Count, holds ? "holds" : "fails");
			File.WriteAllBytes("firmware.bin", firmware);
			log.WriteLine("Firmware: {0} bytes written to firmware.bin", firmware.Length);
		}

		private static int Crc16(byte[] buf, int offset, int len)
		{
			int crc = 0xFFFF;
			for ( int bit = 0 ; bit < len * 8 ; bit++ )
			{
				if ( bit % 8 == 0 )
				{
					crc ^= buf[offset + bit / 8];
				}
				crc = ( crc >> 1 ) ^ ( ( crc & 1 ) * 0xA001 );
			}
			return crc;
		}

		//// A frame as the program reads it: its header, the count of the bytes after byte 5, then the data from byte 18
		private static byte[] Frame(byte[] request, byte fcode, params byte[] data)
		{
			byte[] frame = new byte[18 + data.Length];
			Array.Copy(request, frame, 4);
			frame[4] = (byte)( ( frame.Length - 6 ) >> 8 );
			frame[5] = (byte)( frame.Length - 6 );
			frame[6] = 1;
			frame[7] = fcode;
			for ( int i0 = 8 ; i0 < 18 ; i0++ )
			{
				frame[i0] = 0x30;
			}
			data.CopyTo(frame, 18);
			return frame;
		}
	}
}
