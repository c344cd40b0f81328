/*
 * Stops the port B to H watches, detects pin edges and level changes by polling against a stored
 * baseline per port, and forwards watch thread priority, idle interval and queue-depth requests.
 * Each stop repeats the port A sequence: raise the stopping flag, join the thread while pumping UI
 * messages, wait up to 5000 ms on the stopped event, then release the queue and clear handle and
 * thread. Detection keeps one baseline int per port. Each PortDetection call compares a new sample
 * with it, returns the pins that meet the trigger mode and stores the sample as the next baseline;
 * PortDetection_Initialize and the watch start methods reseed that baseline.
 */
namespace CalnoRix
{
    using System;
    using System.Runtime.CompilerServices;

    public partial class SmartGPIO : System.ComponentModel.Component
    {
        /// <summary>
        /// Port B stop; the single try with catch and finally behaves like the nested form used for
        /// port A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortBWatchStop()
        {
            if (isDisposed)
                return;

            // Asks the port B loop to end, then lets UI messages run once before waiting.
            portBWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // A null thread means no watch was started or it was already stopped, so only the
                // cleanup below runs.
                if (portBThread != null)
                {
                    while (!portBThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    // Clears the flag only if portBWatchStopped is signalled within 5000 ms.
                    if (portBWatchStopped.WaitOne(5000, true)) portBWatchStopping = false;
                }
            }
            catch (Exception) { portBWatchStopping = false; }
            finally
            {
                // A non-zero handle means start saw a capture handler, so the matching stop step
                // runs before the queue closes.
                if (portBHandle != IntPtr.Zero)
                {
                    PortBWatchStopEx();
                    CloseMsgQueue(portBHandle);
                }
                // Resetting both makes PortBWatchStart usable again.
                portBHandle = IntPtr.Zero; portBThread = null;
            }
        }

        /// <summary>
        /// Port C stop, with the same sequence as port B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortCWatchStop()
        {
            if (isDisposed)
                return;

            portCWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // Joins in 10 ms steps with UI pumping, with no overall time limit on this part.
                if (portCThread != null)
                {
                    while (!portCThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portCWatchStopped.WaitOne(5000, true)) portCWatchStopping = false;
                }
            }
            catch (Exception) { portCWatchStopping = false; }
            finally
            {
                // Queue teardown happens only for a watch started with a capture handler.
                if (portCHandle != IntPtr.Zero)
                {
                    PortCWatchStopEx();
                    CloseMsgQueue(portCHandle);
                }
                portCHandle = IntPtr.Zero; portCThread = null;
            }
        }

        /// <summary>
        /// Port D stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortDWatchStop()
        {
            if (isDisposed)
                return;

            portDWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portDThread != null)
                {
                    while (!portDThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    // A timeout leaves portDWatchStopping true until the next PortDWatchStart
                    // clears it.
                    if (portDWatchStopped.WaitOne(5000, true)) portDWatchStopping = false;
                }
            }
            catch (Exception) { portDWatchStopping = false; }
            finally
            {
                if (portDHandle != IntPtr.Zero)
                {
                    PortDWatchStopEx();
                    CloseMsgQueue(portDHandle);
                }
                portDHandle = IntPtr.Zero; portDThread = null;
            }
        }

        /// <summary>
        /// Port E stop; after dispose it returns without touching the thread or queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortEWatchStop()
        {
            if (isDisposed)
                return;

            portEWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portEThread != null)
                {
                    while (!portEThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portEWatchStopped.WaitOne(5000, true)) portEWatchStopping = false;
                }
            }
            catch (Exception) { portEWatchStopping = false; }
            finally
            {
                if (portEHandle != IntPtr.Zero)
                {
                    PortEWatchStopEx();
                    CloseMsgQueue(portEHandle);
                }
                portEHandle = IntPtr.Zero; portEThread = null;
            }
        }

        /// <summary>
        /// Port F stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortFWatchStop()
        {
            if (isDisposed)
                return;

            portFWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portFThread != null)
                {
                    while (!portFThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portFWatchStopped.WaitOne(5000, true)) portFWatchStopping = false;
                }
            }
            catch (Exception) { portFWatchStopping = false; }
            finally
            {
                if (portFHandle != IntPtr.Zero)
                {
                    PortFWatchStopEx();
                    CloseMsgQueue(portFHandle);
                }
                portFHandle = IntPtr.Zero; portFThread = null;
            }
        }

        /// <summary>
        /// Port G stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortGWatchStop()
        {
            if (isDisposed)
                return;

            portGWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portGThread != null)
                {
                    while (!portGThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portGWatchStopped.WaitOne(5000, true)) portGWatchStopping = false;
                }
            }
            catch (Exception) { portGWatchStopping = false; }
            finally
            {
                if (portGHandle != IntPtr.Zero)
                {
                    PortGWatchStopEx();
                    CloseMsgQueue(portGHandle);
                }
                portGHandle = IntPtr.Zero; portGThread = null;
            }
        }

        /// <summary>
        /// Port H stop; like the others, calling it with no watch running only resets fields that
        /// are already empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortHWatchStop()
        {
            if (isDisposed)
                return;

            portHWatchStopping = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portHThread != null)
                {
                    while (!portHThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portHWatchStopped.WaitOne(5000, true)) portHWatchStopping = false;
                }
            }
            catch (Exception) { portHWatchStopping = false; }
            finally
            {
                if (portHHandle != IntPtr.Zero)
                {
                    PortHWatchStopEx();
                    CloseMsgQueue(portHHandle);
                }
                portHHandle = IntPtr.Zero; portHThread = null;
            }
        }

        /// <summary>
        /// Reseeds one port's baseline from a fresh read, so the next PortDetection reports only
        /// changes after this call; an unknown ePortID changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortDetection_Initialize(PORTID ePortID)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    portADetectionData = GetPortAData();
                    break;
                case PORTID.PORTB:
                    portBDetectionData = GetPortBData();
                    break;
                case PORTID.PORTC:
                    portCDetectionData = GetPortCData();
                    break;
                case PORTID.PORTD:
                    portDDetectionData = GetPortDData();
                    break;
                case PORTID.PORTE:
                    portEDetectionData = GetPortEData();
                    break;
                case PORTID.PORTF:
                    portFDetectionData = GetPortFData();
                    break;
                case PORTID.PORTG:
                    portGDetectionData = GetPortGData();
                    break;
                case PORTID.PORTH:
                    portHDetectionData = GetPortHData();
                    break;
            }
        }

        /// <summary>
        /// Maps a port id to its baseline; an unknown id reads as 0, that is, an all-low previous
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReadPortValue(PORTID ePortID)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    return portADetectionData;
                case PORTID.PORTB:
                    return portBDetectionData;
                case PORTID.PORTC:
                    return portCDetectionData;
                case PORTID.PORTD:
                    return portDDetectionData;
                case PORTID.PORTE:
                    return portEDetectionData;
                case PORTID.PORTF:
                    return portFDetectionData;
                case PORTID.PORTG:
                    return portGDetectionData;
                case PORTID.PORTH:
                    return portHDetectionData;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Stores a new baseline; for an unknown id nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WritePortValue(PORTID ePortID, int iValue)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    portADetectionData = iValue;
                    break;
                case PORTID.PORTB:
                    portBDetectionData = iValue;
                    break;
                case PORTID.PORTC:
                    portCDetectionData = iValue;
                    break;
                case PORTID.PORTD:
                    portDDetectionData = iValue;
                    break;
                case PORTID.PORTE:
                    portEDetectionData = iValue;
                    break;
                case PORTID.PORTF:
                    portFDetectionData = iValue;
                    break;
                case PORTID.PORTG:
                    portGDetectionData = iValue;
                    break;
                case PORTID.PORTH:
                    portHDetectionData = iValue;
                    break;
            }
        }

        /// <summary>
        /// Reads the port now (the -1 sentinel) and uses per-pin mode (PORTPIN.ZERO), so every pin
        /// that meets the mode is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode)
        {
            return DetectTrigger(ePortID, eTriggerMode, -1, PORTPIN.ZERO);
        }

        /// <summary>
        /// Takes a sample the caller already has instead of reading the port; passing -1 still
        /// causes a read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData)
        {
            return DetectTrigger(ePortID, eTriggerMode, iNowPortData, PORTPIN.ZERO);
        }

        /// <summary>
        /// Reads the port now and treats eTriggerPins as one group that triggers together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, PORTPIN eTriggerPins)
        {
            return DetectTrigger(ePortID, eTriggerMode, -1, eTriggerPins);
        }

        /// <summary>
        /// Both the sample and the pin group are supplied by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData, PORTPIN eTriggerPins)
        {
            return DetectTrigger(ePortID, eTriggerMode, iNowPortData, eTriggerPins);
        }

        /// <summary>
        /// Shared worker for all overloads. It gets the current sample, reading the port when
        /// iNowPortData is -1, and compares it with the stored baseline according to the mode. With
        /// PORTPIN.ZERO as eTriggerPins it returns each qualifying pin; otherwise it returns
        /// eTriggerPins as a whole, or ZERO. For every known mode the sample then becomes the new
        /// baseline, so each change is reported once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        PORTPIN DetectTrigger(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData, PORTPIN eTriggerPins)
        {
            PORTPIN eNowPins;
            PORTPIN eResult = PORTPIN.ZERO;

            // -1 is the read-now sentinel, so a supplied sample with all 32 bits set is treated as
            // a read request; for an unknown port id no read happens and the value stays -1.
            if (iNowPortData == -1)
            {
                switch (ePortID)
                {
                    case PORTID.PORTA:
                        iNowPortData = GetPortAData();
                        break;
                    case PORTID.PORTB:
                        iNowPortData = GetPortBData();
                        break;
                    case PORTID.PORTC:
                        iNowPortData = GetPortCData();
                        break;
                    case PORTID.PORTD:
                        iNowPortData = GetPortDData();
                        break;
                    case PORTID.PORTE:
                        iNowPortData = GetPortEData();
                        break;
                    case PORTID.PORTF:
                        iNowPortData = GetPortFData();
                        break;
                    case PORTID.PORTG:
                        iNowPortData = GetPortGData();
                        break;
                    case PORTID.PORTH:
                        iNowPortData = GetPortHData();
                        break;
                }
            }

            // The value left by the previous call, by PortDetection_Initialize or by watch start.
            int iLastPortData = ReadPortValue(ePortID);

            switch (eTriggerMode)
            {
                case TRIGGERMODE.LowActive:
                    if (eTriggerPins == PORTPIN.ZERO)
                    {
                        // Falling edges: bits that differ and were 1 before. For last 0b1010 and
                        // now 0b0011, xor gives 0b1001 and masking with last gives 0b1000, so only
                        // pin 3 is returned.
                        eResult = (PORTPIN)((iLastPortData ^ iNowPortData) & iLastPortData);
                    }
                    else
                    {
                        // Group low: fires only when every trigger pin is now 0 and the masked
                        // value differs from the last one. Example: pins 0b0110, last 0b0100, now
                        // 0b0000 gives now & pins of 0 and last & pins of 0b0100, so 0b0110 is
                        // returned. Had last been 0 on both pins, nothing changed and ZERO is
                        // returned.
                        eNowPins = (PORTPIN)iNowPortData;
                        if ((eNowPins & eTriggerPins) == 0
                            && ((int)eNowPins & (int)eTriggerPins) != (iLastPortData & (int)eTriggerPins))
                        {
                            eResult = eTriggerPins;
                        }
                    }
                    break;
                case TRIGGERMODE.HighActive:
                    if (eTriggerPins == PORTPIN.ZERO)
                    {
                        // Rising edges: bits that differ and are 1 now. For last 0b1010 and now
                        // 0b0011, xor 0b1001 masked with now gives 0b0001, pin 0.
                        eResult = (PORTPIN)((iLastPortData ^ iNowPortData) & iNowPortData);
                    }
                    else
                    {
                        eNowPins = (PORTPIN)iNowPortData;
                        // Group high: every trigger pin must be 1 now and at least one must have
                        // been 0 before. Pins 0b0011 with last 0b0001 and now 0b0011 returns
                        // 0b0011; with last 0b0011 it returns ZERO.
                        if ((eNowPins & eTriggerPins) == eTriggerPins
                            && ((int)eNowPins & (int)eTriggerPins) != (iLastPortData & (int)eTriggerPins))
                        {
                            eResult = eTriggerPins;
                        }
                    }
                    break;
                case TRIGGERMODE.LevelChange:
                    // Every bit that differs, in either direction.
                    eResult = (PORTPIN)(iLastPortData ^ iNowPortData);
                    // With a group, all trigger pins must have changed: pins 0b0011 with xor
                    // 0b0001 gives ZERO, and with xor 0b0111 gives 0b0011; changed pins outside
                    // the group are dropped from the result.
                    if (eTriggerPins != PORTPIN.ZERO)
                    {
                        if ((eResult & eTriggerPins) != eTriggerPins)
                            eResult = PORTPIN.ZERO;
                        else
                            eResult = eTriggerPins;
                    }
                    break;
                // An unrecognised mode returns ZERO and leaves the baseline as it was.
                default:
                    return eResult;
            }

            // Runs even when nothing triggered, so a change is reported once and a second call
            // with the same sample returns ZERO.
            WritePortValue(ePortID, iNowPortData);
            return eResult;
        }

        /// <summary>
        /// Forwards a watch thread priority for port A; values outside 1 to 255 are dropped without
        /// any signal to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortAWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortAWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortAWatchIdleInterval(int iInterval)
        {
            // No range check on the interval; the value goes through unchanged.
            PortAWatchIdleInterval(iInterval);
        }

        /// <summary>
        /// Port B priority, with the same 1 to 255 filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortBWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortBWatchPriority(iPriority);
        }

        /// <summary>
        /// Port B idle interval, passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortBWatchIdleInterval(int iInterval)
        {
            PortBWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortCWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortCWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortCWatchIdleInterval(int iInterval)
        {
            PortCWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortDWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortDWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortDWatchIdleInterval(int iInterval)
        {
            PortDWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortEWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortEWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortEWatchIdleInterval(int iInterval)
        {
            PortEWatchIdleInterval(iInterval);
        }

        /// <summary>
        /// Port F priority; 0 and 256 are both rejected by the bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortFWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortFWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortFWatchIdleInterval(int iInterval)
        {
            PortFWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortGWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortGWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortGWatchIdleInterval(int iInterval)
        {
            PortGWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortHWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortHWatchPriority(iPriority);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortHWatchIdleInterval(int iInterval)
        {
            PortHWatchIdleInterval(iInterval);
        }

        /// <summary>
        /// Returns 0 when no queue is open: when port A was started without a capture handler,
        /// never started, or stopped. A 0 therefore does not show whether the queue exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortAQueueWaitingCount()
        {
            if (portAHandle == IntPtr.Zero)
                return 0;
            return GetPortQueueCount(portAHandle);
        }

        /// <summary>
        /// Port B count, with the same 0 when no queue is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortBQueueWaitingCount()
        {
            if (portBHandle == IntPtr.Zero)
                return 0;
            return GetPortQueueCount(portBHandle);
        }
    }
}
