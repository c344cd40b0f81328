/*
 * Exposes battery and power functions of a native hardware DLL as a designer component. The
 * constructor asks NativeLoader to extract that DLL and keeps the outcome in loadResult, and the
 * two battery readers return 0 unless the outcome was Success. The voltage-limit and offset
 * properties cache each value in a field and push it to the DLL on every set, dropping any
 * exception. IsExtDCPowerIN and PowerOFF call the DLL directly, without checking loadResult.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CalnoRixLoader;

namespace CalnoRix
{
	/// <summary>
	/// SmartBattery에 대한 요약 설명입니다.
	/// </summary>
	public class SmartBattery : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components;
		private NativeLoader.LoadResult loadResult;

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetBatteryVoltageLimit(double MaxBatteryVoltage, double MinBatteryVoltage);

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetExtDCPowerInOffsetVoltage(double Offset);

		[DllImport ("\\Windows\\IEC1000HWCON.DLL", EntryPoint = "IsExtDCPowerIN")]
		private static extern bool NativeIsExtDCPowerIN();

		[DllImport ("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void GetBatteryVoltage1( ref double fVol );

		[DllImport ("\\Windows\\IEC1000HWCON.DLL", EntryPoint = "GetBatteryPercent")]
		private static extern int NativeGetBatteryPercent();

		[DllImport ("\\Windows\\IEC1000HWCON.DLL", EntryPoint = "PowerOFF")]
		private static extern void NativePowerOFF();

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public SmartBattery()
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion		

		double fMaxVol;
		double fMinVol;
		double fOffset;
		public double MaxVoltage
		{
			set
			{
				fMaxVol = value;
				try 
				{
					// Both limits go to the DLL together, so the other one is whatever was last
					// set, or 0.0 before any set; setting MaxVoltage = 8.4 first sends (8.4, 0.0),
					// and a later MinVoltage = 6.0 sends (8.4, 6.0).
					SetBatteryVoltageLimit(fMaxVol , fMinVol);
				}
				catch(System.Exception e)
				{
					// The exception, such as one from a failed P/Invoke, is dropped, and fMaxVol
					// keeps the new value even if the DLL never received it.
					e.ToString();
				}
			}
			get
			{
				return fMaxVol;
			}
		}

		public double MinVoltage 
		{
			set
			{
				fMinVol = value;
				try 
				{
					SetBatteryVoltageLimit(fMaxVol , fMinVol);
				}
				catch(System.Exception e)
				{
					e.ToString();                                        
				}
			}
			get
			{
				return fMinVol;
			}
		}

		public double OffsetVoltage
		{
			set
			{
				fOffset = value;
				try 
				{
					SetExtDCPowerInOffsetVoltage(fOffset);
				}
				catch(System.Exception e)
				{
					e.ToString();                                        
				}
			}
			get
			{
				return fOffset;
			}
		}

		#region PUBLIC Method
		public bool IsExtDCPowerIN()
		{
			return NativeIsExtDCPowerIN();
		}

		public void PowerOFF()
		{
			NativePowerOFF();
		}

		public double 	GetBatteryVoltage()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				double v = 0.00;
				// The DLL writes the reading into v through the ref argument; v starts at 0.00, so
				// that is what is returned if nothing is written.
				GetBatteryVoltage1(ref v);
				return v;
			}
			else
				return 0.00;
		}

		public int GetBatteryPercent()
		{
			if( loadResult == NativeLoader.LoadResult.Success )
			{
				return NativeGetBatteryPercent();
			}
			else
				return 0;
		}
		#endregion
	}
}
