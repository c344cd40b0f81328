/*
 * Frames outgoing bytes for a serial link and splits incoming bytes back into frames on a
 * background thread. A write call computes an ASCII-hex checksum or CRC over the payload, which
 * head and tail offsets can narrow. It places the code before or after the payload, adds STX/ETX
 * or ETX-only delimiters and writes the result to the SerialPort. StartRead or StartReadNoneFrame
 * opens the port and starts a reader thread that pushes each frame into two queues kept in step
 * and raises EvtReceiveFrameCompletion through invokeControl. FrameReadBytes dequeues one frame
 * and verifies it with the same mode, location and offsets, so both ends must share those
 * settings.
 */
using System;
using System.Runtime.InteropServices;

using System.IO.Ports;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace CalnoRix
{
	public class SmartUART : System.ComponentModel.Component
	{
        #region Windows API

        /// <summary>
        /// Imports for the static string converters below; coredll.dll is the Windows CE system
        /// library that exports these conversions.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "MultiByteToWideChar", CharSet = CharSet.Unicode)]
        private static extern Int32 MultiByteToWideChar(UInt32 CodePage, Int32 dwFlags,
            Byte[] lpMultiByteStr, Int32 cchMultiByte, System.Text.StringBuilder lpWideCharStr, Int32 cchWideChar);
        [DllImport("coredll.dll", EntryPoint = "WideCharToMultiByte")]
        private static extern int WideCharToMultiByte(UInt32 CodePage, UInt32 dwFlags,
            [MarshalAs(UnmanagedType.LPWStr)]string lpWideCharStr, int cchWideChar,
            [MarshalAs(UnmanagedType.LPArray)]byte[] lpMultiByteStr, int cchMultiByte, IntPtr lpDefaultChar, out bool lpUsedDefaultChar);
        #endregion

        #region Member Valiable

		/// <summary>
		/// Container created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reader thread running Read or ReadFrameNone; a new one is created on every start and
        /// StopRead joins it.
        /// </summary>
        private Thread readThread;
        /// <summary>
        /// All reads and writes go through this port; its ReadTimeout also decides how the reader
        /// threads end, since they leave their loops only on TimeoutException.
        /// </summary>
        private SerialPort serialPort;
        
        /// <summary>
        /// Received frame payloads without delimiters, filled by the reader thread and drained by
        /// FrameReadBytes; every enqueue here is paired with one into _QueueReceiveFrameDelimited and
        /// every dequeue likewise, so both queues keep the same count and order.
        /// </summary>
        private Queue<byte[]> _QueueReceiveFrameCompletion;		
		/// <summary>
		/// Copies of the same frames with the delimiter bytes put back (STX and ETX, or ETX alone);
		/// FrameReadBytes dequeues these only to keep the two queues aligned and then drops them.
		/// </summary>
		private Queue<byte[]> _QueueReceiveFrameDelimited;
       
        /// <summary>
        /// Signalled by a reader thread when it leaves on a read timeout while stopReading is set;
        /// StopRead waits up to five seconds on it.
        /// </summary>
        private AutoResetEvent waitHandle;

        /// <summary>
        /// Polled by the reader threads after bytes or timeouts; set by StopRead and cleared by
        /// both StartRead overloads.
        /// </summary>
        private bool stopReading = false;
        /// <summary>
        /// Guards against starting a second reader thread while one runs, and tells the finalizer
        /// whether to call StopRead.
        /// </summary>
        private bool isReadStart = false;

        private byte frameSTXCode;
        private byte frameETXCode;
        /// <summary>
        /// When not null, switches ETX handling to a code sequence: the writer appends every entry,
        /// the ETX-only reader looks for entries 0 and 1 as an adjacent pair, and FrameWriteBytes
        /// looks up entry 1, so at least two entries are required.
        /// </summary>
        private byte[] frameETXCodes = null;		
		
        /// <summary>
        /// Largest payload a reader thread collects for one frame, and the byte count RAWReadBytes
        /// tries to read.
        /// </summary>
        private uint frameBufferSize;

        private COMPORTNO portNo;
        private BUADRATE baudRate;
        private ERRORCHECK errorCheckMode;
        /// <summary>
        /// Whether the ASCII check code sits before (HEADER) or after (TAIL) the payload, for both
        /// sending and verifying.
        /// </summary>
        private ERRORCODELOCATION errorCodeLocation = ERRORCODELOCATION.HEADER;
        private FRAMESEPARATIONTYPES frameSeparationType = FRAMESEPARATIONTYPES.STXANDETX;

        /// <summary>
        /// CRC helpers used by the CRC16 and CRC32 check modes.
        /// </summary>
        private Checksum16.Crc16Calculator crc16;
        private Checksum32.Crc32Calculator crc32;
        /// <summary>
        /// Control whose Invoke runs FireReceiveFrameCompletion on the UI thread; Invoke waits for
        /// the handler to return, so the reader thread is held while subscribers run.
        /// </summary>
        private System.Windows.Forms.Control invokeControl;

        /// <summary>
        /// Number of bytes at the start of the payload left out of the check range; with
        /// tailErrorCodeOffset also zero, the whole payload is checked.
        /// </summary>
        private int headErrorCodeOffset;
        /// <summary>
        /// Number of bytes at the end of the payload left out of the check range.
        /// </summary>
        private int tailErrorCodeOffset;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public SmartUART()
        {
            InitializeComponent();
            serialPort = new SerialPort();
            _QueueReceiveFrameCompletion = new Queue<byte[]>();
            _QueueReceiveFrameDelimited = new Queue<byte[]>();
            waitHandle = new AutoResetEvent(false);
            crc16 = new Checksum16.Crc16Calculator();
            crc32 = new Checksum32.Crc32Calculator();
            invokeControl = new System.Windows.Forms.Control();
            IntPtr handle = invokeControl.Handle;
        }

        /// <summary>
        /// Raised once per queued frame, on invokeControl's thread, with null sender and null
        /// arguments; the frame is then taken with FrameReadBytes or ASCIIByteToStringReadFrame.
        /// </summary>
        public event System.EventHandler EvtReceiveFrameCompletion;

		private void FireReceiveFrameCompletion()
		{
			if(EvtReceiveFrameCompletion!=null)
			{
				EvtReceiveFrameCompletion(null, null);
			}
		}

        /// <summary>
        /// Finalizer: stops a running reader through StopRead, which also closes the port,
        /// otherwise just closes an open port.
        /// </summary>
        ~SmartUART()
        {
            if (isReadStart)
            {
                StopRead();
            }
            else if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }

        #endregion
        #region Properties

        public System.IO.Ports.SerialPort RawSerialPort
        {
            get { return serialPort; }
            set { serialPort = value; }
        }

        public COMPORTNO PortNo
        {
            get { return portNo; }
            // Builds the port name from the enum's number, e.g. COM7 gives "COM7".
            set { portNo = value; this.serialPort.PortName = "COM" + (Convert.ToInt16(portNo)).ToString("D"); }
        }
        public BUADRATE Buad_Rate
        {
            get { return baudRate; }
            // The enum's value is the baud rate itself, e.g. CBR_9600 sets BaudRate to 9600.
            set { baudRate = value; this.serialPort.BaudRate = Convert.ToInt32(baudRate); }
        }
        
        /// <summary>
        /// Serial Port 연결 상태
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return this.serialPort.IsOpen;
            }
        }
        /// <summary>
        /// 수신 버퍼 사이즈
        /// </summary>
        public uint FrameBufferSize
        {
            get { return frameBufferSize; }
            set { frameBufferSize = value; }
        }
        /// <summary>
        /// Frame의 시작 코드
        /// </summary>
        public byte STXCode
        {
            get { return frameSTXCode; }
            set { frameSTXCode = value; }
        }
        /// <summary>
        /// Frame의 끝 코드
        /// </summary>
        public byte ETXCode
        {
            get { return frameETXCode; }
            set { frameETXCode = value; }
        }
        /// <summary>
        /// Frame의 2번째 종료 코드
        /// </summary>
        public byte[] ETXCodes
        {
            get { return frameETXCodes; }
            set { frameETXCodes = value; }
        }

        /// <summary>
        /// 사용할 오류 검출 방식
        /// </summary>
        public ERRORCHECK ErrorCheckMode
        {
            get { return errorCheckMode; }
            set { errorCheckMode = value; }
        }
        /// <summary>
        /// 오류 검출 코드의 위치 Header/ Tail
        /// </summary>
        public ERRORCODELOCATION ErrorCode_Location
        {
            get { return errorCodeLocation; }
            set { errorCodeLocation = value; }
        }
        /// <summary>
        /// STX &lt; DATA &gt; ETX 방식 또는 ETX &lt; DATA &gt; ETX 방식
        /// </summary>
        public FRAMESEPARATIONTYPES FrameSeparationType
        {
            get { return frameSeparationType; }
            set { frameSeparationType = value; }
        }
        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum8방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public byte GetCheckSum8Gen(Byte[] rawData, int iStart, int iLen)
        {
            // Sums bytes from index iStart up to but not including iLen, so iLen is an end index
            // rather than a count; the byte sum wraps modulo 256, e.g. 0xF0 + 0x20 gives 0x10.
            byte byCheckSum = 0x00;
          
            try
            {
                for (int i = iStart; i < iLen; i++)
                {
                    byCheckSum += rawData[i];
                }
            }
            catch (Exception ex)
            {
                // An index past the array, such as iLen greater than rawData.Length, ends the sum
                // early and the bytes summed so far are returned.
                ex.ToString();
            }

            return byCheckSum;
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum8방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>        
        /// <returns>계산 결과</returns>
        public byte GetCheckSum8Gen(Byte[] rawData)
        {
            return GetCheckSum8Gen(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum16방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public ushort GetCheckSum16Gen(byte[] rawData, int iStart, int iLen)
        {
            // Same end-index rule as GetCheckSum8Gen, but the sum wraps modulo 65536, e.g. 300
            // bytes of 0xFF give 76500 - 65536 = 0x2AD4.
            ushort byCheckSum = 0;

            try
            {
                for (int i = iStart; i < iLen; i++)
                {
                    byCheckSum += rawData[i];
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return byCheckSum;
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum16방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>        
        /// <returns>계산 결과</returns>
        public ushort GetCheckSum16Gen(byte[] rawData)
        {
            return GetCheckSum16Gen(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC16방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>                
        /// <returns>계산 결과</returns>
        public ushort GetCRC16Gen(byte[] rawData)
        {            
            // Delegates to crc16's Compute over the whole array.
            return crc16.Compute(rawData);

        }

         /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC32방식으로 계산
        /// </summary>
        /// <param name="rawData">계산할 배열</param>                
        /// <returns>계산 결과</returns>
        public uint GetCRC32Gen(byte[] rawData)
        {
            return crc32.Compute(rawData);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum8방식으로 계산하여 2Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCheckSum8Gen(Byte[] rawData)
        {            
            return GetASCCheckSum8Gen(rawData, 0, rawData.Length); 
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum8방식으로 계산하여 2Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCheckSum8Gen(Byte[] rawData, int iStart, int iLen)
        { 
            byte byCheckSum = GetCheckSum8Gen(rawData, iStart, iLen);
                
            // Two uppercase hex digits, e.g. a sum of 0x3A becomes "3A" and then the bytes 0x33
            // 0x41; this is the form written into frames and expected in received ones.
            String checkSum = string.Format("{0:X2}", byCheckSum);
               
            return System.Text.Encoding.ASCII.GetBytes(checkSum);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum16방식으로 계산하여 4Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCheckSum16Gen(Byte[] rawData)
        {
            return GetASCCheckSum16Gen(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 Checksum16방식으로 계산하여 4Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCheckSum16Gen(Byte[] rawData, int iStart, int iLen)
        {
            ushort usCheckSum = GetCheckSum16Gen(rawData, iStart, iLen);
                
            // Four uppercase hex digits with leading zeros, e.g. 0x2AD4 becomes "2AD4".
            string checkSum = string.Format("{0:X4}", usCheckSum);
                
            return System.Text.Encoding.ASCII.GetBytes(checkSum);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC16 방식으로 계산하여 4Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCRC16Gen(Byte[] rawData)
        {
            return GetASCCRC16Gen(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC16방식으로 계산하여 4Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCRC16Gen(Byte[] rawData, int iStart, int iLen)
        {
            // iStart and iLen go straight to ComputeCrc16, so their meaning follows that method.
            ushort usCheckSum = crc16.ComputeCrc16(rawData, iStart, iLen);
            string checkSum = string.Format("{0:X4}", usCheckSum);

            return System.Text.Encoding.ASCII.GetBytes(checkSum);

        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC32방식으로 계산하여 8Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCRC32Gen(Byte[] rawData)
        {
            return GetASCCRC32Gen(rawData, 0, rawData.Length);
        }

        /// <summary>
        /// Start of Header과 End of Data 문자 사이의 Byte 데이터를 CRC32방식으로 계산하여 8Byte ASCII로 변환
        /// </summary>
        /// <param name="rawData">계산할 배열</param>        
        /// <param name="iStart">계산 시작 부분</param>
        /// <param name="iLen">계산 마지막 부문</param>
        /// <returns>계산 결과</returns>
        public byte[] GetASCCRC32Gen(Byte[] rawData, int iStart, int iLen)
        { 
            // CRC accumulation starts from 0 over [iStart, iLen), iLen being an end index as in
            // the other check code methods.
            uint uiCheckSum = crc32.UpdateCrc32(0, rawData, iStart, iLen - iStart);
            // Eight uppercase hex digits with leading zeros.
            string checkSum = string.Format("{0:X8}", uiCheckSum);

            return System.Text.Encoding.ASCII.GetBytes(checkSum);

        }

        /// <summary>
        /// 오류코드 위치 오프셋 설정 (in Byte)
        /// </summary>
        public int HeadErrorCodeOffset
        {
            get { return headErrorCodeOffset; }
            set { headErrorCodeOffset = value; }
        }
        public int TailErrorCodeOffset
        {
            get { return tailErrorCodeOffset; }
            set { tailErrorCodeOffset = value; }
        }
#endregion
        #region Frame Read / Write
        /// <summary>
        /// Body 프레임을 만들어서 전송
        /// Byte[] 형식으로 전송
        /// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
        /// 오류코드 계산 범위 설정 가능
        /// </summary>
        public void FrameWriteBytes(Byte[] bytesWrite)
        {             
            Byte[] bytesASCCheckSum16 = null;
            Byte[] bytesASCCRC = null;
            Byte[] bytesASCCheckSum8 = null;
            Byte[] bytesCRC32 = null;
            Byte[] bytesSend = null;
            int idx;

            // Works on a copy so the caller's array is not changed; every InsertByte call below
            // returns a new array one byte longer.
            bytesSend = new Byte[bytesWrite.Length];

            bytesWrite.CopyTo(bytesSend, 0);

            switch (errorCheckMode)
            {
                case ERRORCHECK.CHECKSUM16:

                    // The check code is computed over the caller's payload only, before any
                    // delimiter is added; offsets narrow the range to [head, Length - tail), e.g.
                    // a 10-byte payload with offsets 1 and 2 covers indexes 1 to 7.
                    if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                    {
                        bytesASCCheckSum16 = GetASCCheckSum16Gen(bytesWrite);
                    }
                    else
                    {
                        bytesASCCheckSum16 = GetASCCheckSum16Gen(bytesWrite, headErrorCodeOffset, bytesWrite.Length - tailErrorCodeOffset);
                    }

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        // Inserting the four characters at index 0 from last to first leaves them
                        // in their original order at the front, e.g. "1A2B" is inserted as B, 2,
                        // A, 1.
                        for (int i = 3; i >= 0; i--)
                        {
                            bytesSend = InsertByte(bytesSend, 0, bytesASCCheckSum16[i]);
                        }
                    }
                    else
                    {
                        // For TAIL the characters are appended in order after the payload.
                        for (int i = 0; i <= 3; i++)
                        {
                            bytesSend = InsertByte(bytesSend, GetLength(bytesSend), bytesASCCheckSum16[i]);
                        }
                    }

                    break;

                case ERRORCHECK.CRC16:

                    if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                    {
                        bytesASCCRC = GetASCCRC16Gen(bytesWrite);
                    }
                    else
                    {
                        bytesASCCRC = GetASCCRC16Gen(bytesWrite, headErrorCodeOffset, (bytesWrite.Length - tailErrorCodeOffset));
                    }

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        for (int i = 3; i >= 0; i--)
                        {
                            bytesSend = InsertByte(bytesSend, 0, bytesASCCRC[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= 3; i++)
                        {
                            bytesSend = InsertByte(bytesSend, GetLength(bytesSend), bytesASCCRC[i]);
                        }
                    }

                    break;

                case ERRORCHECK.CHECKSUM8:

                    if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                    {
                        bytesASCCheckSum8 = GetASCCheckSum8Gen(bytesWrite);
                    }
                    else
                    {
                        bytesASCCheckSum8 = GetASCCheckSum8Gen(bytesWrite, headErrorCodeOffset, bytesWrite.Length - tailErrorCodeOffset);
                    }

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        for (int i = 1; i >= 0; i--)
                        {
                            bytesSend = InsertByte(bytesSend, 0, bytesASCCheckSum8[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= 1; i++)
                        {
                            bytesSend = InsertByte(bytesSend, GetLength(bytesSend), bytesASCCheckSum8[i]);
                        }
                    }

                    break;

                case ERRORCHECK.CRC32:

                    if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                    {
                        bytesCRC32 = GetASCCRC32Gen(bytesWrite);
                    }
                    else
                    {
                        bytesCRC32 = GetASCCRC32Gen(bytesWrite, headErrorCodeOffset, bytesWrite.Length - tailErrorCodeOffset);
                    }

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        for (int i = 7; i >= 0; i--)
                        {
                            bytesSend = InsertByte(bytesSend, 0, bytesCRC32[i]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= 7; i++)
                        {
                            bytesSend = InsertByte(bytesSend, GetLength(bytesSend), bytesCRC32[i]);
                        }
                    }

                    break;

                // NONE and unknown modes send the payload without a check code.
                default:
                    break;
            }

            // ETX-only framing appends the whole ETX sequence when one is set, else the single
            // ETXCode; otherwise STX goes in front and ETX at the end, giving STX, code, payload,
            // ETX for HEADER or STX, payload, code, ETX for TAIL.
            if (frameSeparationType == FRAMESEPARATIONTYPES.ETXONLY)
            {
                if (frameETXCodes != null)
                {
                    for (int i = 0; i < frameETXCodes.Length; i++)
                    {
                        bytesSend = InsertByte(bytesSend, GetLength(bytesSend), frameETXCodes[i]);
                    }
                }
                else
                {
                    bytesSend = InsertByte(bytesSend, GetLength(bytesSend), frameETXCode);
                }
            }
            else
            {
                bytesSend = InsertByte(bytesSend, 0, frameSTXCode);
                bytesSend = InsertByte(bytesSend, GetLength(bytesSend), frameETXCode);
            }
            
            // 전송
            if (frameETXCodes != null)
            {
                // The write count runs to the first occurrence of the terminating byte (entry 1 of
                // ETXCodes, or ETXCode), so the payload, the check characters and STX must not
                // contain that byte.
                idx = Array.IndexOf<Byte>(bytesSend, frameETXCodes[1]);
            }
            else
            {
                idx = Array.IndexOf<Byte>(bytesSend, frameETXCode);
            }

            // Count is idx + 1 because idx is zero-based and the terminator itself must be sent.
            serialPort.Write(bytesSend, 0, idx + 1);
        }

        
        /// <summary>
		/// 프레임의 Body 부분 생성 후
		/// ASCII형식을 통해 전송
		/// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
		/// 오류코드 계산 범위 설정 가능
		/// </summary>
		public void FrameWriteStrASCToChar(string strSend)
		{
			char[] separator = new char[2];

			separator[0] = ' ';
			separator[1] = ',';

			// An empty string sends nothing, not even an empty frame.
			if(strSend.Length == 0)
			{
                return;
			}

			// Each token separated by a space or comma is a decimal byte value, e.g. "2 65 3"
			// becomes {2, 65, 3}; two separators in a row give an empty token, which
			// Convert.ToByte rejects with FormatException, as it does values above 255.
			string[] splitStrBytes = strSend.Split(separator);
			Byte[] byASCSendChar = new Byte[splitStrBytes.Length]; 

			for(int i=0; i < splitStrBytes.Length; i++)
			{
				byASCSendChar[i] = Convert.ToByte(splitStrBytes[i]);
			}

			FrameWriteBytes(byASCSendChar);
		}
		
		/// <summary>
		/// 순수 2Byte의 문자열을 입력 문자열 형식 ASCII형식을 통해 전송
		/// </summary>
		public void RAWWriteStrASCToChar(string strSend)
		{
			char[] separator = new char[2];

			separator[0] = ' ';
			separator[1] = ',';

			if(strSend.Length == 0)
			{
				return;
			}

			// Same parsing as FrameWriteStrASCToChar, but the bytes go out without framing or a
			// check code.
			string[] splitStrBytes = strSend.Split(separator);
			Byte[] byASCSendChar = new Byte[splitStrBytes.Length]; 

			for(int i=0; i < splitStrBytes.Length; i++)
			{
				byASCSendChar[i] = Convert.ToByte(splitStrBytes[i]);
			}	
			
			serialPort.Write(byASCSendChar, 0, byASCSendChar.Length);
		}

		
		/// <summary>
		/// 문자열에을 그대로 전송, 즉 1Byte의 문자는 1Byte로 전송 한다.
		/// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
		/// 오류코드 계산 범위 설정 가능
		/// </summary>
		public void FrameWriteStrCharToChar(string strSend)
		{

			// Encoding.ASCII maps each character to one byte and replaces characters above 0x7F
			// with '?', so the byte count equals the character count.
			Byte[] byCharToChar = System.Text.Encoding.ASCII.GetBytes(strSend);

			FrameWriteBytes(byCharToChar);
		}

        /// <summary>
        /// 문자열에을 그대로 전송, 즉 1Byte의 문자는 1Byte로 전송 한다.
        /// </summary>
        public void RAWWriteStrCharToChar(string strSend)
        {

            Byte[] byCharToChar = System.Text.Encoding.ASCII.GetBytes(strSend);
            // Writes the bytes as they are, with no delimiters or check code.
            serialPort.Write(byCharToChar, 0, byCharToChar.Length);
        }

		/// <summary>
		/// 전송된 문자열을 ASCII로 변환후 Body에 Data를 입력
		/// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
		/// 오류코드 계산 범위 설정 가능
		/// </summary>
		public void FrameWriteStrCharToASC(string strSend)
		{
			string byCharToAsc = "";
			Byte[] ASCConvert;

			ASCConvert = System.Text.Encoding.ASCII.GetBytes(strSend);
				
			// Replaces each character by its ASCII code as decimal text with no separator, e.g.
			// "AB" becomes "6566".
			for(int i=0; i < strSend.Length; i++)
			{
				byCharToAsc += ASCConvert[i].ToString();
			}

			// The decimal text is then sent framed, one byte per digit.
			FrameWriteStrCharToChar(byCharToAsc);
		}

        /// <summary>
        /// 문자열의 각 문자를 ASCII 코드 값의 문자열로 변환하여 그대로 전송
        /// </summary>
        public void RAWWriteStrCharToASC(string strSend)
        {
            string byCharToAsc = "";
            Byte[] ASCConvert;

            ASCConvert = System.Text.Encoding.ASCII.GetBytes(strSend);

            for (int i = 0; i < strSend.Length; i++)
            {
                byCharToAsc += ASCConvert[i].ToString();
            }

            // The decimal text is sent without framing.
            RAWWriteStrCharToChar(byCharToAsc);
        }

		/// <summary>
		/// 수신 버퍼 크기만큼 또는 수신 시간 초과까지 Byte를 읽어서
		/// Byte[] 배열로 반환한다.
		/// 읽은 데이터가 있으면 bAvailable은 true, 없으면 false가 된다.
		/// </summary>
		public byte[] RAWReadBytes(ref Boolean bAvailable)
        {
            int iReadOffset = 0;
            Byte[] byReadbyte;

            bAvailable = false;

            // With an infinite ReadTimeout (InfiniteTimeout, as StartRead sets) the loop below could block
            // forever, so nothing is read; a finite timeout is required.
            if (serialPort.ReadTimeout == SerialPort.InfiniteTimeout)
            {
                return null;					
            }

			Byte[] bBuffer = new Byte[frameBufferSize];

            try
            {
                // Reads one byte at a time until frameBufferSize bytes arrive or a gap longer than
                // ReadTimeout raises TimeoutException, which ends the loop with iReadOffset holding
                // the count read.
                for (iReadOffset = 0; iReadOffset < frameBufferSize; iReadOffset++)
                {
                    bBuffer[iReadOffset] = (byte)serialPort.ReadByte();
                }
            }
            catch (System.TimeoutException ex)
            {
                ex.ToString();
            }

            // Nothing arrived before the first timeout: null, with bAvailable left false.
            if (iReadOffset == 0)
            {
                return null;
            }

            // Returns only the bytes actually read, e.g. 3 bytes before a timeout give a 3-byte
            // array.
            byReadbyte = new Byte[iReadOffset];
            Array.Copy(bBuffer, byReadbyte, iReadOffset);
            bAvailable = true;

            return byReadbyte;
        }


		/// <summary>
		/// 수신된 프레임 1개만 읽어서 오류 검출 종류에 따라 
		/// 오류 검출 성공시 FRAMEDATAREADSTATUS.VALIDDATA, 실패 하면 FRAMEDATAREADSTATUS.FAILDATA를 반환하고
		/// 프레임은 Byte[] 배열로 반환한다.
		/// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
		/// 오류코드 계산 범위 설정 가능
		/// </summary>
		public SmartUART.FRAMEDATAREADSTATUS FrameReadBytes(ref Byte[] bytesRead)
		{
			// Callers always get a non-null array; on EMPTY it is a single zero byte.
			bytesRead = new Byte[1];

			// The reader thread enqueues under the same lock, so both queues are seen in step.
			lock (_QueueReceiveFrameCompletion)
			{
				if (_QueueReceiveFrameCompletion.Count == 0)
				{
					return FRAMEDATAREADSTATUS.EMPTY;
				}

				// Both queues are dequeued together so the delimiter-wrapped copy stays matched to
				// its payload; that copy is discarded.
				_QueueReceiveFrameDelimited.Dequeue();
				bytesRead = _QueueReceiveFrameCompletion.Dequeue();
			}

            switch (errorCheckMode)
            {
                case ERRORCHECK.NONE:

                    // NONE accepts any frame without checking.
                    return FRAMEDATAREADSTATUS.VALIDDATA;

                case ERRORCHECK.CHECKSUM8:

                    Byte[] byASCCheckSum8;

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        // HEADER layout: the first two bytes are the received checksum characters
                        // and the checked bytes start right after them, e.g. for "3A" followed by
                        // the payload, the sum runs from index 2 to the end and must format to
                        // "3A".
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            byASCCheckSum8 = GetASCCheckSum8Gen(bytesRead, 2, bytesRead.Length);
                        }
                        else
                        {
                            // Offsets are applied after the code: the range starts
                            // headErrorCodeOffset bytes past it and stops tailErrorCodeOffset
                            // bytes before the end, matching the range the sender used on the bare
                            // payload.
                            byASCCheckSum8 = GetASCCheckSum8Gen(bytesRead, headErrorCodeOffset + 2, bytesRead.Length - tailErrorCodeOffset);
                        }

                        if (CompareBytes(bytesRead, byASCCheckSum8, 0, 2))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }
                    else //TAIL OFFSET
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            // TAIL layout: the last two bytes are the code and the sum covers
                            // everything before them.
                            byASCCheckSum8 = GetASCCheckSum8Gen(bytesRead, 0, bytesRead.Length - 2);
                        }
                        else
                        {
                            // The end index excludes both the trailing code and the
                            // tailErrorCodeOffset bytes before it.
                            byASCCheckSum8 = GetASCCheckSum8Gen(bytesRead, headErrorCodeOffset, bytesRead.Length - (tailErrorCodeOffset + 2));
                        }
                        if (CompareBytes(bytesRead, byASCCheckSum8, bytesRead.Length - 2, 2))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }

                case ERRORCHECK.CHECKSUM16:

                    Byte[] byASCCheckSum16;

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            // Same scheme as CHECKSUM8 with a four-character code, e.g. a 10-byte
                            // frame is checked over indexes 4 to 9 and compared against bytes 0 to
                            // 3.
                            byASCCheckSum16 = GetASCCheckSum16Gen(bytesRead, 4, bytesRead.Length);
                        }
                        else
                        {
                            byASCCheckSum16 = GetASCCheckSum16Gen(bytesRead, headErrorCodeOffset + 4, bytesRead.Length - tailErrorCodeOffset);
                        }

                        if (CompareBytes(bytesRead, byASCCheckSum16, 0, 4))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }
                    else //TAIL OFFSET
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            byASCCheckSum16 = GetASCCheckSum16Gen(bytesRead, 0, bytesRead.Length - 4);
                        }
                        else
                        {
                            byASCCheckSum16 = GetASCCheckSum16Gen(bytesRead, headErrorCodeOffset, bytesRead.Length - (tailErrorCodeOffset + 4));
                        }

                        if (CompareBytes(bytesRead, byASCCheckSum16, bytesRead.Length - 4, 4))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }

                case ERRORCHECK.CRC16:
                    Byte[] byASCCRC16;

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            // CRC16 follows the CHECKSUM16 layout with four hex characters.
                            byASCCRC16 = GetASCCRC16Gen(bytesRead, 4, bytesRead.Length);
                        }
                        else
                        {
                            byASCCRC16 = GetASCCRC16Gen(bytesRead, headErrorCodeOffset + 4, bytesRead.Length - tailErrorCodeOffset);
                        }

                        if (CompareBytes(bytesRead, byASCCRC16, 0, 4))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }
                    else //TAIL OFFSET
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            byASCCRC16 = GetASCCRC16Gen(bytesRead, 0, bytesRead.Length - 4);
                        }
                        else
                        {
                            byASCCRC16 = GetASCCRC16Gen(bytesRead, headErrorCodeOffset, bytesRead.Length - (tailErrorCodeOffset+4));
                        }
 
                        if (CompareBytes(bytesRead, byASCCRC16, bytesRead.Length - 4, 4))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }

                case ERRORCHECK.CRC32:

                    Byte[] byASCCRC32;

                    if (errorCodeLocation == ERRORCODELOCATION.HEADER)
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            // CRC32 uses eight hex characters at the front or back, with the same
                            // offset rules.
                            byASCCRC32 = GetASCCRC32Gen(bytesRead, 8, bytesRead.Length);
                        }
                        else
                        {
                            byASCCRC32 = GetASCCRC32Gen(bytesRead, headErrorCodeOffset + 8, bytesRead.Length - tailErrorCodeOffset);
                        }

                        if (CompareBytes(bytesRead, byASCCRC32, 0, 8))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }
                    else //TAIL OFFSET
                    {
                        if (headErrorCodeOffset == 0 && tailErrorCodeOffset == 0)
                        {
                            byASCCRC32 = GetASCCRC32Gen(bytesRead, 0, bytesRead.Length - 8);
                        }
                        else
                        {
                            byASCCRC32 = GetASCCRC32Gen(bytesRead, headErrorCodeOffset, bytesRead.Length - (tailErrorCodeOffset + 8));
                        }

                        if (CompareBytes(bytesRead, byASCCRC32, bytesRead.Length - 8, 8))
                        {
                            return FRAMEDATAREADSTATUS.VALIDDATA;
                        }
                        return FRAMEDATAREADSTATUS.FAILDATA;
                    }

                default:

                    // An unknown mode reports EMPTY even though a frame was already removed from
                    // both queues.
                    return FRAMEDATAREADSTATUS.EMPTY;
            }
		}


		/// <summary>
		/// 수신된 프레임 1개만 읽어서 오류 검출 종류에 따라 
		/// 오류 검출 성공시 FRAMEDATAREADSTATUS.VALIDDATA 실페 하면 FRAMEDATAREADSTATUS.FAILDATA를 반환하고
		/// string으로 반환환다.
		/// 참고 오류코드 위치 오프셋 설정 (in Byte) HeadErrorCodeOffset, TailErrorCodeOffset을 참고하여
		/// 오류코드 계산 범위 설정 가능
		/// </summary>
		public System.String ASCIIByteToStringReadFrame(ref SmartUART.FRAMEDATAREADSTATUS readStatus)
		{
			Byte[] convertReadByte = null;  

			readStatus = FrameReadBytes(ref convertReadByte);
            if (readStatus == FRAMEDATAREADSTATUS.VALIDDATA)
            {
                // The string covers the whole frame, including the check code characters at the
                // head or tail; delimiters are not part of it.
                return System.Text.Encoding.ASCII.GetString(convertReadByte, 0, convertReadByte.Length);
            }

			// EMPTY and FAILDATA both give an empty string, so only the ref status tells them
			// apart.
			return "";
		}

		/// <summary>
		/// 수신된 프레임 1개만 읽어서 오류 검출 종류에 따라 
		/// 오류 검출 성공시 FRAMEDATAREADSTATUS.VALIDDATA 실페 하면 FRAMEDATAREADSTATUS.FAILDATA를 반환하고
		/// string으로 반환환다.
		/// </summary>
		public System.String ASCIIByteToStringReadFrame()
		{
			SmartUART.FRAMEDATAREADSTATUS readStatus = FRAMEDATAREADSTATUS.EMPTY;

			return ASCIIByteToStringReadFrame(ref readStatus);
		}
		#endregion

		#region Start / Stop Read
		/// <summary>
		/// Serial Port의 수신을 멈춘다.
		/// </summary>
		public bool StopRead()
		{
			int iCount;
			bool bDelay = false;

			// The flag is set first so the reader exits on its next timeout, and the 1 ms
			// ReadTimeout makes a blocked ReadByte time out almost at once instead of waiting
			// forever under the -1 that StartRead set.
			stopReading = true;
			isReadStart = false;
			serialPort.ReadTimeout = 1;

			// Pumps the message loop for about 20 ms; a reader thread blocked in
			// invokeControl.Invoke needs the UI thread to run the handler before it can reach its
			// next read and see the flag.
			for(iCount = 0; iCount < 20; iCount++)
			{
				System.Threading.Thread.Sleep(1);
				System.Windows.Forms.Application.DoEvents();
			}

			if(serialPort.IsOpen)
			{
				// Closing the port ends any pending read; Join then waits up to one second for the
				// reader to finish.
				serialPort.Close();
				readThread.Join(1000);
			}

			try
			{
				// True only if the reader signalled waitHandle within five seconds, that is, it
				// left through its timeout path with the stop flag set; an exception here yields
				// false.
				if(waitHandle.WaitOne(5000, true))
				{
					bDelay = true;
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				bDelay = false;
			}

			return bDelay;
		}

		public bool IsReadStart
		{
			get { return isReadStart;}
		}

		/// <summary>
		/// 클래스 멤버변수 에 저장된 내용으로 Serial Port를 여는 함수 Open후 수신대기 및 수신된 Frame 저장
		/// 수신된 Frame 가져가는 함수 :  FrameReadBytes(ref Byte[] bytesRead), RAWReadBytes(ref Boolean bAvailable),
		///											ASCIIByteToStringReadFrame(ref readStatus), ASCIIByteToStringReadFrame()
		/// </summary>
		public void StartRead()
		{
			// Uses the stored Buad_Rate and PortNo.
			StartRead(baudRate, portNo); 
		}

		/// <summary>
		/// 입력받은 Buad와 Port 정보로 Serial Port 을 여는 함수
		/// Open후 수신대기 및 수신된 Frame 저장
		/// 수신된 Frame 가져가는 함수 :  FrameReadBytes(ref Byte[] bytesRead), RAWReadBytes(ref Boolean bAvailable),
		///											ASCIIByteToStringReadFrame(ref readStatus), ASCIIByteToStringReadFrame()
		/// </summary>
        public void StartRead(BUADRATE BuadRate, COMPORTNO PortNo)
        {
            stopReading = false;

            // An infinite read timeout makes the reader block until data arrives, so frames are
            // delimited only by STX/ETX codes, never by pauses; StopRead later shortens it to wake
            // the reader.
            serialPort.ReadTimeout = SerialPort.InfiniteTimeout;
            // A second call while reading does nothing beyond clearing the stop flag and resetting
            // the timeout, so new baud or port values take effect only after StopRead.
            if (isReadStart == false)
            {                        
                // A zero value keeps the current baud rate; any other value is stored and applied.
                if (Convert.ToInt32(BuadRate) != 0)
                {
                    baudRate = BuadRate;
                    this.serialPort.BaudRate = Convert.ToInt32(baudRate);
                }

                // Only the listed COMPORTNO values are applied; anything else keeps the current
                // port name.
                if ((PortNo == COMPORTNO.COM1) || (PortNo == COMPORTNO.COM2) || (PortNo == COMPORTNO.COM3) || (PortNo == COMPORTNO.COM4) || (PortNo == COMPORTNO.COM7))
                {
                    portNo = PortNo;
                    this.serialPort.PortName = "COM" + (Convert.ToInt16(portNo)).ToString("D");
                }

                if (serialPort.IsOpen == false)
                {
                    serialPort.Open();
                }
                isReadStart = true;

                // Read copies frameBufferSize, the separation type and the STX/ETX codes when it
                // starts, so these must be set before this call.
                readThread = new Thread(new ThreadStart(Read));
                readThread.Start();
            }
		}

		/// <summary>
		/// 이전 수신된 모든 Frame을 삭제시킨다.
		/// </summary>
		public void ReceiveFrameBufferAllClear()
		{
			// Clears both queues together to keep them aligned.
			lock (_QueueReceiveFrameCompletion)
			{
				_QueueReceiveFrameCompletion.Clear();
				_QueueReceiveFrameDelimited.Clear();
			}
		}

		
		/// <summary>
		/// 클래스 멤버변수 에 저장된 내용으로 Serial Port를 여는 함수 Open후 수신대기 함
		/// Frame 분류과정 없이 수신된 모든 Byte 저장
		/// 수신된 Frame 가져가는 함수 :  FrameReadBytes(ref Byte[] bytesRead), RAWReadBytes(ref Boolean bAvailable),
		///											ASCIIByteToStringReadFrame(ref readStatus), ASCIIByteToStringReadFrame()
		/// </summary>
		public void StartReadNoneFrame()
		{
			// Uses the stored Buad_Rate and PortNo.
			StartReadNoneFrame(baudRate, portNo); 
		}

		/// <summary>
		/// 입력받은 Buad와 Port 정보로 Serial Port 을 여는 함수
		/// Open후 수신대기 및 수신된 Byte 그래도 저장 Frame 분류과정은 없다.
		/// 수신된 Frame 가져가는 함수 :  FrameReadBytes(ref Byte[] bytesRead), RAWReadBytes(ref Boolean bAvailable),
		///											ASCIIByteToStringReadFrame(ref readStatus), ASCIIByteToStringReadFrame()
		/// </summary>
		public void StartReadNoneFrame(BUADRATE BuadRate, COMPORTNO PortNo)
		{    
			// Unlike StartRead, ReadTimeout is left unchanged; ReadFrameNone closes a chunk only
			// on TimeoutException, so the timeout must be finite, not the -1 StartRead leaves
			// behind, for any data to be queued.
			stopReading = false;

			if(isReadStart == false)
			{
				if(Convert.ToInt32(BuadRate) != 0)
				{
					baudRate = BuadRate;							
					this.serialPort.BaudRate = Convert.ToInt32(baudRate);
				}

				if((PortNo == COMPORTNO.COM1) || 
					(PortNo == COMPORTNO.COM2) ||
					(PortNo == COMPORTNO.COM3) ||
					(PortNo == COMPORTNO.COM4) ||
					(PortNo == COMPORTNO.COM7))
				{
					portNo = PortNo;
					this.serialPort.PortName = string.Format("COM{0:D}", Convert.ToInt16(portNo));
				}

				if(serialPort.IsOpen == false)
				{
					serialPort.Open();
				}
				isReadStart = true;

				readThread = new Thread(new ThreadStart(ReadFrameNone));
				readThread.Start();
			}
		}

		#endregion
		#region PRIVATE -> Read와 Write
		/// <summary>
		/// Reader for StartReadNoneFrame: queues raw chunks separated by read timeouts instead of
		/// by delimiter codes.
		/// </summary>
		private void ReadFrameNone()
		{
				List<Byte> listReadBuf = new List<Byte>();
				// Bound once so every Invoke reuses the same delegate.
				ReceiveFrameHandler fireReceiveFrame = new ReceiveFrameHandler(FireReceiveFrameCompletion);

				listReadBuf.Clear();

			while(true)
			{

				try
				{         
					// Bytes are gathered with no framing; a pause longer than ReadTimeout marks
					// the end of one chunk.
					byte byRead = Convert.ToByte(serialPort.ReadByte());

					listReadBuf.Add(byRead);                    

				}
				catch(System.TimeoutException)
				{
					// Each non-empty chunk goes into both queues as separate arrays with identical
					// contents, e.g. 5 bytes followed by a pause give one 5-byte entry in each,
					// then one event.
					if(listReadBuf.Count > 0)
					{
						lock(_QueueReceiveFrameCompletion)
						{
							_QueueReceiveFrameCompletion.Enqueue(listReadBuf.ToArray());
							_QueueReceiveFrameDelimited.Enqueue(listReadBuf.ToArray());
						}
						listReadBuf.Clear();

						if(EvtReceiveFrameCompletion !=null)
						{
                            invokeControl.Invoke(fireReceiveFrame);
						}
					}

					// The stop flag is only examined on a timeout, so once StopRead sets it and
					// shortens the timeout the thread leaves after at most one more ReadTimeout.
					if(stopReading == true)
					{
						waitHandle.Set();

						return;
					}
				}
				catch(System.Exception) when (stopReading)
				{
					// StopRead closed the port while bytes were still arriving.
					waitHandle.Set();
					return;
				}
			}		
		}
		
		/// <summary>
		/// Reader for StartRead: splits the byte stream into frames by frameSeparationType, queues
		/// each payload with its delimiter-wrapped copy, and raises the event once per frame.
		/// </summary>
		private void Read()
		{
            byte byQueueFrameETXCode;
            byte byQueueFrameSTXCode;
            byte byReadbyte;
            byte[] frame;
            int bytesBufIdx;
            ReceiveFrameHandler FireData;
            byte[] bytesDataBuf;
            byte[] bytesDelimited;
            List<Byte> listOnlyReadBuf;
            int listIdx;

            // Working buffer of frameBufferSize bytes reused for every frame; each queued frame is
            // copied out of it.
            frame = new byte[frameBufferSize];
            FireData = new ReceiveFrameHandler(FireReceiveFrameCompletion);

            switch (frameSeparationType)
			{
				case SmartUART.FRAMESEPARATIONTYPES.ETXONLY:

					// ETX-only framing: the bytes before each ETX form the payload.
					byQueueFrameETXCode = frameETXCode;
					
					try
					{
						while(true)
						{
							for(bytesBufIdx = 0; bytesBufIdx < frameBufferSize; bytesBufIdx++)
							{
								byReadbyte = Convert.ToByte(serialPort.ReadByte());

								// With an ETX sequence the thread stays in the inner loop below
								// until stopped and then returns from the method; it never goes
								// back to the single-ETX loop.
								if(frameETXCodes != null)
								{
									listOnlyReadBuf = new List<Byte>();

									listOnlyReadBuf.Clear();
									listOnlyReadBuf.Add(byReadbyte);

									do
									{
										listOnlyReadBuf.Add(Convert.ToByte(serialPort.ReadByte()));

										// Scans every adjacent pair; because the list is checked
										// after each added byte, the first match is always the
										// last two bytes, which are then removed, e.g. with
										// ETXCodes {0x10, 0x11} the bytes 0x41 0x42 0x10 0x11
										// yield the frame {0x41, 0x42}.
										for(listIdx = 0; listIdx < (listOnlyReadBuf.Count - 1); listIdx++)
										{
											if(listOnlyReadBuf[listIdx] == frameETXCodes[0] &&
												listOnlyReadBuf[listIdx+1] == frameETXCodes[1])
											{
												listOnlyReadBuf.RemoveAt(listOnlyReadBuf.Count - 1);
												listOnlyReadBuf.RemoveAt(listOnlyReadBuf.Count - 1);									

												frame = listOnlyReadBuf.ToArray();

												listOnlyReadBuf.Clear();

												bytesBufIdx = frame.Length;

												bytesDataBuf = new byte[bytesBufIdx];
												bytesDelimited = new byte[bytesBufIdx];

												Array.Copy(frame, bytesDataBuf, bytesBufIdx);
												Array.Copy(frame, bytesDelimited, bytesBufIdx);								

												// The delimited copy gets the single ETXCode appended,
												// not the sequence.
												bytesDelimited = InsertByte(bytesDelimited, GetLength(bytesDelimited), frameETXCode);										

												lock(_QueueReceiveFrameCompletion)
												{
													_QueueReceiveFrameCompletion.Enqueue(bytesDataBuf);
													_QueueReceiveFrameDelimited.Enqueue(bytesDelimited);
												}

												if(EvtReceiveFrameCompletion!=null)
												{
													invokeControl.Invoke(FireData);
												}

												// After a frame the list is empty, so the next byte
												// starts a new frame.
												bytesBufIdx = 0;
												break;
											}
										}

									}while(!stopReading);

									return;
								}

								// At the ETX, bytesBufIdx equals the number of payload bytes
								// stored, e.g. 'A', 'B', ETX gives 2.
								if(byReadbyte == byQueueFrameETXCode)
								{
									// An ETX with nothing before it queues no frame.
									if(bytesBufIdx == 0)
									{
										break;
									}

									bytesDataBuf = new byte[bytesBufIdx];
									bytesDelimited = new byte[bytesBufIdx];

									Array.Copy(frame, bytesDataBuf, bytesBufIdx);
									Array.Copy(frame, bytesDelimited, bytesBufIdx);

									bytesDelimited = InsertByte(bytesDelimited, GetLength(bytesDelimited), frameETXCode);

									lock(_QueueReceiveFrameCompletion)
									{
										_QueueReceiveFrameCompletion.Enqueue(bytesDataBuf);
										_QueueReceiveFrameDelimited.Enqueue(bytesDelimited);
									}

									if(EvtReceiveFrameCompletion!=null)
									{
										invokeControl.Invoke(FireData);
									}

									bytesBufIdx = 0;
									break;
								}

								// ETX is never stored, so payloads contain no delimiter.
								frame[bytesBufIdx] = byReadbyte;
							}

							// The for loop also ends when frameBufferSize bytes arrive with no
							// ETX; nothing is queued and the next pass overwrites the buffer from
							// index 0, so those bytes are dropped.
							if(stopReading == true)
							{
								break;
							}
						}
					}
					catch(System.TimeoutException readTimeOutException)
					{
						// A timeout ends the thread; only a stop in progress signals waitHandle,
						// so a timeout without StopRead leaves the thread finished and the handle
						// unsignalled.
						readTimeOutException.ToString();

						if(stopReading == true)
						{
							waitHandle.Set();
						}
					}
					catch(System.Exception) when (stopReading)
					{
						// StopRead closed the port while bytes were still arriving.
						waitHandle.Set();
					}
                    break;

				default:

					// STX/ETX framing: bytes outside an STX...ETX pair are skipped.
					byQueueFrameSTXCode = frameSTXCode;
					byQueueFrameETXCode = frameETXCode;

					try
					{
						do
						{
							byReadbyte = Convert.ToByte(serialPort.ReadByte());

							// Bytes before an STX are discarded; continue in a do-while jumps to
							// the stop check, so the flag is tested after every skipped byte.
							if(byReadbyte != byQueueFrameSTXCode)
							{
								continue;
							}

							for(bytesBufIdx = 0; bytesBufIdx < frameBufferSize; bytesBufIdx++)
							{
								byReadbyte = Convert.ToByte(serialPort.ReadByte());

								if(byReadbyte == byQueueFrameETXCode)
								{
									break;
								}

								// A fresh STX inside a frame restarts it: -1 becomes 0 after the
								// loop increment, e.g. STX 'A' 'B' STX 'C' ETX yields the frame
								// {'C'}.
								if(byReadbyte == byQueueFrameSTXCode)
								{
									bytesBufIdx = -1;
								}
								else
								{
									frame[bytesBufIdx] = byReadbyte;
								}
							}

							// The buffer filled with no ETX: the partial frame is dropped and the
							// search for the next STX begins.
							if(bytesBufIdx >= frameBufferSize)
							{
								continue;
							}

                            // STX followed directly by ETX queues no frame.
                            if (bytesBufIdx == 0)
							{
								continue;
							}							

							bytesDataBuf = new byte[bytesBufIdx];
							bytesDelimited = new byte[bytesBufIdx];
                            Array.Copy(frame, bytesDataBuf, bytesBufIdx);
                            Array.Copy(frame, bytesDelimited, bytesBufIdx);

							// The delimited copy has STX put back in front and ETX at the end.
							bytesDelimited = InsertByte(bytesDelimited, 0, frameSTXCode);
							bytesDelimited = InsertByte(bytesDelimited, GetLength(bytesDelimited), frameETXCode);

							lock(_QueueReceiveFrameCompletion)
							{
								_QueueReceiveFrameCompletion.Enqueue(bytesDataBuf);
								_QueueReceiveFrameDelimited.Enqueue(bytesDelimited);
							}

							if(EvtReceiveFrameCompletion != null)
							{
                                invokeControl.Invoke(FireData);
							}

                            bytesBufIdx = 0;
					
						}while(!stopReading);
					}
					catch(System.TimeoutException readTimeOutException)
					{
						readTimeOutException.ToString();

						if(stopReading == true)
						{
							waitHandle.Set();
						}
					}
					catch(System.Exception) when (stopReading)
					{
						waitHandle.Set();
					}
					break;
			}
		}

		#endregion
		#region PRIVATE - 배열 붙이기 및 비교 
		/// <summary>
		/// Returns a new array one longer than src with appendByte at index insertIndex and the rest
		/// shifted right, so 0 prepends and src.Length appends, e.g. {1, 2} with index 1 and 9
		/// gives {1, 9, 2}; an index beyond src.Length returns null.
		/// </summary>
		private byte[] InsertByte(byte[] src, int insertIndex, byte appendByte)
		{
			int len, i;
			byte[] dest;

			len = src.Length + 1;
			dest = new byte[len];

			if(src.Length < insertIndex)
			{
				return null;
			}

			for(i=0; i < insertIndex; i++)
			{
				dest[i] = src[i];
			}
				
			dest[i] = appendByte;

			for(i = insertIndex + 1; i < len; i++)
			{
				dest[i] = src[i-1];
			}

			return dest;
		}


		/// <summary>
		/// Returns the index of the first ETXCode, or of the last entry of ETXCodes when a sequence
		/// is set, and src.Length when none is found.
		/// </summary>
		private int FindETXIndex(byte[] src)
		{

			if(frameETXCodes == null)
			{
				for(int index = 0; index < src.Length; index++)
				{
					if(src[index] == frameETXCode)
					{
						return index;
					}
				}
				return src.Length;
			}
			else
			{
				for(int index = 0; index < src.Length; index++)
				{
					if(src[index] == frameETXCodes[(frameETXCodes.Length - 1)] )
					{
						return index;
					}
				}
			}

			return src.Length;
		}
		
		private int GetLength(byte[] src)
		{
			return src.Length;
		}
		
		/// <summary>
		/// True when compare[0..length) equals src[start..start+length); false when src does not
		/// hold that range, as a frame shorter than its check code; compare must hold length bytes.
		/// </summary>
		private bool CompareBytes(byte[] src, byte[] compare, int start, int length)
		{
			int i = 0;

			if(start < 0 || src.Length < start + length)
			{
				return false;
			}
			
			for(int j = start; j < (start+length); j++)
			{
				if(src[j] != compare[i++])				
				{
					return false;
				}
			}

			return true;
		}


		#endregion
		#region PUBLIC -> 문자열 변환 

		public static byte[] UnicodeToAscii(string strUnicode)
		{
			byte[] bufAscii;

			bool usedDefaultChar = false;
			// The first call, with a null buffer and size 0, asks for the needed byte count; code
			// page 0 is CP_ACP, the system ANSI code page.
			int iReturn = WideCharToMultiByte (0, 0, strUnicode, strUnicode.Length, null, 0, IntPtr.Zero, out usedDefaultChar);

			// One extra byte is allocated and left zero, so the result ends with a terminator byte
			// after the converted text.
			bufAscii = new byte[iReturn + 1];

			iReturn = WideCharToMultiByte (0, 0, strUnicode, strUnicode.Length, bufAscii, iReturn, IntPtr.Zero, out usedDefaultChar);		

			return bufAscii;
		}

		public static string AsciiToUnicode(byte[] byAsciiCode)
		{  
			int nSize = byAsciiCode.Length;

			// Output capacity is twice the input byte count in characters, passed as the buffer
			// size for the conversion.
			System.Text.StringBuilder sBuilder = new System.Text.StringBuilder(nSize*2);

			MultiByteToWideChar(0, 1, byAsciiCode, byAsciiCode.Length, sBuilder, sBuilder.Capacity);      
			
			return sBuilder.ToString();
		}

		#endregion

		#region Types

		/// <summary>
		/// Each value is the baud rate itself, written straight into SerialPort.BaudRate.
		/// </summary>
		public enum BUADRATE : int
		{
			CBR_110 = 110,
			CBR_300 = 300,
			CBR_600 = 600,
			CBR_1200 = 1200,
			CBR_2400 = 2400,
			CBR_4800 = 4800,
			CBR_9600 = 9600,
			CBR_14400 = 14400,
			CBR_19200 = 19200,
			CBR_38400 = 38400,
			CBR_56000 = 56000,
			CBR_57600 = 57600,
			CBR_115200 = 115200,
			CBR_128000 = 128000,
			CBR_256000 = 256000,
		}

		/// <summary>
		/// The numeric value becomes the number in the port name, e.g. COM4 is 4 and maps to
		/// "COM4".
		/// </summary>
		public enum COMPORTNO : byte
		{
			COM1 = 1,
			COM2 = 2,
			COM3 = 3,
			COM4 = 4,
			COM7 = 7,
		}

		/// <summary>
		/// Check modes; the ASCII code is 2 characters for CHECKSUM8, 4 for CHECKSUM16 and CRC16, 8
		/// for CRC32, and absent for NONE.
		/// </summary>
		public enum ERRORCHECK : byte
		{
			NONE = 0,
			CHECKSUM8 = 1,
			CHECKSUM16 = 2,
			CRC16 = 3,
			CRC32 = 4,
		}

		public enum ERRORCODELOCATION : byte
		{
			HEADER = 0,
			TAIL = 1,
		}

		/// <summary>
		/// Result of FrameReadBytes: EMPTY when no frame was queued or the mode is unknown,
		/// VALIDDATA when the code matched or no check applies, FAILDATA on a mismatch.
		/// </summary>
		public enum FRAMEDATAREADSTATUS : byte
		{
			EMPTY = 0,
			VALIDDATA = 1,
			FAILDATA = 2,
		}

		public enum FRAMESEPARATIONTYPES : byte
		{
			STXANDETX = 0,
			ETXONLY = 1,
		}

		/// <summary>
		/// Parameterless so it can be passed to Control.Invoke to call FireReceiveFrameCompletion
		/// on the UI thread.
		/// </summary>
		private delegate void ReceiveFrameHandler();

		#endregion
	}
}
