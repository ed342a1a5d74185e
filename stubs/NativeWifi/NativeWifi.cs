//// Stand-in for the Windows Native WiFi API wrapper (wlanapi), which Linux does not have.
//// It plays the PC's wireless card: the networks it sees are the lines of the text file named
//// by the environment variable NATIVEWIFI_SCAN, one a line, tab-separated:
//// SSID, authentication, cipher, signal quality, flags (such as "Connected, HasProfile"; may be left out).
//// With the variable unset there is no wireless interface.
using System;
using System.IO;
using System.Text;

namespace NativeWifi
{
	public static class Wlan
	{
		public enum Dot11AuthAlgorithm
		{
			IEEE80211_Open = 1,
			WPA_PSK = 4,
			RSNA = 6,
			RSNA_PSK = 7
		}

		public enum Dot11CipherAlgorithm
		{
			None = 0,
			TKIP = 2,
			CCMP = 4,
			WEP = 0x101
		}

		[Flags]
		public enum WlanAvailableNetworkFlags
		{
			Connected = 1,
			HasProfile = 2
		}

		public struct Dot11Ssid
		{
			public uint SSIDLength;
			public byte[] SSID;
		}

		public struct WlanAvailableNetwork
		{
			public Dot11Ssid dot11Ssid;
			public uint wlanSignalQuality;
			public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
			public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
			public WlanAvailableNetworkFlags flags;
		}
	}

	public class WlanClient
	{
		public class WlanInterface
		{
			private readonly string scanfile;

			internal WlanInterface(string scanfile)
			{
				this.scanfile = scanfile;
			}

			public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
			{
				string[] lines = File.ReadAllLines(scanfile);
				Wlan.WlanAvailableNetwork[] list = new Wlan.WlanAvailableNetwork[lines.Length];
				for ( int i0 = 0 ; i0 < lines.Length ; i0++ )
				{
					string[] fields = lines[i0].Split('\t');
					byte[] ssid = Encoding.ASCII.GetBytes(fields[0]);
					list[i0].dot11Ssid.SSID = ssid;
					list[i0].dot11Ssid.SSIDLength = (uint)ssid.Length;
					list[i0].dot11DefaultAuthAlgorithm = (Wlan.Dot11AuthAlgorithm)Enum.Parse(typeof(Wlan.Dot11AuthAlgorithm), fields[1]);
					list[i0].dot11DefaultCipherAlgorithm = (Wlan.Dot11CipherAlgorithm)Enum.Parse(typeof(Wlan.Dot11CipherAlgorithm), fields[2]);
					list[i0].wlanSignalQuality = uint.Parse(fields[3]);
					if ( fields.Length > 4 )
					{
						list[i0].flags = (Wlan.WlanAvailableNetworkFlags)Enum.Parse(typeof(Wlan.WlanAvailableNetworkFlags), fields[4]);
					}
				}
				return list;
			}
		}

		public WlanInterface[] Interfaces
		{
			get
			{
				string scanfile = Environment.GetEnvironmentVariable("NATIVEWIFI_SCAN");
				return scanfile == null ? new WlanInterface[0] : new WlanInterface[] { new WlanInterface(scanfile) };
			}
		}
	}
}
