/*
 * Declares the GPIO component's shared types and state, sets it up, runs the per-port watch
 * threads, and provides port G data bits 4–7 and port H's four pin directions and data bits. The
 * constructor extracts the native hardware library and keeps the load result that the direction
 * setters consult. It also creates one Control whose handle is forced into existence, so each
 * port's change event can be marshalled to the creating thread. Each PortXWatchLoop binds one
 * port's fields and methods into the shared WatchLoop, which either drains the port's message
 * queue into a capture handler or polls the port and raises an event on change, and always signals
 * that port's static stopped event on exit. Dispose stops any started watch thread before
 * disposing the component.
 */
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
            /// <summary>
            /// INPUT is 0 and OUTPUT is 1; these are the values written into direction mask bits
            /// and passed as ints to the per-bit config calls.
            /// </summary>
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
            /// <summary>
            /// Numbering starts at 1, so PORTA is 1 and PORTH is 8; no member has the value 0.
            /// </summary>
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
            /// <summary>
            /// Each PINn is the single-bit mask 1 &lt;&lt; n, e.g. PIN5 = 1 &lt;&lt; 5 = 0x20; ZERO
            /// selects no pin.
            /// </summary>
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
            /// <summary>
            /// Values start at 1: LowActive is 1, HighActive 2, LevelChange 3; none is 0.
            /// </summary>
            LowActive = 1,
            HighActive,
            LevelChange
        }

        /// <summary>
        /// Handlers receive the port's whole data value as an int.
        /// </summary>
        public delegate void PortDataEventHandler(int iPortDatas);
        #endregion

        #region Defining(private)
        /// <summary>
        /// Same shape as PortDataEventHandler; each PortXWatchLoop passes two of these to WatchLoop
        /// as its raise and dispatch callbacks.
        /// </summary>
        private delegate void PortDataCallback(int iPortDatas);

        /// <summary>
        /// Bit numbers of a port's pins
        /// </summary>
        private enum Pin
        {
            /// <summary>
            /// Bit positions 0–7; Pin p matches the PORTPIN mask 1 &lt;&lt; p, so Pin3 pairs with
            /// PIN3 = 0x08.
            /// </summary>
            Pin0 = 0,
            Pin1,
            Pin2,
            Pin3,
            Pin4,
            Pin5,
            Pin6,
            Pin7
        }

        /// <summary>
        /// Result of NativeLoader.ExtractHardwareDll from the constructor; direction setters
        /// rebuild the whole-port mask only when it is not Success.
        /// </summary>
        private NativeLoader.LoadResult loadResult;
        /// <summary>
        /// Set to true by Dispose, after the started watch threads are stopped.
        /// </summary>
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
            public UInt32 dwSize;
            public UInt32 dwFlags;
            public UInt32 dwMaxMessages;
            public UInt32 cbMaxMessage;
            public UInt32 bReadAccess;
        }

        /// <summary>
        /// Sequential layout keeps the fields in declaration order when the class is marshalled to
        /// native code.
        /// </summary>
        [
        StructLayout(LayoutKind.Sequential)
        ]
        private class MsgQueueInfo
        {
            public UInt32 dwSize;
            public UInt32 dwFlags;
            public UInt32 dwMaxMessages;
            public UInt32 cbMaxMessage;
            public UInt32 dwCurrentMessages;
            public UInt32 dwMaxQueueMessages;
            public UInt16 wNumReaders;
            public UInt16 wNumWriters;
        }
        #endregion
        #endregion

        #region Initialization
        /// <summary>
        /// The eight stopped events are static, so all SmartGPIO instances share one per port. Each
        /// starts unsignalled, WatchLoop sets the matching one when its loop ends, and an
        /// AutoResetEvent releases one waiter and then resets.
        /// </summary>
        static SmartGPIO()
        {
            portAWatchStopped = new AutoResetEvent(false);
            portBWatchStopped = new AutoResetEvent(false);
            portCWatchStopped = new AutoResetEvent(false);
            portDWatchStopped = new AutoResetEvent(false);
            portEWatchStopped = new AutoResetEvent(false);
            portFWatchStopped = new AutoResetEvent(false);
            portGWatchStopped = new AutoResetEvent(false);
            portHWatchStopped = new AutoResetEvent(false);
        }

        /// <summary>
        /// Constructor: the change events are raised on the thread that creates the component
        /// </summary>
        public SmartGPIO()
        {
            // The load result is stored, not checked; construction continues even if loading
            // fails, and the direction setters branch on it.
            loadResult = NativeLoader.ExtractHardwareDll();
            Control control = new Control();
            // Reading Handle forces the window handle to be created on this thread; Control.Invoke
            // in WatchLoop needs a created handle and runs its callback on the thread that owns
            // it.
            IntPtr handle = control.Handle;
            // One Control serves all eight ports, so every port's change event runs on this same
            // thread.
            portAControl = portBControl = portCControl = portDControl = control;
            portEControl = portFControl = portGControl = portHControl = control;
        }

        /// <summary>
        /// true gives 1 and false gives 0.
        /// </summary>
        private static int BoolToInt(bool value) { return Convert.ToInt32(value); }

        /// <summary>
        /// Any nonzero byte gives true.
        /// </summary>
        private static bool ByteToBool(byte value) { return Convert.ToBoolean(value); }

        /// <summary>
        /// Converts through IConvertible; an enum such as PORTDIRS gives its underlying number, and
        /// null gives 0.
        /// </summary>
        private static int ObjectToInt(object value) { return Convert.ToInt32(value); }
        #endregion

        #region Port watch
        /// <summary>
        /// Binds port A's stop flag, capture-handler check, queue handle, reader, last-seen value
        /// and callbacks into WatchLoop. The lambdas re-read their fields on every pass, while
        /// portAHandle is copied once when the loop starts.
        /// </summary>
        private void PortAWatchLoop() { WatchLoop(() => portAWatchStopping, () => portADataCaptureHandler != null, portAHandle, GetPortAData, ref portAWatchData, portAControl, RaisePortAData, DispatchPortAData, portAWatchStopped); }

        /// <summary>
        /// Port B binding; same shape as port A's.
        /// </summary>
        private void PortBWatchLoop() { WatchLoop(() => portBWatchStopping, () => portBDataCaptureHandler != null, portBHandle, GetPortBData, ref portBWatchData, portBControl, RaisePortBData, DispatchPortBData, portBWatchStopped); }

        private void PortCWatchLoop() { WatchLoop(() => portCWatchStopping, () => portCDataCaptureHandler != null, portCHandle, GetPortCData, ref portCWatchData, portCControl, RaisePortCData, DispatchPortCData, portCWatchStopped); }

        private void PortDWatchLoop() { WatchLoop(() => portDWatchStopping, () => portDDataCaptureHandler != null, portDHandle, GetPortDData, ref portDWatchData, portDControl, RaisePortDData, DispatchPortDData, portDWatchStopped); }

        private void PortEWatchLoop() { WatchLoop(() => portEWatchStopping, () => portEDataCaptureHandler != null, portEHandle, GetPortEData, ref portEWatchData, portEControl, RaisePortEData, DispatchPortEData, portEWatchStopped); }

        private void PortFWatchLoop() { WatchLoop(() => portFWatchStopping, () => portFDataCaptureHandler != null, portFHandle, GetPortFData, ref portFWatchData, portFControl, RaisePortFData, DispatchPortFData, portFWatchStopped); }

        private void PortGWatchLoop() { WatchLoop(() => portGWatchStopping, () => portGDataCaptureHandler != null, portGHandle, GetPortGData, ref portGWatchData, portGControl, RaisePortGData, DispatchPortGData, portGWatchStopped); }

        /// <summary>
        /// Port H binding; portHHandle is likewise copied once when the loop starts.
        /// </summary>
        private void PortHWatchLoop() { WatchLoop(() => portHWatchStopping, () => portHDataCaptureHandler != null, portHHandle, GetPortHData, ref portHWatchData, portHControl, RaisePortHData, DispatchPortHData, portHWatchStopped); }

        /// <summary>
        /// Watch thread body, until the port's stop flag is set: with a capture handler and an open
        /// queue it hands every value the board posts to the queue on to the handler; else it polls
        /// the port and raises the change event on the control's thread when the value changes
        /// </summary>
        private unsafe void WatchLoop(Func<bool> stopping, Func<bool> capturing, IntPtr queue, Func<byte> readPort, ref int lastData, Control control, PortDataCallback raise, PortDataCallback dispatch, AutoResetEvent stopped)
        {
            // The try wraps the whole loop, so one exception ends watching for this port.
            try
            {
                // stopping() is evaluated again before each pass, so setting the port's stop flag
                // ends the loop after the current read or sleep.
                while (!stopping())
                {
                    // The queue path needs both a capture handler and a non-zero queue handle;
                    // otherwise the loop falls back to polling.
                    if (capturing() && queue != IntPtr.Zero)
                    {
                        // A fresh int on each pass serves as the receive buffer; its address is
                        // passed as a byte pointer, which needs the unsafe context.
                        int data = 0;
                        UInt32 bytesRead = 0;
                        UInt32 flags = 0;
                        // Asks for sizeof(int) = 4 bytes into data, with 100 as the timeout
                        // argument. capturing() is checked again after the read, so a handler
                        // removed while waiting receives nothing.
                        if (ReadMsgQueue(queue, (Byte*)&data, sizeof(int), ref bytesRead, 100, ref flags) && capturing())
                        {
                            // dispatch runs directly on this watch thread, not through
                            // control.Invoke as in the polling branch, and this branch has no
                            // Sleep.
                            dispatch(data);
                        }
                    }
                    else
                    {
                        // The byte from the port read is widened to int, so values range over
                        // 0–255.
                        int data = readPort();
                        // Only changes are reported: with lastData 0x00 and a read of 0x04,
                        // lastData becomes 4 and raise(4) is invoked; a second read of 0x04 raises
                        // nothing.
                        if (data != lastData)
                        {
                            // lastData is a ref to the port's own field, so the update is kept
                            // there, not in a local copy.
                            lastData = data;
                            // Invoke blocks this thread until raise has run on the control's
                            // thread.
                            control.Invoke(raise, data);
                        }
                        // 10 ms between polls limits polling to about 100 reads per second, before
                        // read and handler time.
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by raise and passed back through Invoke,
                // ends the loop without being reported.
                ex.ToString();
            }
            finally
            {
                // Set in finally, so a waiter on this port's event is released however the loop
                // ended.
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
            // A nonzero result from GetPortGBit(4) reads as true; a failed read returns false.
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
                    // Writes 1 for true and 0 for false.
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
            // Bit 5 of port G, same pattern as PORTGDATA4.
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
            // Bit 6 of port G, same pattern as PORTGDATA4.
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
            // Bit 7 of port G, same pattern as PORTGDATA4.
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
                // Returns the stored mask, not one read from the board.
                return (portHDirections);
            }
            set
            {
                try
                {
                    // Stored before SetPortHCfg, so the field keeps the new mask even if the
                    // native call throws.
                    portHDirections = value;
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
            // Port H bit 0 direction; port H has only pins 0–3.
            get {
                return portHPin0Direction;
            }
            set
            {
                try
                {
                    portHPin0Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        // The port H mask covers only bits 0–3. Example: pins 1 and 3 OUTPUT give
                        // 1 << 3 | 1 << 1 = 0x0A (10). Testing for OUTPUT here and for not-INPUT
                        // on ports F and G agree for the two defined values.
                        PORTHDIRS = (portHPin3Direction==PORTDIRS.OUTPUT?1:0) << 3 |
                                    (portHPin2Direction==PORTDIRS.OUTPUT?1:0) << 2 |
                                    (portHPin1Direction==PORTDIRS.OUTPUT?1:0) << 1 |
                                    (portHPin0Direction==PORTDIRS.OUTPUT?1:0);
                    }
                    // The per-bit config is sent on both paths; on the failed-load path it follows
                    // the whole-mask SetPortHCfg call made by PORTHDIRS.
                    SetPortHBitCfg(0, Convert.ToInt32(portHPin0Direction));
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
            // Bit 1 direction, same steps as PORTHDIR0.
            get {
                return portHPin1Direction;
            }
            set
            {
                try
                {
                    portHPin1Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (portHPin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (portHPin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (portHPin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (portHPin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(1, Convert.ToInt32(portHPin1Direction));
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
            // Bit 2 direction, same steps.
            get {
                return portHPin2Direction;
            }
            set
            {
                try
                {
                    portHPin2Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (portHPin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (portHPin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (portHPin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (portHPin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(2, Convert.ToInt32(portHPin2Direction));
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
            // Bit 3 direction, the highest of port H's four.
            get {
                return portHPin3Direction;
            }
            set
            {
                try
                {
                    portHPin3Direction = value;
                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTHDIRS = (portHPin3Direction == PORTDIRS.OUTPUT ? 1 : 0) << 3 |
                                    (portHPin2Direction == PORTDIRS.OUTPUT ? 1 : 0) << 2 |
                                    (portHPin1Direction == PORTDIRS.OUTPUT ? 1 : 0) << 1 |
                                    (portHPin0Direction == PORTDIRS.OUTPUT ? 1 : 0);
                    }
                    SetPortHBitCfg(3, Convert.ToInt32(portHPin3Direction));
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
            // Port H read fresh on each get; returns 0 if the read throws.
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
                    // Passed through without masking.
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
                    // Reads bit 0 of port H; nonzero maps to true.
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
                    // Writes 1 for true and 0 for false.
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
            // Bit 1 of port H, same pattern as PORTHDATA0.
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
            // Bit 2 of port H, same pattern as PORTHDATA0.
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
            // Bit 3 of port H, same pattern as PORTHDATA0.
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
            // Each watch thread that was started is stopped before the component is marked
            // disposed; ports whose thread field is null are skipped.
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
            // isDisposed is set whether disposing is true or false, and the watch threads are
            // stopped on both paths too.
            isDisposed = true;

            // Contained components are released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs last, so the base Component cleanup follows the thread shutdown.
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
