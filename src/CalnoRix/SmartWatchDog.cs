/*
 * Reboots the device when the thread running the message loop stops handling timer ticks for
 * longer than RebootInterval allows. Start enables a Windows Forms timer whose Tick sets
 * watchDogCount to 0 every 450 ms. It also starts a worker thread that adds 1 to the count about
 * every 950 ms. When the count passes RebootInterval, the worker raises OnTimeOutEvent and calls
 * RebootSystem. Stop sets bExitThread and waits on EventThreadEnd for the worker to end.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using CalnoRixLoader;

namespace CalnoRix
{
	/// <summary>
	/// SmartWatchDog에 대한 요약 설명입니다.
	/// </summary>
	public class SmartWatchDog : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer SysTimer1;
		private long	watchDogCount = 0;
		private long	mlRebootInterval = 0;
		private Thread	watchDogThread;
		private bool	bExitThread = false;
		/// <summary>
		/// Static, so every SmartWatchDog instance shares this one event; the worker sets it when
		/// it ends, and Stop waits on it.
		/// </summary>
		private static AutoResetEvent EventThreadEnd;
		private bool	bDebug = false;
		private NativeLoader.LoadResult loadResult;

		public event System.EventHandler OnTimeOutEvent = null;

		#region 플랫폼 API
		//for SetCleanRebootFlag
		[DllImport("coredll.dll", SetLastError=true)]
		private static extern int SetCleanRebootFlag();

		// for KernelIoControl
		[DllImport("coredll.dll", SetLastError=true)]
		private static extern bool KernelIoControl(
			int dwIoControlCode	, 
			IntPtr lpInBuf			,
			int nInBufSize,
			byte[] lpOutBuf			,
			int nOutBufSize			,
			ref int lpBytesReturned);

		[DllImport("coredll.dll", SetLastError=true)]
		private static extern int RegFlushKey(uint hKey);

		[DllImport("coredll.dll", SetLastError=true)]
		private static extern int SetSystemPowerState(
			string psState,
			int StateFlags,
			int Options);

		// for Hardware ReBoot
		[DllImport("IEC1000HWCON.dll", SetLastError=true)]
		private static extern void Reboot();

		#endregion		

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public SmartWatchDog()
		{
			InitializeComponent();
			loadResult = NativeLoader.ExtractHardwareDll();
		}

		#region Component Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.SysTimer1 = new System.Windows.Forms.Timer();
			this.SysTimer1.Tick += new System.EventHandler(this.SysTimer1_Tick);
		}
		#endregion
		// 이벤트 추가
		// OnTimeOutEvent 는 mlRebootInterval 가 초과하면 발생한다.

		public bool GetHardwareWatchEnable()
		{
			int enable = 0;

			// A missing value gives the default 0, so only a stored value of exactly 1 counts as
			// enabled.
			object value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\HWatchdogTimer", "Enable", 0);
			enable = Convert.ToInt32(value);
				
			if( enable == 1 )
			{
				return true;
			}
			return false;
		}

		public void SetHardwareWatchEnable(bool bEnable)
		{
			if( bEnable )
			{
				Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\HWatchdogTimer", "Enable", 1);
			}
			else
			{
				Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\HWatchdogTimer", "Enable", 0);
			}

			// 0x80000002 is the predefined HKEY_LOCAL_MACHINE handle; flushing it commits the flag
			// just written to storage.
			RegFlushKey(0x80000002);
		}

		public void Start()
		{
			if( loadResult == NativeLoader.LoadResult.Success ) 
			{
				// for Timer
				bExitThread = false;
				watchDogCount = 0;
				SysTimer1.Interval=450;
				SysTimer1.Enabled = true;

				// for Thread
				EventThreadEnd.Reset();
				watchDogThread = new Thread(new ThreadStart(ThreadBodyFunc));
				watchDogThread.Start();
			}
		}
		
		public void Stop()
		{	
			if( loadResult == NativeLoader.LoadResult.Success )	
			{
				bExitThread = true;	//	씁스레드 종료
				if( watchDogThread != null && watchDogThread.IsAlive )
					EventThreadEnd.WaitOne();
				SysTimer1.Enabled = false;
			}
		}

		public long RebootInterval 
		{ 
			set
			{
				mlRebootInterval = value;
			}
			get
			{
				return mlRebootInterval;
			}
		}

		///
		/// 디버그 모드
		/// - 디버그를 진행할 때(Debug Mode) MessageBox 창을 띄우고 확인후 리부팅시킨다.
		/// - 릴리즈고드에서는 사용하지 않는다.
		public bool	DebugMode
		{
			set
			{
				bDebug = value;
			}

			get
			{
				return bDebug;
			}
		}

		private void ThreadBodyFunc()
		{ // 스레드 워치독
			try
			{
				// Example with RebootInterval 5 and no ticks: the checks see counts 0 through 5
				// and pass, then 6 > 5 fires after six sleeps, about 5.7 s.
				while( true )
				{
					// 스레드 워치독은 1000ms 사이클로 발생된다.
					if(watchDogCount++ > mlRebootInterval)		// 타임 오버시
					{
						// Raised on the worker thread with a null sender, so handlers that touch
						// controls must marshal to the UI thread.
						if(OnTimeOutEvent != null)
							OnTimeOutEvent(null, new EventArgs());

						// Rebooting
						RebootSystem();	
						return;
					}
					else
					{
						Thread.Sleep(950);
					}
					// bExitThread 값이 false면 루프안에서 0.95초 간격으로 항상 동작한다.
					if(bExitThread == true)
					{
						EventThreadEnd.Set(); // 스레드  종료
						break;
					}
				}
			}
			catch(System.Exception e)
			{
				e.ToString();				
			}
			finally
			{
				EventThreadEnd.Set(); // 시간 초과나 예외로 끝나도 Stop이 기다리지 않게
			}
		}

		#region 응용넷 관련

		internal static int methodMode = 0;
		internal static int accessMode = 0;
		internal static int deviceType = 0;
		internal static int ioControlCode = 0;
		static SmartWatchDog()
		{
			EventThreadEnd = new AutoResetEvent(false);

			methodMode = 0;
			accessMode = 0;
			deviceType = 257;

			// With the values set above this is 257 << 16 | 0 << 14 | 60 | 0 = 16842752 + 60 =
			// 16842812.
			ioControlCode = deviceType << 16 | accessMode << 14 | 60 | methodMode;
		}

		private void SysTimer1_Tick(object sender, System.EventArgs e)
		{
			watchDogCount=0;
		}

		private void RebootSystem()
		{
			if( loadResult != NativeLoader.LoadResult.Success )
				return;

			// Reboot Timeover	
			if( !bDebug ) 
			{
				Reboot();
				return;
			}

			DialogResult result; 
			result = MessageBox.Show(	"[Debug-Mode]Would you like to restart now? " ,
				"Norvale-CalnoRix  www.norvale.example" , 
				MessageBoxButtons.YesNo , 
				MessageBoxIcon.Question , 
				MessageBoxDefaultButton.Button1 ); 
	
			// Answering No skips the reboot, and because the worker returns after RebootSystem, no
			// worker runs again until Start is called.
			if( result == DialogResult.Yes )
			{
				Reboot();	
			}

			return;
		}		
		#endregion		
	}
}
