/*
 * Starts and stops background watch threads for ports A to H and passes captured port values to
 * subscribers. Each start method samples the port into its watch value and detection baseline and
 * builds a thread on the port's watch loop. Only if a capture handler is attached at that moment
 * does it also run the extra start step and open a named message queue, before starting the
 * thread. Stopping port A raises the stopping flag, waits for the thread and its stopped event
 * while UI messages keep flowing, then closes the queue and clears handle and thread so the port
 * can start again. Raise helpers send event args; Dispatch helpers pass the raw int.
 */
namespace CalnoRix {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class SmartGPIO : Component {
        /// <summary>
        /// The port B capture handler only affects PortBWatchStart if it is attached before that
        /// call runs, because start checks it once to decide on the extra start step and the
        /// message queue. Synchronized makes add and remove lock on this instance, so concurrent
        /// subscribers do not overwrite each other's change to the delegate field.
        /// </summary>
        public event PortDataEventHandler EvtPortBDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portBDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portBDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Same locked accessors for port C; subscribing after PortCWatchStart does not open a
        /// queue for a watch that is already running.
        /// </summary>
        public event PortDataEventHandler EvtPortCDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portCDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portCDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Port D capture handler, read by PortDWatchStart and invoked by DispatchPortDData.
        /// </summary>
        public event PortDataEventHandler EvtPortDDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portDDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portDDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Port E capture handler; its presence at start decides whether the queue
        /// CalnoRix_SmartGPIOFastE is created.
        /// </summary>
        public event PortDataEventHandler EvtPortEDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portEDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portEDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Port F capture handler, with add and remove serialised by the instance lock.
        /// </summary>
        public event PortDataEventHandler EvtPortFDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portFDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portFDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Port G capture handler; removing it while the watch runs does not close the queue, which
        /// only PortGWatchStop does.
        /// </summary>
        public event PortDataEventHandler EvtPortGDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portGDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portGDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Port H capture handler, consulted by PortHWatchStart and called by DispatchPortHData.
        /// </summary>
        public event PortDataEventHandler EvtPortHDatasChangeCapture {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                portHDataCaptureHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                portHDataCaptureHandler -= value;
            }
        }

        /// <summary>
        /// Returns before allocating args when nobody has subscribed to portADatasChanged.
        /// Otherwise the value goes into a fresh PORTDataEvtArgs and the event fires with a null
        /// sender, so handlers cannot use sender to tell which component raised it.
        /// </summary>
        private void RaisePortAData(int portDatas) {
            if (portADatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portADatasChanged(null, args);
        }

        /// <summary>
        /// Unlike RaisePortAData, passes the raw value straight to the capture delegate without
        /// building event args.
        /// </summary>
        private void DispatchPortAData(int portDatas) {
            portADataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Same as RaisePortAData for port B: with no subscribers nothing is allocated.
        /// </summary>
        private void RaisePortBData(int portDatas) {
            if (portBDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portBDatasChanged(null, args);
        }

        /// <summary>
        /// Hands the port B value to the capture delegate as a bare int.
        /// </summary>
        private void DispatchPortBData(int portDatas) {
            portBDataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Port C changed event, raised with a null sender.
        /// </summary>
        private void RaisePortCData(int portDatas) {
            if (portCDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portCDatasChanged(null, args);
        }

        private void DispatchPortCData(int portDatas) {
            portCDataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Port D changed event; the args carry the whole port value in iPortDatas.
        /// </summary>
        private void RaisePortDData(int portDatas) {
            if (portDDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portDDatasChanged(null, args);
        }

        private void DispatchPortDData(int portDatas) {
            portDDataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Port E changed event, skipped when there are no subscribers.
        /// </summary>
        private void RaisePortEData(int portDatas) {
            if (portEDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portEDatasChanged(null, args);
        }

        private void DispatchPortEData(int portDatas) {
            portEDataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Port F changed event, with a new args object per call.
        /// </summary>
        private void RaisePortFData(int portDatas) {
            if (portFDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portFDatasChanged(null, args);
        }

        private void DispatchPortFData(int portDatas) {
            portFDataCaptureHandler(portDatas);
        }

        private void RaisePortGData(int portDatas) {
            if (portGDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portGDatasChanged(null, args);
        }

        private void DispatchPortGData(int portDatas) {
            portGDataCaptureHandler(portDatas);
        }

        private void RaisePortHData(int portDatas) {
            if (portHDatasChanged == null) {
                return;
            }
            PORTDataEvtArgs args = new PORTDataEvtArgs();
            args.iPortDatas = portDatas;
            portHDatasChanged(null, args);
        }

        private void DispatchPortHData(int portDatas) {
            portHDataCaptureHandler(portDatas);
        }

        /// <summary>
        /// Leaves the port untouched if the component is disposed or a watch is already active.
        /// Otherwise the steps run in this order: extra start step (only with a capture handler),
        /// create the thread, sample the port into both baselines, open the queue (only with a
        /// capture handler), clear the stopping flag, and start the thread. The thread runs last,
        /// so the baselines and queue handle are already set when it begins.
        /// </summary>
        public void PortAWatchStart() {
            if (isDisposed) {
                return;
            }
            // Either a queue handle or a thread counts as running, so a second start call is a
            // no-op; PortAWatchStop clears both.
            if (portAHandle != IntPtr.Zero || portAThread != null) {
                return;
            }
            // PortAWatchStop runs the matching stop step only when a queue handle exists, which
            // pairs it with this call.
            if (portADataCaptureHandler != null) {
                PortAWatchStartEx();
            }
            portAThread = new Thread(new ThreadStart(PortAWatchLoop));
            // Seeding both values with the same fresh sample means changes are measured from this
            // moment. It also overwrites any baseline set earlier by PortDetection_Initialize or
            // PortDetection.
            portAWatchData = GetPortAData();
            portADetectionData = portAWatchData;
            if (portADataCaptureHandler != null) {
                // The queue holds up to 1000000 one-byte messages and is opened for reading;
                // dwSize carries the marshalled size of the options struct.
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                // Each port has its own fixed queue name, e.g. CalnoRix_SmartGPIOFastA for A and
                // CalnoRix_SmartGPIOFastH for H.
                portAHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastA", ref options);
            }
            // Reset before Start because a stop whose stopped-event wait timed out leaves the flag
            // true, and the new loop would otherwise see it.
            portAWatchStopping = false;
            portAThread.Start();
        }

        /// <summary>
        /// Port B version of PortAWatchStart, using queue CalnoRix_SmartGPIOFastB.
        /// </summary>
        public void PortBWatchStart() {
            if (isDisposed) {
                return;
            }
            // Already running when a handle or thread remains from an earlier start.
            if (portBHandle != IntPtr.Zero || portBThread != null) {
                return;
            }
            if (portBDataCaptureHandler != null) {
                PortBWatchStartEx();
            }
            portBThread = new Thread(new ThreadStart(PortBWatchLoop));
            // A fresh sample seeds both port B baselines.
            portBWatchData = GetPortBData();
            portBDetectionData = portBWatchData;
            if (portBDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portBHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastB", ref options);
            }
            portBWatchStopping = false;
            portBThread.Start();
        }

        /// <summary>
        /// Port C start; the queue exists only if EvtPortCDatasChangeCapture had a subscriber at
        /// this point.
        /// </summary>
        public void PortCWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portCHandle != IntPtr.Zero || portCThread != null) {
                return;
            }
            if (portCDataCaptureHandler != null) {
                PortCWatchStartEx();
            }
            portCThread = new Thread(new ThreadStart(PortCWatchLoop));
            portCWatchData = GetPortCData();
            portCDetectionData = portCWatchData;
            if (portCDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portCHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastC", ref options);
            }
            // Cleared before the thread starts, as for port A.
            portCWatchStopping = false;
            portCThread.Start();
        }

        /// <summary>
        /// Port D start, with the same order of steps as port A.
        /// </summary>
        public void PortDWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portDHandle != IntPtr.Zero || portDThread != null) {
                return;
            }
            if (portDDataCaptureHandler != null) {
                PortDWatchStartEx();
            }
            portDThread = new Thread(new ThreadStart(PortDWatchLoop));
            portDWatchData = GetPortDData();
            portDDetectionData = portDWatchData;
            if (portDDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portDHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastD", ref options);
            }
            portDWatchStopping = false;
            portDThread.Start();
        }

        /// <summary>
        /// Port E start; calling it after dispose does nothing.
        /// </summary>
        public void PortEWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portEHandle != IntPtr.Zero || portEThread != null) {
                return;
            }
            if (portEDataCaptureHandler != null) {
                PortEWatchStartEx();
            }
            portEThread = new Thread(new ThreadStart(PortEWatchLoop));
            portEWatchData = GetPortEData();
            portEDetectionData = portEWatchData;
            if (portEDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portEHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastE", ref options);
            }
            portEWatchStopping = false;
            portEThread.Start();
        }

        /// <summary>
        /// Port F start, using queue CalnoRix_SmartGPIOFastF.
        /// </summary>
        public void PortFWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portFHandle != IntPtr.Zero || portFThread != null) {
                return;
            }
            if (portFDataCaptureHandler != null) {
                PortFWatchStartEx();
            }
            portFThread = new Thread(new ThreadStart(PortFWatchLoop));
            portFWatchData = GetPortFData();
            portFDetectionData = portFWatchData;
            if (portFDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portFHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastF", ref options);
            }
            portFWatchStopping = false;
            portFThread.Start();
        }

        /// <summary>
        /// Port G start; it resets port G's detection baseline as a side effect.
        /// </summary>
        public void PortGWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portGHandle != IntPtr.Zero || portGThread != null) {
                return;
            }
            if (portGDataCaptureHandler != null) {
                PortGWatchStartEx();
            }
            portGThread = new Thread(new ThreadStart(PortGWatchLoop));
            portGWatchData = GetPortGData();
            portGDetectionData = portGWatchData;
            if (portGDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portGHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastG", ref options);
            }
            portGWatchStopping = false;
            portGThread.Start();
        }

        /// <summary>
        /// Port H start, the last of the eight start methods that share one pattern.
        /// </summary>
        public void PortHWatchStart() {
            if (isDisposed) {
                return;
            }
            if (portHHandle != IntPtr.Zero || portHThread != null) {
                return;
            }
            if (portHDataCaptureHandler != null) {
                PortHWatchStartEx();
            }
            portHThread = new Thread(new ThreadStart(PortHWatchLoop));
            portHWatchData = GetPortHData();
            portHDetectionData = portHWatchData;
            if (portHDataCaptureHandler != null) {
                MsgQueueOptions options = default(MsgQueueOptions);
                options.dwSize = (uint)Marshal.SizeOf(options);
                options.dwFlags = 1u;
                options.dwMaxMessages = 1000000u;
                options.cbMaxMessage = 1u;
                options.bReadAccess = 1u;
                portHHandle = CreateMsgQueue("CalnoRix_SmartGPIOFastH", ref options);
            }
            portHWatchStopping = false;
            portHThread.Start();
        }

        /// <summary>
        /// Ends the port A watch. Raising portAWatchStopping asks the loop to exit; the method then
        /// blocks until the thread finishes and waits up to 5000 ms for portAWatchStopped. In all
        /// cases it releases the queue and clears the running state. The caller stays blocked for
        /// as long as the thread runs, but UI messages keep being processed meanwhile.
        /// </summary>
        public void PortAWatchStop() {
            if (isDisposed) {
                return;
            }
            // DoEvents gives pending UI messages a turn before the wait starts.
            portAWatchStopping = true;
            Application.DoEvents();
            try {
                try {
                    // Joins in 10 ms steps, pumping UI messages between them, until the thread has
                    // exited.
                    if (portAThread != null) {
                        while (!portAThread.Join(10)) Application.DoEvents();
                        // The flag is cleared only if the stopped event arrives within 5000 ms; on
                        // timeout it stays true until the next start resets it.
                        if (portAWatchStopped.WaitOne(5000, true)) {
                            portAWatchStopping = false;
                        }
                    }
                } catch (Exception) {
                    // Any exception from the join or wait also clears the flag; the finally block
                    // still runs.
                    portAWatchStopping = false;
                }
            } finally {
                // The stop step and queue close happen only when start opened a queue, that is,
                // when a capture handler was attached then.
                if (portAHandle != IntPtr.Zero) {
                    PortAWatchStopEx();
                    CloseMsgQueue(portAHandle);
                }
                // Clearing both lets PortAWatchStart pass its running check again.
                portAHandle = IntPtr.Zero;
                portAThread = null;
            }
        }
    }
}
