using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using System.Diagnostics;
using System.Threading;

namespace UDPWiFi
{
	public partial class Form1 : Form
	{
		private const int wifimax = 100;
		public const int cSFLMax = 266240;
		public static Cchagemainform changemainform = new Cchagemainform();
		
		#region ----- Public Variables -----
		private int SCITime;
		private int tempint;
		private int bConntState;
		private int bWaitCnt;
		private int wPackageIndex;
		private int wPackageNum;
		private int wUpdateStep;
		private int wWaitSetEnd;
		private string tempstr;
		private string sFWFileName; 	 
		private string ssSoftWarePath;		
		private int setssidlen;
		private int setpwlen;
		private string setssid;
		private string setpw;
		private string setsam;
		public uint dwAddrsoft;
		public uint dwAddrExtern;
		public uint dwAddrshift;
		public uint dwAddrstart; 
		public uint dSFLen;	
		public uint dwCRC32; 
		private static string [,] SAMstr =
		{
			{ "0.NONE/AUTO", "00" },
			{ "1.WEP_SHARE", "01" },
			{ "2.WEP_OPEN", "02" },
			{ "4.WPA_AES/TKIP", "04" },
			{ "7.WPA2_AES/TKIP", "07" },
			{ "9.WPA/WPA2_AES/TKIP", "09" }
		};
		public static int language = 0;
		private static string [,] resultstr =
		{
			{"Update software finished!\r\nPlease redo the steps 1,2,3 to set the Router.",
			"固件升级完成！\r\n请重复1、2、3步骤开始设置路由器信息！"},
			{"Set Router finished","路由器信息设置完成"},
			{"Can not find ShineWiFi","找不到WiFi模块"},
			{"Update software error","固件升级失败"},
			{"Set router error","路由器信息设置错误中断"}
		};
		private static string [,] buttonview =
		{
			{" 1.Connect to the ShineWiFi Module manually",
			"1.将电脑手动连接到WiFi模块的无线网络"},
			{" 2.Scan WiFi","2.扫描所有WiFi信号"},
			{" 3.Set","3.设置"},
			{"Router Name(SSID):","路由器名称："},
			{"Router Password:","路由器密码："},
			{"Select router authentication type","手动选择路由器加密认证类型"},
			{"Authentication type:","路由器加密认证类型"},
			{"ShineWiFi NO.:","WiFi模块序列号"},
			{"Print log","打印日志"},
			{"Help","帮助"},
			{"",""},
			{"",""},
			{"",""}
		};
		private static string [,] viewstr = 
		{
			{"SSID num:","路由器数量："},
			{"  Current connection:"," 当前连接："},
			{"Please make sure you PC wireless network cardis ok and open !","请确保电脑已开启无线网络！"},
			{"Please connect your computer to the ShineWiFi module signal:\r\n\r\n 1) Power on the ShineWiFi module, wait for the blue LED flash fast," +
				"quickly double click the ShineWiFi KEY, wait for the blue LED go to steady on.\r\n\r\n 2) Search for the ShineWiFi's wifi signal on"+
				" your computer, and connect to it ( SSID name is the ShineWiFi module sserial number, password is 12345678 ).",
				"请将电脑连接到WiFi模块的无线网络：\r\n\r\n 1) 开启WiFi模块，揭开按键胶塞，等到内部蓝色LED灯快速闪烁后，双击按键，等待蓝色LED等常亮；"+
				"\r\n\r\n 2) 电脑无线搜索WiFi模块信号并连接(Wifi模块信号名称为其序列号，密码为12345678)"},
			{"SSID length not corect","路由器名称长度错误，请不要使用中文或特殊字符"},
			{"SSID name more than 25 word, please change it",
				"路由器名称长度少于25个字符，请不要使用中文或特殊字符"},
			{" Sorry, ShineWiFi doesn't surport this authentication algorithm type,\r\n please change the router authentication algorithm to be :\r\n "+
				"Wpa2_aes\r\n wpa2_tkip\r\n Wpa_aes\r\n wpa_tkip\r\n WEP",
				"抱歉，Wifi模块暂不支持此种路由器加密认证方式，请修改加密认证方式为：\r\n "+
				"Wpa2_aes\r\n wpa2_tkip\r\n Wpa_aes\r\n wpa_tkip\r\n WEP"},
			{"Password length not corect","路由器密码长度错误，请不要使用中文或特殊字符"},
			{"Password more than 25 word, please change it",
				"路由器密码长度错误，请不要使用中文或特殊字符"},
			{ "Please connect your computer to the ShineWiFi module signal:\r\n\r\n 1) Power on the ShineWiFi module, wait for the blue LED flash fast," +
				"quickly double click the ShineWiFi KEY, wait for the blue LED go to steady on.\r\n\r\n 2) Search for the ShineWiFi's wifi signal on"+
				" your computer, and connect to it ( SSID name is the ShineWiFi module sserial number, password is 12345678 ).",
				"请将电脑连接到WiFi模块的无线网络：\r\n\r\n 1) 开启WiFi模块，揭开按键胶塞，等到内部蓝色LED灯快速闪烁后，双击按键，等待蓝色LED等常亮；"+
				"\r\n\r\n 2) 电脑无线搜索WiFi模块信号并连接(Wifi模块信号名称为其序列号，密码为12345678)"},
			{"ShineWiFi Version:","WiFi模块固件版本："},
			{"ShineWiFi needed to uddate software version, starting update...",
				"WiFi模块需要升级固件，开始升级..."},
			{"Starting set router information...","开始设置路由器信息..."},
			{"Set SSID: ","设置路由器名称："},
			{"Set Password: ","设置路由器密码："},
			{"Set length: ","长度信息："},
			{"Waiting for setting finish....","设置生效中..."},
			{"Updating: ","升级固件："},
			{"Finding Device... ","搜索设备.."}
		};
		
		#endregion ----- Public Variables -----

		UdpClient udpClient = new UdpClient(new  IPEndPoint(IPAddress.Any, 8684));
		IPEndPoint udpendpoint= new IPEndPoint(IPAddress.Parse(Environment.GetEnvironmentVariable("UDPWIFI_ADDRESS") ?? "255.255.255.255"),5280);		
		UdpState udpclientState = new UdpState();
		#region ----- Event Handlers -----
		byte[] databuffer= new byte[1024];
		public byte[] bFileBuf = new byte[cSFLMax];

		private string[,] wifiTable=new string[wifimax, 4]; 
		private string currentwifi = "";
		private int wifinum = 0;
		
		public void reloadbuttonview()
		{
			button3.Text = buttonview[0, language];
			button2.Text = buttonview[1, language];
			button1.Text = buttonview[2, language];
			label2.Text = buttonview[3, language];
			label3.Text = buttonview[4, language];
			checkBox1.Text = buttonview[5, language];
			label1.Text = buttonview[6, language];
			label4.Text = buttonview[7, language];
			checkBox2.Text = buttonview[8, language];
			button6.Text = buttonview[9, language];
			textBox1.Text = viewstr[3, language];
		}

		public Form1()
		{
			InitializeComponent();
			//// Registser the events_setcontrol
			changemainform.setcontrol = new CsetcontrolHandler(this.setcontrolHandler);
			
			CRC tempcrc=new CRC();
			tempcrc.init_crc32_table();
			
			udpclientState.udpClient = udpClient;
			udpclientState.ipEndPoint = udpendpoint;
			reloadbuttonview();
		}				
		void Form1_Load(object sender, EventArgs e)
		{
			label1.Visible = false;
			comboBox2.Visible = false;
			SCITime = 300; 
			bConntState = 0;
			Thread recvthread = new Thread( new ThreadStart(RecvThread));
			recvthread.IsBackground = true;
			recvthread.Start();
			
			ssSoftWarePath = System.IO.Directory.GetCurrentDirectory();
			comboBox2.Items.Clear();
			for( int i0 = 0 ; i0 < 6 ; i0++ )
			{
				comboBox2.Items.Add(SAMstr[i0,0]);
			}
			comboBox2.SelectedIndex=5;
		}
		
		public void setcontrolHandler(string type,int index,string texttitle)
		{
			try
			{
				//// need to refresh controls in a invoke
				RefreshForm_setcontrol refresh = new RefreshForm_setcontrol ( Invoke_setcontrol );
				this.BeginInvoke(refresh,new object [] { type,index,texttitle });
			}
			catch
			{
			}
		}
		public void Invoke_setcontrol(string type,int index,string texttitle )
		{
			textBox1.Text = texttitle + "\r\n" + textBox1.Text ;
		}
		//// Delegate to invoke the function called by background.
		private delegate void RefreshForm_setcontrol(string type,int index,string texttitle );
		//// Regsiter the evets ends.
						
		void LinkLabel1LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
		}

		private void ReceiveCallback(IAsyncResult iar)
		{
			UdpState u = (UdpState) iar.AsyncState;
			
			if ( iar.IsCompleted )
			{
        		try {
            			Byte[] receiveBytes = u.udpClient.EndReceive(iar, ref u.ipEndPoint);
            			u.recvnum = receiveBytes.Length;            			
            			
						Array.Copy(receiveBytes,u.bRxBuffer,Math.Min(u.recvnum,u.bRxBuffer.Length));
			    } catch {
				MessageBox.Show("Software error,plese restart software", "Error", MessageBoxButtons.OK);
			    }
			}
		}
		
		private void RecvThread()
		{
			IAsyncResult recvresult = null;
			while (true)
			{
				udpclientState.recvnum = 0;
				udpclientState.bRxBuffer[5] = 200;
				udpclientState.bRxBuffer[7] = 0;
			
		        if ( recvresult == null || recvresult.IsCompleted )
		        {
		        	recvresult = udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), udpclientState);
		        }
		        Thread.Sleep(SCITime);
		        if ( bConntState > 0 )
		        {
		        	sDoMainFun();
		        }
			}
		}
		
		private void SendCallback(IAsyncResult iar)
		{
		    UdpState u = (UdpState) iar.AsyncState;
		}
		
		private void SendData()
		{
					try {
            				udpClient.Send(udpclientState.bTxBuffer, udpclientState.sendnum, udpclientState.ipEndPoint);
					} catch {
						MessageBox.Show("Software error,please restart software", "Error", MessageBoxButtons.OK);
					}		    
		}
		private static string GetStringForSSID(NativeWifi.Wlan.Dot11Ssid ssid)
		{
		        return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
		}
		
		void Button2Click(object sender, EventArgs e)
		{
			textBox1.Text = "";
			currentwifi = "";
			wifinum = 0;
			NativeWifi.WlanClient wlan = new NativeWifi.WlanClient();
			String k;
			try{
				foreach (NativeWifi.WlanClient.WlanInterface wlaninterface in wlan.Interfaces)
				{
					NativeWifi.Wlan.WlanAvailableNetwork[] list = wlaninterface.GetAvailableNetworkList(0);
					foreach (NativeWifi.Wlan.WlanAvailableNetwork network in list)
					{
					     k = network.flags.ToString();
					     if ( !k.Contains("HasProfile") )
					     {
					     	if ( wifinum < wifimax )
						     {
						     	wifiTable[wifinum,0]=GetStringForSSID(network.dot11Ssid);
						     	wifiTable[wifinum,1]=network.dot11DefaultAuthAlgorithm.ToString();
						     	wifiTable[wifinum,2]=network.dot11DefaultCipherAlgorithm.ToString();
						     	wifiTable[wifinum,3]=network.wlanSignalQuality.ToString();
						     	wifinum++;
						     }
					     }
					     if ( k.Contains("Connected") )
					     {
					     	currentwifi = GetStringForSSID(network.dot11Ssid);
					     }
					     k = String.Format("SSID {0} | {1} | {2} - {3} - {4}", GetStringForSSID(network.dot11Ssid), network.dot11DefaultAuthAlgorithm.ToString()
						          ,network.dot11DefaultCipherAlgorithm.ToString(), network.wlanSignalQuality.ToString(),
						          network.flags.ToString());
					     textBox1.Text = textBox1.Text + "\r\n" + k;
					}
				}
			}
			catch{}
			
			textBox1.Text=viewstr[0,language] + wifinum.ToString() + viewstr[1,language] + currentwifi  + "\r\n" +  textBox1.Text;
			UpdateWifiList();
			if ( wifinum == 0 )
			{
				MessageBox.Show(viewstr[2,language]);
			}
		}
		
		private void UpdateWifiList()
		{
			string tempssid = "";
			comboBox1.Items.Clear();
			comboBox3.Items.Clear();
			for ( int i0 = 0 ; i0 < wifinum ; i0++ )
			{
				tempssid = wifiTable[i0 ,0];
				comboBox1.Items.Add(tempssid);
				comboBox3.Items.Add(tempssid);
			}
			comboBox1.SelectedIndex = -1;
			comboBox3.SelectedIndex = -1;
			comboBox1.Text = "";
			comboBox3.Text = "";
		}
		private bool getWifiAuthAlgorithm(string ssid)
		{
			int i0 = 0;
			//// find router's SSID in wifilist
			for( i0 = 0 ; i0 < wifinum ; i0++ )
			{
				if ( ssid == wifiTable[i0,0] )
				{
					break ;
				}
			}
			if ( i0 >= wifinum )
			{
				return false;
			}
			else
			{
			      //// Auth Type	
			      tempstr = wifiTable[i0,1]; 
			      
			      if ( tempstr == "RSNA_PSK" )
			      {
			      	setsam = "07";
			      }
			      else if ( tempstr == "WPA_PSK" )
			      {
			      	setsam = "04";
			      }
			      else if ( tempstr == "IEEE80211_Open" )
			      {
			      	if ( wifiTable[i0,2] == "None" )
				      {
				      	setsam = "00";
				      }
				      else if ( wifiTable[i0,2] == "WEP" )
				      {
				      	setsam = "02";
				      }
				      else 
				      {
				      	return false;
				      }
			      }
			      else
			      {
			      	setsam = "";
			      	return false;
			      }
			     return true;			        
			} 
		}
		void Button3Click(object sender, EventArgs e)
		{
			MessageBox.Show(viewstr[3,language]);
		}
		void CheckBox1CheckedChanged(object sender, EventArgs e)
		{
			if ( checkBox1.Checked )
			{
				label1.Visible = true;
				comboBox2.Visible = true;
			}
			else
			{
				label1.Visible = false;
				comboBox2.Visible = false;
			}
		}
		private bool sReadBinfile(string sPath)
		{
			ArrayList.Repeat((byte)0xff, bFileBuf.Length).CopyTo(bFileBuf);
			//// --------读取文件--------
			try
			{
				//// 打开文件
				using (System.IO.FileStream sFile = new System.IO.FileStream(sPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
				{
					//// 赋值文件名到sFWFileName变量中
					sFWFileName = sFile.Name;
					
					//// 赋值文件字节长度到dSFLen变量中
					dSFLen = (uint)sFile.Length;
					// 读取文件
					sFile.Read(bFileBuf,4,(int)sFile.Length);
					//// 关闭文件
					sFile.Close();
				}
			}
			catch
			{
				//// 文件不存在或大于缓冲区，长度记为0
				dSFLen = 0;
			}
			if ( dSFLen > 2048 )
				return true;
			else
				return false;
		}
		void Button1Click(object sender, EventArgs e)
		{
			//// Check wifname and wifipw
			setssid = comboBox1.Text;
			setssidlen = setssid.Length;
			setpw = textBox2.Text;
			setpwlen = setpw.Length;
			

			
			if ( setssidlen < 1 )
			{
				MessageBox.Show(viewstr[4,language]);
			}
			else if ( setssidlen >= 25 )
			{
				MessageBox.Show(viewstr[5,language]);
			}
			else
			{
				if ( checkBox1.Checked )
				{
					setsam = SAMstr[comboBox2.SelectedIndex,1];
				}
				else
				{
					if ( ! getWifiAuthAlgorithm(setssid) )
					{
						MessageBox.Show(viewstr[6,language]);
						return;
					}
				}
				//// check PW
				if ( setpwlen < 8 && setsam != "00" )
				{
					MessageBox.Show(viewstr[7,language]);
				}
				else if (setpwlen >= 25)
				{
					MessageBox.Show(viewstr[8,language]);
				}
				else if ( currentwifi != comboBox3.Text || comboBox3.Text.Length != 10 )
				{
					MessageBox.Show(viewstr[9,language]);
				}
				else 
				{
					SCITime = 500;
					bConntState = 1;
					bWaitCnt = 0;
				}
			}		
		}
		// 初始化服务器与终端时指令区相关的设置
		private void SendServerDat(byte fcode, byte regnum, int dlen)
		{
			udpclientState.bTxBuffer[0] = 0;
			udpclientState.bTxBuffer[1] = 1;
			udpclientState.bTxBuffer[2] = 0;
			udpclientState.bTxBuffer[3] = 3;
			udpclientState.bTxBuffer[6] = 1;
			udpclientState.bTxBuffer[7] = fcode;
			udpclientState.bTxBuffer[8] = 0x30;
			udpclientState.bTxBuffer[9] = 0x30;
			udpclientState.bTxBuffer[10] = 0x30;
			udpclientState.bTxBuffer[11] = 0x30;
			udpclientState.bTxBuffer[12] = 0x30;
			udpclientState.bTxBuffer[13] = 0x30;
			udpclientState.bTxBuffer[14] = 0x30;
			udpclientState.bTxBuffer[15] = 0x30;
			udpclientState.bTxBuffer[16] = 0x30;
			udpclientState.bTxBuffer[17] = 0x30;
			switch(fcode)
			{
				case 0x18:
				{
					udpclientState.bTxBuffer[4] = 0;
					udpclientState.bTxBuffer[5] = (byte)(dlen +16);
					udpclientState.bTxBuffer[18] = 0;
					udpclientState.bTxBuffer[19] = regnum;
					udpclientState.bTxBuffer[20] = 0;
					udpclientState.bTxBuffer[21] = (byte)dlen;
										
					Array.Copy(databuffer,0,udpclientState.bTxBuffer,22,dlen);
					
					udpclientState.sendnum = dlen + 22;
					break;
				}
				case 0x19:
				{
					udpclientState.bTxBuffer[4] = 0;
					udpclientState.bTxBuffer[5] = (byte)(dlen + 16);
					udpclientState.bTxBuffer[18] = 0;
					udpclientState.bTxBuffer[19] = regnum;
					udpclientState.bTxBuffer[20] = 0;
					udpclientState.bTxBuffer[21] = regnum;
					udpclientState.sendnum = 22;
					break;
				}
				case 0x26:
				{
					{
						if ( wPackageIndex + 1 == wPackageNum )
						{
							dlen = (int)(dSFLen - wPackageIndex*256);
						}
						else
						{
							dlen = 256;	
						}	
					}
					udpclientState.bTxBuffer[4] = (byte)((dlen + 20)>>8 & 0xff);
					udpclientState.bTxBuffer[5] = (byte)((dlen + 20) & 0xff);
					udpclientState.bTxBuffer[18] = (byte)((dlen + 6)>>8 & 0xff);
					udpclientState.bTxBuffer[19] = (byte)((dlen + 6) & 0xff);
					udpclientState.bTxBuffer[20] = (byte)((wPackageNum>>8 & 0xff));
					udpclientState.bTxBuffer[21] = (byte)((wPackageNum & 0xff));
					udpclientState.bTxBuffer[22] = (byte)(((wPackageIndex+1)>>8 & 0xff));
					udpclientState.bTxBuffer[23] = (byte)(((wPackageIndex+1) & 0xff));
					
					Array.Copy(bFileBuf,wPackageIndex*256,udpclientState.bTxBuffer,24,dlen);
					CRC tempcrc = new CRC();
					ushort crc16 = tempcrc.CRC16(udpclientState.bTxBuffer,24,dlen);
					udpclientState.bTxBuffer[dlen + 24] = (byte)(crc16 & 0xff);
					udpclientState.bTxBuffer[dlen + 25] = (byte)((crc16>>8 & 0xff));
					
					udpclientState.sendnum = dlen + 26;
					break;
				}
			}		
			SendData();		
		}
		private bool getShineWifiData()
		{
			if ( ( udpclientState.recvnum == udpclientState.bRxBuffer[5] + 6 )  )			
			{
				//// if right check ok then return true
				return true;
			}
			else
				return false;
		}
		
		private void sDoMainFun()
		{
			switch (bConntState)
			{
				case 1:
				{
					SendServerDat(0x19,0x15,0); // Get router information
					bConntState++;
					bWaitCnt = 0;
					changemainform.dochange("", 0, viewstr[18,language]); // 搜寻路信息
					break;
				}
				case 2:
				{
						        	
					if ( getShineWifiData() && udpclientState.bRxBuffer[19] == 0x15 )
					{
						changemainform.dochange("", 0, viewstr[10,language] + Encoding.ASCII.GetString(udpclientState.bRxBuffer, 22, 7));
						tempint = ( udpclientState.bRxBuffer[22] - '0' ) * 1000
							+ ( udpclientState.bRxBuffer[24] - '0' ) * 100
							+ ( udpclientState.bRxBuffer[26] - '0' ) * 10
							+ ( udpclientState.bRxBuffer[28] - '0' ) ;
						if ( 1074 > tempint  )
						{
							changemainform.dochange("", 0, viewstr[11,language]); 
							wUpdateStep = 1;
							bConntState = 11;//  Need update software
						}
						else
						{
							changemainform.dochange("", 0, viewstr[12,language]);
							wUpdateStep = 1;
							bConntState = 51; // change Sta mode
						}
					}
					else
					{
						if ((++bWaitCnt) > 30)
						{
							bConntState = 202;
							bWaitCnt = 0;
						}
						else if ( bWaitCnt % 10 == 0 )
						{
							SendServerDat(0x19,0x15,0); // Get router information
						}		
					}					
					break;
				}
				case 11:
				{
					UpdateShineWifi();
					break;
				}
				case 51:
				{
					SetRouterInfo();
					break;
				}
				default:
				{
					if ( bConntState >= 200 && bConntState <= 204 )
					{
						changemainform.dochange("", 0, resultstr[bConntState - 200,language]);
						MessageBox.Show(resultstr[bConntState - 200,language]);
					}
					bConntState = 0; //No job
					bWaitCnt = 0;
					break;
				}

			}
			
		}
		private void SetRouterInfo()
		{
			switch (wUpdateStep)
				{
					case 1:
					{
						databuffer = Encoding.ASCII.GetBytes(setssid);
						SendServerDat(0x18,0x38,setssidlen);
						wUpdateStep++;
						bWaitCnt = 0;
						changemainform.dochange("", 0, viewstr[13,language]+ setssid);
						break;
					}
					case 2:
					{
						if ( getShineWifiData()  )
						{
							wUpdateStep++;
							bWaitCnt = 0;
						}
						else
						{
							if ((++bWaitCnt) > 23)
							{
								bConntState = 204;
								bWaitCnt = 0;
							}
							else if ( bWaitCnt % 10 == 0 )
							{
								SendServerDat(0x18,0x38,setssidlen);
							}		
						}		
						break;
					}
					case 3:
					{
						databuffer = Encoding.ASCII.GetBytes(setpw);
						SendServerDat(0x18,0x39,setpwlen);
						wUpdateStep++;
						bWaitCnt = 0;
						changemainform.dochange("", 0, viewstr[14,language]+ new string('*', setpwlen));
						break;
					}
					case 4:
					{
						if ( getShineWifiData()  )
						{
							wUpdateStep++;
							bWaitCnt = 0;
						}
						else
						{
							if ((++bWaitCnt) > 23)
							{
								bConntState = 204;
								bWaitCnt = 0;
							}
							else if ( bWaitCnt % 10 == 0 )
							{
								SendServerDat(0x18,0x39,setpwlen);
							}		
						}		
						break;
					}
					case 5:
					{
						string lenstr = String.Format("{0:D2}{1:D2}{2:S}", setssidlen, setpwlen, setsam); 
						databuffer = Encoding.ASCII.GetBytes(lenstr);
						SendServerDat(0x18,0x3A,6);
						wUpdateStep++;
						bWaitCnt = 0;
						changemainform.dochange("", 0, viewstr[15,language]+ lenstr);
						break;
					}
					case 6:
					{
						if ( getShineWifiData()  )
						{
							wUpdateStep++;
							bWaitCnt = 0;
							wWaitSetEnd = 0;
							changemainform.dochange("", 0, viewstr[16,language]); 
						}
						else
						{
							if ((++bWaitCnt) > 23)
							{
								bConntState = 204;
								bWaitCnt = 0;
							}
							else if ( bWaitCnt % 10 == 0 )
							{
								SendServerDat(0x18,0x3A,6);
							}		
						}		
						break;
					}
					case 7:
					{
						if ( wWaitSetEnd++ > 50 )
						{
							bConntState = 201;
						}
						break;
					}
					default:
					{
						bConntState = 204;
						break;
					}
				}
		}
		private void UpdateShineWifi()
		{
			switch (wUpdateStep)
			{
				case 1:
				{
					sReadBinfile(ssSoftWarePath + "\\WE_1074.bin");
					if ( dSFLen < 1024 || dSFLen + 8 > cSFLMax )
					{
						bConntState = 203;
						break;
					}
					CRC tempcrc = new CRC();
					dwCRC32 = tempcrc.crc32(bFileBuf,4,dSFLen);
					
					bFileBuf[0] = (byte)(dwCRC32 >> 24 & 0xff);
					bFileBuf[1] = (byte)(dwCRC32 >> 16 & 0xff);
					bFileBuf[2] = (byte)(dwCRC32 >> 8 & 0xff);
					bFileBuf[3] = (byte)(dwCRC32 & 0xff);
					
					bFileBuf[dSFLen + 4] = bFileBuf[0];
					bFileBuf[dSFLen + 5] = bFileBuf[1];
					bFileBuf[dSFLen + 6] = bFileBuf[2];
					bFileBuf[dSFLen + 7] = bFileBuf[3];
					dSFLen += 8;
					
					wPackageNum = (int)((dSFLen + 255)/256);
					wPackageIndex = 0;
					wUpdateStep = 11;
					break;
				}
				case 11:
				{					
					databuffer[0] = 0x31; // Shift to Updata mode
					SendServerDat(0x18,0x0a,1);
					wUpdateStep++;
					bWaitCnt = 0;
					break;
				}
				case 12:
				{
					if ( getShineWifiData() && udpclientState.bRxBuffer[7] == 0x26 )
					{	
						//// first check and set wPackageIndex
						tempint = udpclientState.bRxBuffer[20] * 256 + udpclientState.bRxBuffer[21];

						if ( tempint <= wPackageIndex )
						{
							wPackageIndex = tempint;
						}
						
						//// if index error index is 0
						//// continue send next package
						if ( wPackageIndex >= wPackageNum )
						{
							wWaitSetEnd = 0;
							wUpdateStep++;
							changemainform.dochange("", 0, viewstr[17,language]+"100%"); // 设置生效中
						}
						else
						{
							SendServerDat(0x26,0x00,256);
							wPackageIndex++;
						}
						if ( wPackageIndex % 20 == 1 )
						{						
							changemainform.dochange("", 0, viewstr[17,language]+ (wPackageIndex * 100/wPackageNum).ToString()+"%"); //已发送
						}
						bWaitCnt = 0;
					}
					else
					{
						if ((++bWaitCnt) > 23)
						{
							bConntState = 203;
							bWaitCnt = 0;
						}
					}
					break;
				}
				case 13:
				{
					if (wWaitSetEnd++>10)
					{
						//// Task finished!
						bConntState = 200;
					}
					break;
				}
			}
		}
		
		void Button4Click(object sender, EventArgs e)
		{
			language = 0; 
			reloadbuttonview();
		}
		
		void Button5Click(object sender, EventArgs e)
		{
			language = 1; 
			reloadbuttonview();
		}
		void Button6Click(object sender, EventArgs e)
		{
			if ( language == 1 )
				System.Diagnostics.Process.Start(ssSoftWarePath + "\\ShineWiFi Quick Guide cn.pdf");
			else
				System.Diagnostics.Process.Start(ssSoftWarePath + "\\ShineWiFi Quick Guide.pdf");
		}
	}
}
#endregion ----- Event Handlers -----
