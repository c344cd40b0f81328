/*
 * Wraps eight GPIO ports, A through H, of a native hardware-control library on a Windows CE device
 * as a Component. It declares each port's P/Invoke entry points alongside the coredll
 * message-queue and wait functions. Every port follows one pattern: whole-port and per-bit
 * direction setup, whole-port and per-bit reads and writes, and a native watch that is started and
 * stopped and has its own priority and idle interval. Per-port state is split between static
 * fields, which every SmartGPIO instance in the process shares, and per-instance threads, handles,
 * controls and subscriber delegates.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace CalnoRix
{
    /// <summary>
    /// Smart GPIO.
    /// </summary>
    public partial class SmartGPIO : Component
    {
        /// <summary>
        /// One auto-reset event per port, static so all instances share it. A Set releases a single
        /// waiter and the event drops back to unsignaled. A Set made before anyone waits lets the
        /// next WaitOne return at once. Each field is null until assigned.
        /// </summary>
        private static AutoResetEvent portAWatchStopped;
        private static AutoResetEvent portBWatchStopped;
        private static AutoResetEvent portCWatchStopped;

        private static AutoResetEvent portDWatchStopped;

        private static AutoResetEvent portEWatchStopped;
        private static AutoResetEvent portFWatchStopped;
        private static AutoResetEvent portGWatchStopped;
        private static AutoResetEvent portHWatchStopped;

        /// <summary>
        /// Per-port watch values, static and so shared process-wide. They are int-wide, while the
        /// native GetPortXData reads return a byte, so a read widened into one of these stays
        /// within 0 to 255.
        /// </summary>
        private static int portAWatchData;
        private static int portBWatchData;
        private static int portCWatchData;
        private static int portDWatchData;
        private static int portEWatchData;
        private static int portFWatchData;
        private static int portGWatchData;
        private static int portHWatchData;

        /// <summary>
        /// Per-instance threads, one per port. Two SmartGPIO instances each hold their own threads
        /// while sharing the static stop flags and events.
        /// </summary>
        private Thread portAThread; //Thread PortA
        private Thread portBThread; //Thread PortB
        private Thread portCThread; //Thread PortC
        private Thread portDThread; //Thread PortD
        private Thread portEThread; //Thread PortE
        private Thread portFThread; //Thread PortF
        private Thread portGThread; //Thread PortG
        private Thread portHThread; //Thread PortH

        /// <summary>
        /// Backing delegates for the EvtPortXDatasChange events. Each stays null while nobody
        /// subscribes, so any code that raises it has to check for null first.
        /// </summary>
        private EventHandler portADatasChanged;
        private EventHandler portBDatasChanged;
        private EventHandler portCDatasChanged;
        private EventHandler portDDatasChanged;
        private EventHandler portEDatasChanged;
        private EventHandler portFDatasChanged;
        private EventHandler portGDatasChanged;
        private EventHandler portHDatasChanged;

        /// <summary>
        /// Custom accessors let the add and remove bodies carry MethodImplOptions.Synchronized,
        /// which on instance members locks the SmartGPIO object itself, so concurrent subscribers
        /// cannot drop each other's handlers. Outside code that locks the same instance contends
        /// with these accessors. Because += builds a new combined delegate, a copy of the field
        /// taken before invoking is unaffected by later subscriptions.
        /// </summary>
        public event EventHandler EvtPortADatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portADatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portADatasChanged -= value; }
        }

        public event EventHandler EvtPortBDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portBDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portBDatasChanged -= value; }
        }

        public event EventHandler EvtPortCDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portCDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portCDatasChanged -= value; }
        }

        public event EventHandler EvtPortDDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portDDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portDDatasChanged -= value; }
        }

        public event EventHandler EvtPortEDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portEDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portEDatasChanged -= value; }
        }

        public event EventHandler EvtPortFDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portFDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portFDatasChanged -= value; }
        }

        public event EventHandler EvtPortGDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portGDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portGDatasChanged -= value; }
        }

        public event EventHandler EvtPortHDatasChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portHDatasChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portHDatasChanged -= value; }
        }

        /// <summary>
        /// Exposes the port A capture delegate with the same instance locking as the plain events.
        /// Its handler type is PortDataEventHandler rather than EventHandler, so subscribers must
        /// match that delegate's signature.
        /// </summary>
        public event PortDataEventHandler EvtPortADatasChangeCapture
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { portADataCaptureHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { portADataCaptureHandler -= value; }
        }

        /// <summary>
        /// Static per-port stop flags, shared by every instance and false by default. Setting one
        /// from any instance is seen by code reading it through any other instance.
        /// </summary>
        private static bool portAWatchStopping;
        private static bool portBWatchStopping;
        private static bool portCWatchStopping;
        private static bool portDWatchStopping;
        private static bool portEWatchStopping;
        private static bool portFWatchStopping;
        private static bool portGWatchStopping;
        private static bool portHWatchStopping;

        /// <summary>
        /// Per-port WinForms Control references held per instance; each is null until assigned.
        /// </summary>
        private Control portAControl;
        private Control portBControl;
        private Control portCControl;
        private Control portDControl;
        private Control portEControl;
        private Control portFControl;
        private Control portGControl;
        private Control portHControl;

        /// <summary>
        /// Per-port capture delegates of type PortDataEventHandler, held per instance; each is null
        /// while it has no subscribers.
        /// </summary>
        private PortDataEventHandler portADataCaptureHandler;
        private PortDataEventHandler portBDataCaptureHandler;
        private PortDataEventHandler portCDataCaptureHandler;
        private PortDataEventHandler portDDataCaptureHandler;
        private PortDataEventHandler portEDataCaptureHandler;
        private PortDataEventHandler portFDataCaptureHandler;
        private PortDataEventHandler portGDataCaptureHandler;
        private PortDataEventHandler portHDataCaptureHandler;

        /// <summary>
        /// Static per-port detection values, shared across instances like the watch values above.
        /// </summary>
        private static int portADetectionData;
        private static int portBDetectionData;
        private static int portCDetectionData;
        private static int portDDetectionData;
        private static int portEDetectionData;
        private static int portFDetectionData;
        private static int portGDetectionData;
        private static int portHDetectionData;

        /// <summary>
        /// Per-instance native handles, typed IntPtr like the hQueue and hMsgQ parameters of
        /// GetPortQueueCount, ReadMsgQueue and CloseMsgQueue. Each is IntPtr.Zero until assigned.
        /// </summary>
        private IntPtr portAHandle;

        private IntPtr portBHandle;

        private IntPtr portCHandle;
        private IntPtr portDHandle;
        private IntPtr portEHandle;
        private IntPtr portFHandle;
        private IntPtr portGHandle;
        private IntPtr portHHandle;

        /// <summary>
        /// A single int of directions for port A sits beside eight per-pin PORTDIRS fields. The
        /// native SetPortACfg takes one int PortDir for the whole port, while SetPortABitCfg takes
        /// a pin argument plus an int direction.
        /// </summary>
        private int portADirections;

        private PORTDIRS portAPin0Direction;
        private PORTDIRS portAPin1Direction;
        private PORTDIRS portAPin2Direction;
        private PORTDIRS portAPin3Direction;
        private PORTDIRS portAPin4Direction;
        private PORTDIRS portAPin5Direction;
        private PORTDIRS portAPin6Direction;
        private PORTDIRS portAPin7Direction;

        private int portBDirections;

        private PORTDIRS portBPin0Direction; //Port direction of ch1
        private PORTDIRS portBPin1Direction; //Port direction of ch2
        private PORTDIRS portBPin2Direction; //Port direction of ch3
        private PORTDIRS portBPin3Direction; //Port direction of ch4
        private PORTDIRS portBPin4Direction; //Port direction of ch5
        private PORTDIRS portBPin5Direction; //Port direction of ch6
        private PORTDIRS portBPin6Direction; //Port direction of ch7
        private PORTDIRS portBPin7Direction; //Port direction of ch8
        private int portCDirections;

        private PORTDIRS portCPin0Direction; //Port direction of ch1
        private PORTDIRS portCPin1Direction; //Port direction of ch2
        private PORTDIRS portCPin2Direction; //Port direction of ch3
        private PORTDIRS portCPin3Direction; //Port direction of ch4
        private PORTDIRS portCPin4Direction; //Port direction of ch5
        private PORTDIRS portCPin5Direction; //Port direction of ch6
        private PORTDIRS portCPin6Direction; //Port direction of ch7
        private PORTDIRS portCPin7Direction; //Port direction of ch8
        private int portDDirections;

        private PORTDIRS portDPin0Direction; //Port direction of ch1
        private PORTDIRS portDPin1Direction; //Port direction of ch2
        private PORTDIRS portDPin2Direction; //Port direction of ch3
        private PORTDIRS portDPin3Direction; //Port direction of ch4
        private PORTDIRS portDPin4Direction; //Port direction of ch5
        private PORTDIRS portDPin5Direction; //Port direction of ch6
        private PORTDIRS portDPin6Direction; //Port direction of ch7
        private PORTDIRS portDPin7Direction; //Port direction of ch8
        private int portEDirections;

        private PORTDIRS portEPin0Direction; //Port direction of ch1
        private PORTDIRS portEPin1Direction; //Port direction of ch2
        private PORTDIRS portEPin2Direction; //Port direction of ch3
        private PORTDIRS portEPin3Direction; //Port direction of ch4
        private PORTDIRS portEPin4Direction; //Port direction of ch5
        private PORTDIRS portEPin5Direction; //Port direction of ch6
        private PORTDIRS portEPin6Direction; //Port direction of ch7
        private PORTDIRS portEPin7Direction; //Port direction of ch8
        private int portFDirections;

        private PORTDIRS portFPin0Direction; //Port direction of ch1
        private PORTDIRS portFPin1Direction; //Port direction of ch2
        private PORTDIRS portFPin2Direction; //Port direction of ch3
        private PORTDIRS portFPin3Direction; //Port direction of ch4
        private PORTDIRS portFPin4Direction; //Port direction of ch5
        private PORTDIRS portFPin5Direction; //Port direction of ch6
        private PORTDIRS portFPin6Direction; //Port direction of ch7
        private PORTDIRS portFPin7Direction; //Port direction of ch8
        private int portGDirections;

        private PORTDIRS portGPin0Direction; //Port direction of ch1
        private PORTDIRS portGPin1Direction; //Port direction of ch2
        private PORTDIRS portGPin2Direction; //Port direction of ch3
        private PORTDIRS portGPin3Direction; //Port direction of ch4
        private PORTDIRS portGPin4Direction; //Port direction of ch5
        private PORTDIRS portGPin5Direction; //Port direction of ch6
        private PORTDIRS portGPin6Direction; //Port direction of ch7
        private PORTDIRS portGPin7Direction; //Port direction of ch8
        private int portHDirections;

        private PORTDIRS portHPin0Direction; //Port direction of ch1
        private PORTDIRS portHPin1Direction; //Port direction of ch2
        private PORTDIRS portHPin2Direction; //Port direction of ch3
        private PORTDIRS portHPin3Direction; //Port direction of ch4
        private IContainer components;

        /// <summary>
        /// Runs on the runtime's finalizer thread, not on the thread that started any watch, and
        /// calls the stop methods in order from A to H. Component.Dispose calls
        /// GC.SuppressFinalize, so this body runs only for a component that was never disposed. C#
        /// places the call to Component's own finalizer in a finally block after this body, so that
        /// call still runs if a stop method throws.
        /// </summary>
        ~SmartGPIO()
        {
            PortAWatchStop();
            PortBWatchStop();
            PortCWatchStop();
            PortDWatchStop();
            PortEWatchStop();
            PortFWatchStop();
            PortGWatchStop();
            PortHWatchStop();
        }

        /// <summary>
        /// Every import names the library by the absolute path \Windows\IEC1000HWCON.DLL, where the
        /// doubled backslashes are C# escapes. The path is rooted at the device file system with no
        /// drive letter, so the DLL must sit in that folder rather than be found by a search. This
        /// import returns a UInt32 count for the queue handle passed in.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern UInt32 GetPortQueueCount(IntPtr hQueue);

        /// <summary>
        /// Per-bit direction setup for port A takes a pin argument and a direction value. It
        /// returns nothing, so the caller gets no success flag from it.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortABitCfg(int Port, int PortDir);

        /// <summary>
        /// Sets the direction of all of port A in one int. The bool result is the native call's
        /// success flag, marshalled from a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortACfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortABit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortAData(int Data);

        /// <summary>
        /// Both reads return one byte per call, and the per-bit read also comes back as a whole
        /// byte rather than a bool.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortABit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortAData();

        /// <summary>
        /// The watch start and stop imports take no arguments and return nothing, so the caller
        /// cannot tell from these calls whether a watch is running.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortAWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortAWatchStopEx();

        /// <summary>
        /// Priority and idle interval for port A's watch are each a plain int handed straight to
        /// the native side.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortAWatchPriority(int PriorityA);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortAWatchIdleInterval(int Interval);

        /// <summary>
        /// Ports B to H repeat port A's ten imports with the same signatures and the same library
        /// path. A change to one port's native contract needs the matching change in each port's
        /// block.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortBBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortBCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortBBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortBData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortBBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortBData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortBWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortBWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortBWatchPriority(int PriorityB);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortBWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortCBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortCCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortCBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortCData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortCBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortCData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortCWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortCWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortCWatchPriority(int PriorityC);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortCWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortDBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortDCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortDBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortDData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortDBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortDData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortDWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortDWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortDWatchPriority(int PriorityD);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortDWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortEBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortECfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortEBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortEData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortEBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortEData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortEWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortEWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortEWatchPriority(int PriorityE);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortEWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortFBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortFCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortFBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortFData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortFBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortFData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortFWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortFWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortFWatchPriority(int PriorityF);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortFWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortGBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortGCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortGBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortGData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortGBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortGData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortGWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortGWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortGWatchPriority(int PriorityG);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortGWatchIdleInterval(int Interval);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void SetPortHBitCfg(int Port, int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortHCfg(int PortDir);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortHBit(int Bit, int Value);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern bool SetPortHData(int Data);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortHBit(int Bit);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern byte GetPortHData();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortHWatchStartEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortHWatchStopEx();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortHWatchPriority(int PriorityH);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        private static extern void PortHWatchIdleInterval(int Interval);

        /// <summary>
        /// Timeout is in milliseconds. The call returns 0 (WAIT_OBJECT_0) once the object is
        /// signalled or 0x102 (WAIT_TIMEOUT) when the time runs out. INFINITE is 0xFFFFFFFF, which
        /// as an Int32 is written -1.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "WaitForSingleObject")]
        private static extern Int32 WaitForSingleObject(IntPtr Obj, Int32 Timeout);

        /// <summary>
        /// lpOptions is passed by reference, so the native side reads the MsgQueueOptions layout in
        /// place, and its size field must be set before the call. A null name gives an unnamed
        /// queue. Failure comes back as IntPtr.Zero.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateMsgQueue")]
        private static extern IntPtr CreateMsgQueue(string lpszName, ref MsgQueueOptions lpOptions);

        /// <summary>
        /// Fills the MsgQueueInfo passed by reference for the given queue. The structure's size
        /// field must be set before the call, or the call fails.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetMsgQueueInfo")]
        private static extern Boolean GetMsgQueueInfo(IntPtr hMsgQ, ref MsgQueueInfo lpInfo);

        /// <summary>
        /// The Byte* buffer means callers need an unsafe context and pinned or stack-allocated
        /// memory of at least cbBufferSize bytes. On success, lpNumberOfBytesRead holds the message
        /// length and dwFlags holds its flags. With a timeout of 0 on an empty queue it returns
        /// false at once, and with INFINITE it waits for a message.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "ReadMsgQueue")]
        private unsafe static extern Boolean ReadMsgQueue(IntPtr hMsgQ, Byte* lpBuffer, UInt32 cbBufferSize, ref UInt32 lpNumberOfBytesRead, UInt32 dwTimeout, ref UInt32 dwFlags);

        /// <summary>
        /// Releases the queue handle. A handle passed here must not be used again afterwards.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CloseMsgQueue")]
        private static extern Boolean CloseMsgQueue(IntPtr hMsgQ);
    }
}
