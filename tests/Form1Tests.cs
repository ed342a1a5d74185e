/*
 * Drives one real Form1 from xUnit, running its message loop on a separate STA thread and sending
 * every control read or click there through Invoke. Scans are faked through a temporary file named
 * by NATIVEWIFI_SCAN. The "3.Set" tests run against a WiFiModule on loopback port 5280. All tests
 * share the one form, so its language, combo box and log state carry over between them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UDPWiFi.Tests
{
	//// The one Form1 of the test run (it binds UDP port 8684), shown and driven on its own UI thread
	public class Form1Fixture : IDisposable
	{
		public Form1 form;

		public Form1Fixture()
		{
			// Set before the UI thread starts, so it is already in the environment when Form1 is
			// constructed.
			Environment.SetEnvironmentVariable("UDPWIFI_ADDRESS", "127.0.0.1");
			ManualResetEvent shown = new ManualResetEvent(false);
			Thread uithread = new Thread(() =>
			{
				form = new Form1();
				form.Shown += (sender, e) => shown.Set();
				Application.Run(form);
			});
			// Windows Forms needs a single-threaded apartment, and a background thread won't keep
			// the test process alive.
			uithread.SetApartmentState(ApartmentState.STA);
			uithread.IsBackground = true;
			uithread.Start();
			// Waits for the Shown event, so the window handle exists before any test calls Invoke
			// on the form.
			shown.WaitOne();
		}

		public T Run<T>(Func<T> job)
		{
			return (T)form.Invoke(job);
		}

		public Control Find(string name)
		{
			return form.Controls[name];
		}

		public void Click(string name)
		{
			// Invoke waits, so the click handler has finished before Click returns; the 0 only
			// fits Run's Func<T>.
			Run(() => { ((Button)Find(name)).PerformClick(); return 0; });
		}

		//// Scans the networks of the given lines, as the stand-in WLAN card reports them
		public string Scan(params string[] networks)
		{
			string scanfile = Path.GetTempFileName();
			File.WriteAllLines(scanfile, networks);
			Environment.SetEnvironmentVariable("NATIVEWIFI_SCAN", scanfile);
			Click("button2");
			File.Delete(scanfile);
			return Log();
		}

		public string Log()
		{
			return Run(() => Find("textBox1").Text);
		}

		//// Presses OK on the message box that the program's receive thread shows
		public void CloseMessageBox()
		{
			// Polls at most 50 times at 100 ms, about 5 s, for a second open form, the message
			// box.
			for ( int i0 = 0 ; i0 < 50 && Application.OpenForms.Count < 2 ; i0++ )
			{
				Thread.Sleep(100);
			}
			Form box = Application.OpenForms[Application.OpenForms.Count - 1];
			box.Invoke(new Action(box.Close));
		}

		public void Dispose()
		{
			form.Invoke(new Action(form.Close));
		}
	}

	public class Form1Tests : IClassFixture<Form1Fixture>
	{
		private readonly Form1Fixture ui;

		public Form1Tests(Form1Fixture ui)
		{
			this.ui = ui;
		}

		[Fact]
		public void LanguageButtonsSwitchCaptions()
		{
			Assert.Equal(" 2.Scan WiFi", ui.Run(() => ui.Find("button2").Text));
			// button5 switches the captions to Chinese and button4 switches them back to English,
			// which also puts the English prompt in the log.
			ui.Click("button5");
			Assert.Equal("2.扫描所有WiFi信号", ui.Run(() => ui.Find("button2").Text));
			Assert.Equal("帮助", ui.Run(() => ui.Find("button6").Text));
			ui.Click("button4");
			Assert.Equal(" 3.Set", ui.Run(() => ui.Find("button1").Text));
			Assert.StartsWith("Please connect your computer", ui.Log());
		}

		[Fact]
		public void ScanListsNetworksWithoutProfile()
		{
			// The HasProfile network is logged but left out of the router list, so two SSIDs are
			// counted and the Connected one is named as current.
			string log = ui.Scan("HomeRouter\tRSNA_PSK\tCCMP\t92", "Saved\tRSNA_PSK\tCCMP\t80\tHasProfile",
				"AB12345678\tRSNA_PSK\tCCMP\t99\tConnected");
			Assert.StartsWith("SSID num:2  Current connection:AB12345678\r\n", log);
			Assert.Contains("SSID Saved | RSNA_PSK | CCMP - 80 - HasProfile", log);
			ComboBox routers = (ComboBox)ui.Find("comboBox1");
			Assert.Equal(new object[] { "HomeRouter", "AB12345678" }, ui.Run(() => { object[] items = new object[routers.Items.Count]; routers.Items.CopyTo(items, 0); return items; }));
			Assert.Equal(2, ui.Run(() => ((ComboBox)ui.Find("comboBox3")).Items.Count));
		}

		[Fact]
		public void AuthenticationCodeFollowsScannedNetwork()
		{
			ui.Scan("wpa2\tRSNA_PSK\tCCMP\t90", "wpa\tWPA_PSK\tTKIP\t90", "open\tIEEE80211_Open\tNone\t90",
				"wep\tIEEE80211_Open\tWEP\t90", "opentkip\tIEEE80211_Open\tTKIP\t90", "enterprise\tRSNA\tCCMP\t90");
			// Reflection reaches the private rule and the field it sets; the field is read only
			// when the rule accepts the SSID.
			MethodInfo rule = typeof(Form1).GetMethod("getWifiAuthAlgorithm", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo setsam = typeof(Form1).GetField("setsam", BindingFlags.NonPublic | BindingFlags.Instance);
			Func<string, string> code = ssid => ui.Run(() => (bool)rule.Invoke(ui.form, new object[] { ssid }) ? (string)setsam.GetValue(ui.form) : "refused");
			Assert.Equal("07", code("wpa2"));
			Assert.Equal("04", code("wpa"));
			Assert.Equal("00", code("open"));
			Assert.Equal("02", code("wep"));
			Assert.Equal("refused", code("opentkip"));
			Assert.Equal("refused", code("enterprise"));
			Assert.Equal("refused", code("notscanned"));
		}

		//// Fills in a router and the module's network, then runs "3.Set" against the stand-in module
		//// of the given version, until the log shows the step; returns what the module printed
		private string SetThroughModule(string version, string step)
		{
			StringWriter printed = new StringWriter();
			// The module's socket is bound before the form sends. Disposing it at the end of using
			// makes Serve's Receive throw, which ends the module thread.
			using ( UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5280)) )
			{
				Thread module = new Thread(() => new WiFiModule(version, printed).Serve(udp));
				module.IsBackground = true;
				module.Start();
				ui.Scan("HomeRouter\tRSNA_PSK\tCCMP\t92", "AB12345678\tRSNA_PSK\tCCMP\t99\tConnected");
				ui.Run(() => { ui.Find("comboBox1").Text = "HomeRouter"; ui.Find("textBox2").Text = "secret123"; ui.Find("comboBox3").Text = "AB12345678"; return 0; });
				ui.Click("button1");
				// Polls up to 200 times at 100 ms, about 20 s, for the step; the Assert after the
				// loop fails if the step never showed.
				for ( int i0 = 0 ; i0 < 200 && !ui.Log().Contains(step) ; i0++ )
				{
					Thread.Sleep(100);
				}
				Assert.Contains(step, ui.Log());
			}
			return printed.ToString();
		}

		[Fact]
		public void SetWritesRouterIntoModule()
		{
			string printed = SetThroughModule("1.0.7.4", "Waiting for setting finish....");
			Assert.Contains("Register 0x38: HomeRouter", printed);
			Assert.Contains("Register 0x39: secret123", printed);
			Assert.Contains("Register 0x3A: 100907", printed);
			// The 9-character password shows as 9 asterisks.
			Assert.StartsWith("Waiting for setting finish....\r\nSet length: 100907\r\nSet Password: *********\r\nSet SSID: HomeRouter\r\n"
				+ "Starting set router information...\r\nShineWiFi Version:1.0.7.4\r\nFinding Device... \r\n", ui.Log());
		}

		[Fact]
		public void SetUpdatesOldFirmware()
		{
			File.Move("WE_1074.bin", "WE_1074.hidden");
			try
			{
				SetThroughModule("1.0.7.3", "Update software error");
			}
			finally
			{
				File.Move("WE_1074.hidden", "WE_1074.bin");
			}
			ui.CloseMessageBox();
			string printed = SetThroughModule("1.0.7.3", "Updating: 100%");
			Assert.DoesNotContain("CRC16 wrong", printed);
			// The 4104-byte image is the firmware plus its CRC-32 at both ends, so 4096 bytes of
			// firmware went to firmware.bin.
			Assert.Contains("Image: 4104 bytes, CRC-32 check holds", printed);
			Assert.Contains("ShineWiFi needed to uddate software version", ui.Log());
		}

		[Fact]
		public void CrcCheckValues()
		{
			// Offset 1 skips the "0", so both sums run over "123456789", whose standard check
			// values are 0xCBF43926 for CRC-32 and 0x4B37 for CRC-16/Modbus.
			byte[] check = Encoding.ASCII.GetBytes("0123456789");
			CRC crc = new CRC();
			crc.init_crc32_table();
			Assert.Equal(0xCBF43926u, crc.crc32(check, 1, 9));
			Assert.Equal((ushort)0x4B37, crc.CRC16(check, 1, 9));
		}
	}
}
