using System;
using System.ComponentModel;
using CalnoRixLoader;

namespace CalnoRix
{
	/// <summary>
	/// IEC_1000(노트북형) DAC를 제어하기 위한 Class입니다.
	/// </summary>
	/// <seealso cref="SmartEEPROM"/>
	/// <seealso cref="SmartGPIO"/>
	/// <seealso cref="SmartIIC"/>
	/// <seealso cref="SmartLCD"/>
	/// <seealso cref="SmartPWM"/>
	/// <seealso cref="SmartButton"/>
	public class SmartDAC : System.ComponentModel.Component
	{
		/// <summary>
		/// IEC_1000 보드의 DAC의 출력 채널을 선택합니다.
		/// </summary>
		public DACOUTCHANNEL ChannelSelect 
		{
			get{ return channelSelect;}set{channelSelect = value;}
		}

		public enum DACOUTCHANNEL 
		{
			/// <summary>
			/// IEC_1000 보드 DAC1 채널의 IIC Address입니다.
			/// </summary>
			DAC_CHANNEL1 = 0x98,
			/// <summary>
			/// IEC_1000 보드 DAC2 채널의 IIC Address입니다.
			/// </summary>
			DAC_CHANNEL2	= 0x9a
		};
		private SmartIIC i2cDAC;
		private System.ComponentModel.IContainer components;
		private NativeLoader.LoadResult deviceId = NativeLoader.LoadResult.Unknown;
		private DACOUTCHANNEL channelSelect = DACOUTCHANNEL.DAC_CHANNEL1;

		public SmartDAC()
		{
			if( NativeLoader.ExtractHardwareDll() == NativeLoader.LoadResult.Success)
				deviceId = NativeLoader.LoadResult.IEC1000;
			// These methods are required to support the Windows CE Forms Designer
			if( deviceId == NativeLoader.LoadResult.IEC1000)
				InitializeComponent();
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

		#region Program Interface

		/// <summary>
		/// DAC에 데이터를 출력한다.
		/// </summary>
		/// <param name="iOutData">출력하고자 하는 DAC값</param>
		public void DAC_OutPut(int iOutData)
		{
			byte ucChannel = 0;
			byte ucMSB = 0;
			byte ucLSB = 0;
		
			System.Threading.Thread.Sleep(0);
			if(NativeLoader.LoadResult.IEC1000 != deviceId)
				return;

			ucChannel = System.Convert.ToByte(channelSelect);
			ucMSB	= System.Convert.ToByte((iOutData&0xff00)>>8);
			ucLSB	= System.Convert.ToByte(iOutData&0xff);

			i2cDAC.Start_Signal();
			i2cDAC.Write_Byte(ucChannel);
			i2cDAC.Write_Byte(ucMSB);
			i2cDAC.Write_Byte(ucLSB);
			i2cDAC.Stop_Signal();
		}

		/// <summary>
		/// DAC에 데이터를 출력한다.
		/// </summary>
		/// <param name="outSelectCh">출력할 DAC의 채널</param>
		/// <param name="iOutData">출력하고자 하는 DAC값</param>
		/// <seealso cref="DACOUTCHANNEL"/>
		/// 
		public void DAC_OutPut(DACOUTCHANNEL outSelectCh,int iOutData)
		{
			channelSelect = outSelectCh;
			DAC_OutPut(iOutData);
		}

		/// <summary>
		/// DAC1, DAC2 채널에 데이터를 출력한다
		/// </summary>
		/// <param name="iOutData_Ch1">DAC1 채널에 출력 할 DAC값</param>
		/// <param name="iOutData_Ch2">DAC2 채널에 출력 할 DAC값</param>
		public void DAC_OutPut(int iOutData_Ch1,int iOutData_Ch2)
		{
			DAC_OutPut(DACOUTCHANNEL.DAC_CHANNEL1,iOutData_Ch1);
			DAC_OutPut(DACOUTCHANNEL.DAC_CHANNEL2,iOutData_Ch2);
		}

		#endregion

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			i2cDAC = new SmartIIC();
			i2cDAC.ACKWaitInterval = 0;
			i2cDAC.Speed = 0;
		}
		#endregion
	}
}
