/*
 * Controls sound playback and volume through a native hardware DLL. The constructor records
 * through GetDeviceState whether NativeLoader extracted that DLL, and each member that calls the
 * DLL checks that result first. When the check fails, it returns false or does nothing. Volume
 * keeps a cached level from 0 to 65535 that its getter refreshes from the DLL, and the step
 * methods move it by UpDownVolumeStep, clamped to that range.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CalnoRixLoader;

namespace CalnoRix
{
	/// <summary>
	/// SmartSound에 대한 요약 설명입니다.
	/// </summary>
	public class SmartSound : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components;
		private string	sPlayFilePath;
		private ulong	ulVolume;
		private uint	uStep;
		private NativeLoader.LoadResult loadResult;

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPlayFilePath( string lpFilePath );

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern uint GetVolume();		

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetVolume( ulong lVolume );

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern bool Play_Sound();	

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern bool Stop_Sound();	

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void Pause_Sound();	

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern bool Is_Play();	

		protected override void Dispose( bool disposing )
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

		#region Component Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public SmartSound()
		{
			InitializeComponent();
			loadResult = GetDeviceState();
		}

		public bool Play()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				// Play_Sound takes no arguments, so the file reaches the DLL only through the
				// PlayFilePath setter; unlike Stop and Pause, an exception here reaches the
				// caller.
				return Play_Sound();
			}

			return false;
		}
		
		public bool Stop()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				try
				{
					return Stop_Sound();
				}
				catch(System.Exception e)
				{
					e.ToString();
					return false;
				}
			}

			return false;
		}
		
		public void Pause()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				try
				{
					Pause_Sound();
				}
				catch(System.Exception e)
				{
					e.ToString();
				}
			}
		}		

		~SmartSound()
		{
		}

		public string PlayFilePath
		{
			set
			{
				// The path is cached even when the DLL is unavailable, so the getter returns it
				// although it was never passed on.
				sPlayFilePath = value;
				try 
				{
					if( loadResult == NativeLoader.LoadResult.Success )
					{
						SetPlayFilePath(sPlayFilePath);
					}
				}
				catch(System.Exception e)
				{
					e.ToString();					
				}				
			}
			get
			{
				return sPlayFilePath;
			}
		}

		public ulong Volume
		{
			set
			{				
				// Values over 65535 are ignored outright, and both the cache and the DLL keep
				// their old level.
				if(value <= 65535)
				{
					ulVolume = value;
				}
				else
				{
					return;
				}

				if( loadResult == NativeLoader.LoadResult.Success )
				{
					try 
					{
						SetVolume(ulVolume);
					}
					catch(System.Exception)
					{
					}
				}
			}
			get
			{	
				if( loadResult == NativeLoader.LoadResult.Success )
				{
					try {
						// Because of this refresh, the getter returns the device's current level
						// rather than the last value set; if the call fails, the cached value is
						// returned.
						ulVolume = GetVolume();
					}
					catch( System.Exception )
					{
					}
				}

				return ulVolume;
			}
		}

		public uint  UpDownVolumeStep
		{
			set 
			{
				if(value <= 65535)
				{
					uStep = value;
				}
			}
			get
			{
				return uStep;
			}
		}

		public void UpStepVolume()
		{
			// Volume is read through the getter, so the sum starts from the device level; with a
			// level of 65000 and a step of 1000, the sum 66000 is clamped to 65535.
			if( (Volume+uStep) > 65535)
			{
				Volume = 65535;
				return;
			}

			Volume += uStep;
		}

		public void DownStepVolume()
		{
			// Checked first because the ulong subtraction would wrap around below zero; with a
			// level of 500 and a step of 1000, the volume is set to 0 instead.
			if( Volume < uStep )
			{
				Volume = 0; 
				return;
			}

			Volume -= uStep;
		}

		public bool IsPlay()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				try
				{
					return Is_Play();
				}
				catch(System.Exception e)
				{
					e.ToString();
				}
			}

			return false;
		}

		internal static NativeLoader.LoadResult GetDeviceState()
		{
			return NativeLoader.ExtractHardwareDll();
		}
	}
}
