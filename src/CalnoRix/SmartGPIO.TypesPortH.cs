using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;
using CalnoRixLoader;


namespace CalnoRix
{
    public partial class SmartGPIO : Component
    {
        #region Defined Variable
        #region Defining(public)

        ///<summary>
        ///GPIO Direction Selection Data(Input[0]/Output[1])
        ///</summary>
        /// <example>
        /// <code>SmartG.PORTHDIR0 = SmartGPIO.PORTDIRS.INPUT;</code>
        /// </example>

        public enum PORTDIRS : byte
        {
            INPUT = 0,		//PORT INPUT
            OUTPUT			//PORT OUTPUT
        }

        ///<summary>
        ///GPIO PORT Selection Data(PORTA ~ PORTH)
        ///</summary>
        /// <example>
        /// <code>SmartG.PORT = SmartGPIO.PORTID.PORTB;</code>
        /// </example>

        public enum PORTID
        {
            PORTA = 1,
            PORTB,
            PORTC,
            PORTD,
            PORTE,
            PORTF,
            PORTG,
            PORTH
        }

        ///<summary>
        ///GPIO PIN Selection Data(INPUT/OUTPUT Selected PortPin Data)
        ///</summary>
        /// <example>
        /// <code>SmartG.PORTAPIN = SmartGPIO.PORTPIN.PIN0;</code>
        /// </example>

        public enum PORTPIN
        {
            ZERO = 0x00,
            PIN0 = 0x01,
            PIN1 = 0x02,
            PIN2 = 0x04,
            PIN3 = 0x08,
            PIN4 = 0x10,
            PIN5 = 0x20,
            PIN6 = 0x40,
            PIN7 = 0x80
        }

        ///<summary>
        ///Port Input signal status(High/Low Active Select Interrupt)
        ///</summary>

        public enum TRIGGERMODE
        {
            LowActive = 1,
            HighActive,
            LevelChange
        }

        public delegate void PortDataEventHandler(int iPortDatas);
        #endregion

        #region Defining(private)
        private delegate void PortDataCallback(int iPortDatas);

        /// <summary>
        /// Bit numbers of a port's pins
        /// </summary>
        private enum Pin
        {
            Pin0 = 0,
            Pin1,
            Pin2,
            Pin3,
            Pin4,
            Pin5,
            Pin6,
            Pin7
        }

        private NativeLoader.LoadResult loadResult;
        private bool isDisposed;

        private struct DeviceDescriptor
        {
            public Guid Identifier;
            public uint Size;
            public bool IsEnabled;
            public int Offset;
            public char Code;
        }

        private struct MsgQueueOptions
        {
            public UInt32 SetupTime;
            public UInt32 HoldTime;
            public UInt32 MessageLimit;
            public UInt32 RecoveryTime;
            public UInt32 TimeoutValue;
        }

        [
        StructLayout(LayoutKind.Sequential)
        ]
        private class MsgQueueInfo
        {
            public UInt32 Length;
            public UInt32 Version;
            public UInt32 Flags;
            public UInt32 Reserved;
            public UInt32 Timeout;
            public UInt32 Attributes;
            public UInt16 Channel;
            public UInt16 Port;
        }
        #endregion
        #endregion

        #region Initialization
        static SmartGPIO()
        {
            portAWatchSignal = new AutoResetEvent(false);
            dataReadyEvent = new AutoResetEvent(false);
            portAWatchEvent = new AutoResetEvent(false);
            portBWatchEvent = new AutoResetEvent(false);
            portCWatchEvent = new AutoResetEvent(false);
            portDWatchEvent = new AutoResetEvent(false);
            portEWatchEvent = new AutoResetEvent(false);
            portHWatchEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Constructor: the change events are raised on the thread that creates the component
        /// </summary>
        public SmartGPIO()
        {
            loadResult = NativeLoader.ExtractHardwareDll();
            Control control = new Control();
            IntPtr handle = control.Handle;
            portAControl = portBControl = portCControl = portDControl = control;
            portEControl = portFControl = portGControl = portHControl = control;
        }

        private static int BoolToInt(bool value) { return Convert.ToInt32(value); }

        private static bool ByteToBool(byte value) { return Convert.ToBoolean(value); }

        private static int ObjectToInt(object value) { return Convert.ToInt32(value); }
        #endregion

        #region Port watch
        private void PortAWatchLoop() { WatchLoop(() => portAWatchRunning, () => portADataCaptureHandler != null, portAHandle, GetPortAData, ref portAWatchCount, portAControl, RaisePortAData, DispatchPortAData, portAWatchSignal); }

        private void PortBWatchLoop() { WatchLoop(() => portBWatchRunning, () => portBDataCaptureHandler != null, portBHandle, GetPortBData, ref portBWatchCount, portBControl, RaisePortBData, DispatchPortBData, dataReadyEvent); }

        private void PortCWatchLoop() { WatchLoop(() => portCWatchRunning, () => portCDataCaptureHandler != null, portCHandle, GetPortCData, ref portCWatchCount, portCControl, RaisePortCData, DispatchPortCData, portAWatchEvent); }

        private void PortDWatchLoop() { WatchLoop(() => portDWatchRunning, () => portDDataCaptureHandler != null, portDHandle, GetPortDData, ref portDWatchCount, portDControl, RaisePortDData, DispatchPortDData, portBWatchEvent); }

        private void PortEWatchLoop() { WatchLoop(() => portEWatchRunning, () => portEDataCaptureHandler != null, portEHandle, GetPortEData, ref portEWatchCount, portEControl, RaisePortEData, DispatchPortEData, portCWatchEvent); }

        private void PortFWatchLoop() { WatchLoop(() => portFWatchRunning, () => portFDataCaptureHandler != null, portFHandle, GetPortFData, ref portFWatchCount, portFControl, RaisePortFData, DispatchPortFData, portDWatchEvent); }

        private void PortGWatchLoop() { WatchLoop(() => portGWatchRunning, () => portGDataCaptureHandler != null, portGHandle, GetPortGData, ref portGWatchCount, portGControl, RaisePortGData, DispatchPortGData, portEWatchEvent); }

        private void PortHWatchLoop() { WatchLoop(() => portHWatchRunning, () => portHDataCaptureHandler != null, portHHandle, GetPortHData, ref portHWatchCount, portHControl, RaisePortHData, DispatchPortHData, portHWatchEvent); }

        /// <summary>
        /// Watch thread body, until the port's stop flag is set: with a capture handler and an open
        /// queue it hands every value the board posts to the queue on to the handler; else it polls
        /// the port and raises the change event on the control's thread when the value changes
        /// </summary>
        private unsafe void WatchLoop(Func<bool> stopping, Func<bool> capturing, IntPtr queue, Func<byte> readPort, ref int lastData, Control control, PortDataCallback raise, PortDataCallback dispatch, AutoResetEvent stopped)
        {
            try
            {
                while (!stopping())
                {
                    if (capturing() && queue != IntPtr.Zero)
                    {
                        int data = 0;
                        UInt32 bytesRead = 0;
                        UInt32 flags = 0;
                        if (ReadMsgQueue(queue, (Byte*)&data, sizeof(int), ref bytesRead, 100, ref flags) && capturing())
                        {
                            dispatch(data);
                        }
                    }
                    else
                    {
                        int data = readPort();
                        if (data != lastData)
                        {
                            lastData = data;
                            control.Invoke(raise, data);
                        }
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                stopped.Set();
            }
        }
        #endregion

        #region Property define
        /// <summary>
        /// PortG Data4 Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTGDATA4
        {
            get {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortGBit(4));
                }
                catch (Exception ex)
                {                   
                   ex.ToString();
                }
                return bret;
            }
            set {
                try
                {
                    SetPortGBit(4, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortG Data5 Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTGDATA5
        {
            get {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortGBit(5));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortGBit(5, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortG Data6 Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTGDATA6
        {
            get {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortGBit(6));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortGBit(6, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortG Data7 Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTGDATA7
        {
            get {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortGBit(7));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortGBit(7, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Direction Read/Write
        /// Argument : int
        /// </summary>
        public int PORTHDIRS
        {
            get {
                return (portGMask);
            }
            set
            {
                try
                {
                    portGMask = value;
                    SetPortHCfg(value);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

        }

        /// <summary>
        /// PortH Direction 0 Get/Set
        /// Argument : enum (Input / Ouput)
        /// </summary>
        public PORTDIRS PORTHDIR0
        {
            get {
                return pin0Direction;
            }
            set
            {
                try
                {
                    pin0Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (pin3Direction==PORTDIRS.OUTPUT?1:0) << 3 |
                                    (pin2Direction==PORTDIRS.OUTPUT?1:0) << 2 |
                                    (pin1Direction==PORTDIRS.OUTPUT?1:0) << 1 |
                                    (pin0Direction==PORTDIRS.OUTPUT?1:0);
                    }
                    SetPortHBitCfg(0, Convert.ToInt32(pin0Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Direction 1 Get/Set
        /// Argument : enum (Input / Ouput)
        /// </summary>
        public PORTDIRS PORTHDIR1
        {
            get {
                return pin1Direction;
            }
            set
            {
                try
                {
                    pin1Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (pin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (pin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (pin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (pin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(1, Convert.ToInt32(pin1Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Direction 2 Get/Set
        /// Argument : enum (Input / Ouput)
        /// </summary>
        public PORTDIRS PORTHDIR2
        {
            get {
                return pin2Direction;
            }
            set
            {
                try
                {
                    pin2Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (pin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (pin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (pin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (pin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(2, Convert.ToInt32(pin2Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Direction 3 Get/Set
        /// Argument : enum (Input / Ouput)
        /// </summary>
        public PORTDIRS PORTHDIR3
        {
            get {
                return pin3Direction;
            }
            set
            {
                try
                {
                    pin3Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (pin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (pin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (pin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (pin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(3, Convert.ToInt32(pin3Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH all datas Get/Set
        /// Argument : int
        /// </summary>
        public int PORTHDATAS
        {
            get {
                int ival = 0;
                try
                {
                    ival = GetPortHData();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return ival;
            }
            set
            {
                try
                {
                    SetPortHData(value);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Data0(Pin1) Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTHDATA0
        {
            get
            {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortHBit(0));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortHBit(0, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }


        /// <summary>
        /// PortH Data1(Pin2) Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTHDATA1
        {
            get
            {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortHBit(1));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortHBit(1, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Data2(Pin3) Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTHDATA2
        {
            get
            {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortHBit(2));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortHBit(2, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// PortH Data3(Pin4) Get/Set
        /// Argument : bool
        /// </summary>
        public bool PORTHDATA3
        {
            get
            {
                bool bret = false;
                try
                {
                    bret = Convert.ToBoolean(GetPortHBit(3));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                return bret;
            }
            set
            {
                try
                {
                    SetPortHBit(3, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Dispose
        /// Argument : bool
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (portAThread != null)
            {
                PortAWatchStop();
            }
            if (portBThread != null)
            {
                PortBWatchStop();
            }
            if (portCThread != null)
            {
                PortCWatchStop();
            }
            if (portDThread != null)
            {
                PortDWatchStop();
            }
            if (portEThread != null)
            {
                PortEWatchStop();
            }
            if (portFThread != null)
            {
                PortFWatchStop();
            }
            if (portGThread != null)
            {
                PortGWatchStop();
            }
            if (portHThread != null)
                PortHWatchStop();
            isDisposed = true;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 양식 디자이너 생성 코드
        private void EmptyHook()
        {
        }
        #endregion
    }
}
