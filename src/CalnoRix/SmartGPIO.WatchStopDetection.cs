namespace CalnoRix
{
    using System;
    using System.Runtime.CompilerServices;

    public partial class SmartGPIO : System.ComponentModel.Component
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortBWatchStop()
        {
            if (isDisposed)
                return;

            portBWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portBThread != null)
                {
                    while (!portBThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (dataReadyEvent.WaitOne(5000, true)) portBWatchRunning = false;
                }
            }
            catch (Exception) { portBWatchRunning = false; }
            finally
            {
                if (portBHandle != IntPtr.Zero)
                {
                    PortBWatchStopEx();
                    CloseMsgQueue(portBHandle);
                }
                portBHandle = IntPtr.Zero; portBThread = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortCWatchStop()
        {
            if (isDisposed)
                return;

            portCWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portCThread != null)
                {
                    while (!portCThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portAWatchEvent.WaitOne(5000, true)) portCWatchRunning = false;
                }
            }
            catch (Exception) { portCWatchRunning = false; }
            finally
            {
                if (portCHandle != IntPtr.Zero)
                {
                    PortCWatchStopEx();
                    CloseMsgQueue(portCHandle);
                }
                portCHandle = IntPtr.Zero; portCThread = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortDWatchStop()
        {
            if (isDisposed)
                return;

            portDWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portDThread != null)
                {
                    while (!portDThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portBWatchEvent.WaitOne(5000, true)) portDWatchRunning = false;
                }
            }
            catch (Exception) { portDWatchRunning = false; }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortEWatchStop()
        {
            if (isDisposed)
                return;

            portEWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portEThread != null)
                {
                    while (!portEThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portCWatchEvent.WaitOne(5000, true)) portEWatchRunning = false;
                }
            }
            catch (Exception) { portEWatchRunning = false; }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortFWatchStop()
        {
            if (isDisposed)
                return;

            portFWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portFThread != null)
                {
                    while (!portFThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portDWatchEvent.WaitOne(5000, true)) portFWatchRunning = false;
                }
            }
            catch (Exception) { portFWatchRunning = false; }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortGWatchStop()
        {
            if (isDisposed)
                return;

            portGWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portGThread != null)
                {
                    while (!portGThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portEWatchEvent.WaitOne(5000, true)) portGWatchRunning = false;
                }
            }
            catch (Exception) { portGWatchRunning = false; }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortHWatchStop()
        {
            if (isDisposed)
                return;

            portHWatchRunning = true;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                if (portHThread != null)
                {
                    while (!portHThread.Join(10)) System.Windows.Forms.Application.DoEvents();
                    if (portHWatchEvent.WaitOne(5000, true)) portHWatchRunning = false;
                }
            }
            catch (Exception) { portHWatchRunning = false; }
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PortDetection_Initialize(PORTID ePortID)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    portAStateCode = GetPortAData();
                    break;
                case PORTID.PORTB:
                    portBStateCode = GetPortBData();
                    break;
                case PORTID.PORTC:
                    portCStateCode = GetPortCData();
                    break;
                case PORTID.PORTD:
                    portDStateCode = GetPortDData();
                    break;
                case PORTID.PORTE:
                    portEStateCode = GetPortEData();
                    break;
                case PORTID.PORTF:
                    portFStateCode = GetPortFData();
                    break;
                case PORTID.PORTG:
                    portGStateCode = GetPortGData();
                    break;
                case PORTID.PORTH:
                    portHStateCode = GetPortHData();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReadPortValue(PORTID ePortID)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    return portAStateCode;
                case PORTID.PORTB:
                    return portBStateCode;
                case PORTID.PORTC:
                    return portCStateCode;
                case PORTID.PORTD:
                    return portDStateCode;
                case PORTID.PORTE:
                    return portEStateCode;
                case PORTID.PORTF:
                    return portFStateCode;
                case PORTID.PORTG:
                    return portGStateCode;
                case PORTID.PORTH:
                    return portHStateCode;
                default:
                    return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WritePortValue(PORTID ePortID, int iValue)
        {
            switch (ePortID)
            {
                case PORTID.PORTA:
                    portAStateCode = iValue;
                    break;
                case PORTID.PORTB:
                    portBStateCode = iValue;
                    break;
                case PORTID.PORTC:
                    portCStateCode = iValue;
                    break;
                case PORTID.PORTD:
                    portDStateCode = iValue;
                    break;
                case PORTID.PORTE:
                    portEStateCode = iValue;
                    break;
                case PORTID.PORTF:
                    portFStateCode = iValue;
                    break;
                case PORTID.PORTG:
                    portGStateCode = iValue;
                    break;
                case PORTID.PORTH:
                    portHStateCode = iValue;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode)
        {
            return DetectTrigger(ePortID, eTriggerMode, -1, PORTPIN.ZERO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData)
        {
            return DetectTrigger(ePortID, eTriggerMode, iNowPortData, PORTPIN.ZERO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, PORTPIN eTriggerPins)
        {
            return DetectTrigger(ePortID, eTriggerMode, -1, eTriggerPins);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData, PORTPIN eTriggerPins)
        {
            return DetectTrigger(ePortID, eTriggerMode, iNowPortData, eTriggerPins);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        PORTPIN DetectTrigger(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData, PORTPIN eTriggerPins)
        {
            PORTPIN eNowPins;
            PORTPIN eResult = PORTPIN.ZERO;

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

            int iLastPortData = ReadPortValue(ePortID);

            switch (eTriggerMode)
            {
                case TRIGGERMODE.LowActive:
                    if ((int)eTriggerPins == 0)
                    {
                        eResult = (PORTPIN)((iLastPortData ^ iNowPortData) & iLastPortData);
                    }
                    else
                    {
                        eNowPins = (PORTPIN)iNowPortData;
                        if ((eNowPins & eTriggerPins) == 0
                            && ((int)eNowPins & (int)eTriggerPins) != (iLastPortData & (int)eTriggerPins))
                        {
                            eResult = eTriggerPins;
                        }
                    }
                    break;
                case TRIGGERMODE.HighActive:
                    if ((int)eTriggerPins == 0)
                    {
                        eResult = (PORTPIN)((iLastPortData ^ iNowPortData) & iNowPortData);
                    }
                    else
                    {
                        eNowPins = (PORTPIN)iNowPortData;
                        if ((eNowPins & eTriggerPins) == eTriggerPins
                            && ((int)eNowPins & (int)eTriggerPins) != (iLastPortData & (int)eTriggerPins))
                        {
                            eResult = eTriggerPins;
                        }
                    }
                    break;
                case TRIGGERMODE.LevelChange:
                    eResult = (PORTPIN)(iLastPortData ^ iNowPortData);
                    if ((int)eTriggerPins != 0)
                    {
                        if ((eResult & eTriggerPins) != eTriggerPins)
                            eResult = PORTPIN.ZERO;
                        else
                            eResult = eTriggerPins;
                    }
                    break;
                default:
                    return eResult;
            }

            WritePortValue(ePortID, iNowPortData);
            return eResult;
        }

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
            PortAWatchIdleInterval(iInterval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPortBWatchPriority(int iPriority)
        {
            if (iPriority <= 0 || iPriority >= 256)
                return;
            PortBWatchPriority(iPriority);
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortAQueueWaitingCount()
        {
            if (portAHandle == IntPtr.Zero)
                return 0;
            return GetPortQueueCount(portAHandle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortBQueueWaitingCount()
        {
            if (portBHandle == IntPtr.Zero)
                return 0;
            return GetPortQueueCount(portBHandle);
        }
    }
}
