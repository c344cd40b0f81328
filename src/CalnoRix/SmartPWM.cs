using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using CalnoRixLoader;

namespace CalnoRix
{

	/// <summary>
	/// IEC_1000(노트북형) PWM을 제어하기 위한 Class입니다.
	/// </summary>
	/// <seealso cref="SmartEEPROM"/>
	/// <seealso cref="SmartGPIO"/>
	/// <seealso cref="SmartIIC"/>
	/// <seealso cref="SmartLCD"/>
	/// <seealso cref="SmartPWM"/>
	/// <seealso cref="SmartButton"/>
	public class SmartPWM : System.ComponentModel.Component 
	{
		/// <summary>
		/// PWM Counter의 Prescaler를 설정합니다.
		/// </summary>
		/// <remarks>
		/// PWM Counter는 Pre-Scaler / Clock Divider1 / Clock Divider2 / CounterR의
		/// 조합으로 화형을 결정하게 되며 Prescaler의 설정은 전체 PWM의 출력 주파수의
		/// 변경과 CarryFrequency를 위해 사용됩니다.
		/// </remarks>
		public byte PreScaler 
		{
			get{ return preScaler;}
			set
			{ 
				try
				{
					preScaler = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMPrescaler(this.preScaler);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter의 Clock Divider 1을 설정합니다.
		/// </summary>
		/// <remarks>
		/// PWM Counter는 Pre-Scaler / Clock Divider1 / Clock Divider2 / CounterR의
		/// 조합으로 화형을 결정하게 되며 Clock Divider1은 Mode 2(CarryFrequency)에서 
		/// 사용되며 전체적인 PWM의 주파수를 변경 할 수 있습니다.
		/// </remarks>
		/// <seealso cref="CLOCKDIVIDER"/>
		public CLOCKDIVIDER ClockDivider1 
		{
			get{ return clockDivider1;}
			set
			{ 
				try
				{
					clockDivider1 = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMClkDivider1(System.Convert.ToByte(this.clockDivider1));
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}		

		/// <summary>
		/// PWM Counter의 Clock Divider 2를 설정합니다.
		/// </summary>
		/// <remarks>
		/// PWM Counter는 Pre-Scaler / Clock Divider1 / Clock Divider2 / CounterR의 
		/// 조합으로 화형을 결정하게 되며 Clock Divider2는 모든 모드에서 Duty Ratio를 
		/// 변경하는 데 사용됩니다.
		/// </remarks>
		/// <seealso cref="CLOCKDIVIDER"/>
		public CLOCKDIVIDER ClockDivider2 
		{
			get{ return clockDivider2;}
			set
			{ 
				try
				{
					clockDivider2 = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMClkDivider2(System.Convert.ToByte(clockDivider2));
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 1 설정값
		/// </summary>
		public uint PWMCounter1 
		{
			get{ return pwmCounter1;}
			set
			{ 
				try
				{
					pwmCounter1 = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMCounter1(pwmCounter1);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 2 설정값
		/// </summary>
		public uint PWMCounter2 
		{
			get{ return pwmCounter2;}
			set
			{ 
				try
				{
					pwmCounter2 = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMCounter2(pwmCounter2);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM의 Dead Time을 설정합니다.
		/// </summary>
		public byte DeadTime 
		{
			get{ return deadTime;}
			set
			{ 
				try
				{
					deadTime = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMDeadTime(deadTime);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 1의 출력 위상을 설정합니다.
		/// HIGHACTIVE, LOWACTIVE
		/// </summary>
		public POLARITY Polarity1 
		{
			get{ return polarity1;}
			set
			{ 
				try
				{
					polarity1 = value;
					if( deviceId!= NativeLoader.LoadResult.IEC1000)
						return;

					if(polarity1 ==POLARITY.HIGHACTIVE)
					{
						SetPWMPolarity1(false);
					}
					else
					{
						SetPWMPolarity1(true);
					}
				}
				catch(System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 2의 출력 위상을 설정합니다.
		/// HIGHACTIVE, LOWACTIVE
		/// </summary>
		public POLARITY Polarity2 
		{
			get{ return polarity2;}
			set
			{ 
				try
				{
					polarity2 = value;
					if( deviceId!=NativeLoader.LoadResult.IEC1000)
						return;

					if(polarity2 ==POLARITY.HIGHACTIVE)
						SetPWMPolarity2(false);
					else
						SetPWMPolarity2(true);
				}
				catch(System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 1의 Duty Ratio를 설정합니다.
		/// </summary>
		public double DutyRate1 
		{
			get{ return dutyRate1;}
			set
			{ 
				try
				{
					dutyRate1 = value;
					if( deviceId  != NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMDutyRate1(dutyRate1);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 2의 Duty Ratio를 설정합니다.
		/// </summary>
		public double DutyRate2 
		{
			get{ return dutyRate2;}
			set
			{ 
				try
				{
					dutyRate2 = value;
					if( deviceId!= NativeLoader.LoadResult.IEC1000)
						return;

					SetPWMDutyRate2(dutyRate2);
				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// PWM Counter 1의 Carry Frequency를 설정합니다.
		/// </summary>
		/// <remarks>
		/// Carry Frequency란 전체적인 주파는 조절 할 수 있지만 Duty Ratio에는 
		/// 영향을 미치지 않는 설정입니다.
		/// </remarks>
		/// <param name="ClkDiv">Clock Divider1</param>
		/// <param name="btPrescaler">Prescaler</param>
		/// <param name="uiCounter">Counter</param>
		public void SetCarryFrequency1(CLOCKDIVIDER ClkDiv, byte btPrescaler, uint uiCounter)
		{
			try
			{
				this.preScaler = btPrescaler;				
				clockDivider1 = ClkDiv;
				this.pwmCounter1 = uiCounter;
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;

				SetPWMCarryFreq1(this.preScaler,System.Convert.ToByte(clockDivider1),this.pwmCounter1);
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// PWM Counter 2의 Carry Frequency를 설정합니다.
		/// </summary>
		/// <remarks>
		/// Carry Frequency란 전체적인 주파는 조절 할 수 있지만 Duty Ratio에는 
		/// 영향을 미치지 않는 설정입니다.
		/// </remarks>
		/// <param name="ClkDiv">Clock Divider1</param>
		/// <param name="btPrescaler">Prescaler</param>
		/// <param name="uiCounter">Counter</param>
		public void SetCarryFrequency2(CLOCKDIVIDER ClkDiv, byte btPrescaler, uint uiCounter)
		{
			try
			{
				this.preScaler = btPrescaler;
				clockDivider2 = ClkDiv;
				this.pwmCounter2 = uiCounter;				
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;

				SetPWMCarryFreq2(this.preScaler,System.Convert.ToByte(clockDivider2),this.pwmCounter2);
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// PWM Counter 1을 동작 시킵니다.
		/// </summary>
		public void StartPWM1()
		{
			try
			{
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;
				Start_PWM1();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// PWM Counter 2을 동작 시킵니다.
		/// </summary>
		public void StartPWM2()
		{
			try
			{
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;
				Start_PWM2();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// PWM Counter 1의 동작을 중지 시킵니다.
		/// </summary>
		public void StopPWM1()
		{
			try
			{
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;
				Stop_PWM1();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}	

		/// <summary>
		/// PWM Counter 2의 동작을 중지 시킵니다.
		/// </summary>
		public void StopPWM2()
		{
			try
			{
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;
				Stop_PWM2();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}	

		/// <summary>
		/// PWM을 강제로 초기화 합니다.
		/// </summary>
		public void ReleasePWM()
		{
			try
			{
				if( deviceId!= NativeLoader.LoadResult.IEC1000)
					return;
				PWMRestore();
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		#region decl & define

		/// <summary>
		/// PWM Counter의 Clock Divider값 입니다.
		/// 사용자가 지정한 PWM이 출력되는 신호의 출력 폭을 변경합니다.
		/// DIVIDE1 ~  DIVIDE16
		/// </summary>
		public enum CLOCKDIVIDER
			:byte
		{
			DIVIDE1 =0,
			DIVIDE2,
			DIVIDE4,
			DIVIDE8,
			DIVIDE16
		};

		/// <summary>
		/// PWM Counter의 출력 위상 입니다.
		/// HIGHACTIVE(평소에 Low용력 출려)
		/// LOWACTIVE(평소에 High 출력)
		/// </summary>
		public enum POLARITY
			:byte
		{
			HIGHACTIVE =0,
			LOWACTIVE=1    
		};

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMPrescaler(byte Prescaler); 
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMClkDivider1(byte ClkDivider1);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMClkDivider2(byte ClkDivider2);

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMCounter1(uint Counter1);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMCounter2(uint Counter2);

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMDeadTime(byte iDeadTime);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMPolarity1(bool iPolarity1);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMPolarity2(bool iPolarity2);

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMCarryFreq1(byte btPresacler,byte btClkDiv,uint Counter1);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMCarryFreq2(byte btPresacler,byte btClkDiv,uint Counter2);

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMDutyRate1(double DutyRate1);
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void SetPWMDutyRate2(double DutyRate2);

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void Start_PWM1();
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void Start_PWM2();
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void Stop_PWM1();
		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void Stop_PWM2();

		[DllImport("\\Windows\\IEC1000HWCON.DLL")]
		private static extern void PWMRestore();		
		#endregion

		#region Private fields
		private NativeLoader.LoadResult deviceId = NativeLoader.LoadResult.Unknown;
		byte preScaler;
		private CLOCKDIVIDER clockDivider1;
		private CLOCKDIVIDER clockDivider2;
		uint pwmCounter1;
		uint pwmCounter2;
		byte deadTime;
		POLARITY polarity1;
		POLARITY polarity2;
		double dutyRate1;
		double dutyRate2;

		#endregion

		#region Component Designer generated code

		public SmartPWM()
		{
			InitializeComponent();
			if( NativeLoader.ExtractHardwareDll() == NativeLoader.LoadResult.Success)
				deviceId = NativeLoader.LoadResult.IEC1000;
		}
		  
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Required method for Designer support - do not modify

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private IContainer components;

		#endregion
	}
}
