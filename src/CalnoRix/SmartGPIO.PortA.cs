using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CalnoRixLoader;

namespace CalnoRix
{
    /// <summary>
    /// 디지털 포트(GPIO) 클래스
    /// </summary>
    public partial class SmartGPIO : Component
    {
        #region 포트C
        /// <summary>
        /// 포트C 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortCQueueWaitingCount()
        {
            if (portCHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portCHandle);
        }
        #endregion

        #region 포트D
        /// <summary>
        /// 포트D 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortDQueueWaitingCount()
        {
            if (portDHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portDHandle);
        }
        #endregion

        #region 포트E
        /// <summary>
        /// 포트E 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortEQueueWaitingCount()
        {
            if (portEHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portEHandle);
        }
        #endregion

        #region 포트F
        /// <summary>
        /// 포트F 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortFQueueWaitingCount()
        {
            if (portFHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portFHandle);
        }
        #endregion

        #region 포트G
        /// <summary>
        /// 포트G 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortGQueueWaitingCount()
        {
            if (portGHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portGHandle);
        }
        #endregion

        #region 포트H
        /// <summary>
        /// 포트H 큐에 쌓여있는 이벤트 갯수 반환
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetPortHQueueWaitingCount()
        {
            if (portHHandle == IntPtr.Zero)
            {
                return 0;
            }

            return GetPortQueueCount(portHHandle);
        }
        #endregion

        /// <summary>
        /// 포트A 감시 시작 여부
        /// </summary>
        public bool IsPortAWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portAThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트B 감시 시작 여부
        /// </summary>
        public bool IsPortBWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portBThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트C 감시 시작 여부
        /// </summary>
        public bool IsPortCWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portCThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트D 감시 시작 여부
        /// </summary>
        public bool IsPortDWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portDThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트E 감시 시작 여부
        /// </summary>
        public bool IsPortEWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portEThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트F 감시 시작 여부
        /// </summary>
        public bool IsPortFWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portFThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트G 감시 시작 여부
        /// </summary>
        public bool IsPortGWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portGThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 포트H 감시 시작 여부
        /// </summary>
        public bool IsPortHWatchStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (portHThread == null)
                {
                    return false;
                }

                return true;
            }
        }

        #region 포트 방향 동기화
        /// <summary>
        /// 포트A 비트별 방향 값으로 PORTADIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortADirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트B 비트별 방향 값으로 PORTBDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortBDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTBDIRS = (portBPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portBPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portBPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portBPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portBPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portBPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portBPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portBPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트C 비트별 방향 값으로 PORTCDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortCDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTCDIRS = (portCPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portCPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portCPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portCPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portCPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portCPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portCPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portCPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트D 비트별 방향 값으로 PORTDDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortDDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTDDIRS = (portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portDPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트E 비트별 방향 값으로 PORTEDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortEDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTEDIRS = (portEPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portEPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portEPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portEPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portEPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portEPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portEPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portEPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트F 비트별 방향 값으로 PORTFDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortFDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTFDIRS = (portFPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portFPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portFPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portFPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portFPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portFPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portFPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portFPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트G 비트별 방향 값으로 PORTGDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortGDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }

        /// <summary>
        /// 포트H 비트별 방향 값으로 PORTHDIRS 설정
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncPortHDirection()
        {
            if (loadResult != NativeLoader.LoadResult.Success)
            {
                PORTHDIRS = (portHPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portHPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portHPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portHPin0Direction == PORTDIRS.INPUT ? 0 : 1);
            }
        }
        #endregion

        #region PORTADIRS (포트A 방향)
        /// <summary>
        /// 8비트를 한 번에 설정하여 포트A의 입출력 설정
        /// 8개 비트 중 하나라도 1로 설정되어 있으면 출력으로 설정 됨
        /// 1비트 이상이 출력이면 전체 포트 출력으로 설정
        /// 해당 포트A를 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// PORTADIR0 ~ PORTADIR7 속성에서 1비트씩 설정도 가능
        /// C++ Base Library
        /// Parameter 1 : Bit 0 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 2 : Bit 1 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 3 : Bit 2 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 4 : Bit 3 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 5 : Bit 4 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 6 : Bit 5 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 7 : Bit 6 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// Parameter 8 : Bit 7 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public int PORTADIRS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portADirections;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portADirections = value;
                    SetPortACfg(portADirections);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR0 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 0번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin0Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin0Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin0, Convert.ToInt32(portAPin0Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR1 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 1번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin1Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin1Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin1, Convert.ToInt32(portAPin1Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR2 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 2번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin2Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin2Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin2, Convert.ToInt32(portAPin2Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR3 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 3번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin3Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin3Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin3, Convert.ToInt32(portAPin3Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR4 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 4번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin4Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin4Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin4, Convert.ToInt32(portAPin4Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR5 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 5번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin5Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin5Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin5, Convert.ToInt32(portAPin5Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR6 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 6번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin6Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin6Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin6, Convert.ToInt32(portAPin6Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADIR7 속성 Set (CLR) (포트A)
        /// <summary>
        /// 포트A 7번 비트 입출력 설정 입력 (SmartGPIO.Direction.Input) / 출력 (SmartGPIO.Direction.Output)
        /// 해당 포트A의 입출력 값을 출력으로 설정하면 자동으로 출력 값(PORTADATA)이 0으로 변경
        /// 이 속성을 출력으로 설정하면 나머지 비트도 자동으로 출력으로 변경
        /// 포트A의 비트 중 이 속성을 제외한 나머지 비트 중에 하나라도 출력이면 이 속성을 입력으로 설정해도 출력으로 유지
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 포트A의 비트들을 한꺼번에 설정하려면 PORTADIRS 속성 사용
        /// C++ Base Library
        /// Parameter : 입출력 (SmartGPIO.Direction.Input / SmartGPIO.Direction.Output)
        /// </summary>
        public PORTDIRS PORTADIR7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return portAPin7Direction;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    portAPin7Direction = value;

                    if (loadResult != NativeLoader.LoadResult.Success)
                    {
                        PORTADIRS = (portAPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portAPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portAPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portAPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portAPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portAPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portAPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portAPin0Direction == PORTDIRS.INPUT ? 0 : 1);
                    }

                    SetPortABitCfg((int)SmartGPIO.Pin.Pin7, Convert.ToInt32(portAPin7Direction));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATAS 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 출력 설정되어있는 값 반환 / 입력하면 포트A 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// 하나의 비트만 출력하려면 PORTADATA0 ~ PORTADATA7 속성 사용
        /// C++ Base Library
        /// Parameter 1 : 포트A 어드레스 (SmartGPIO.Port.PortA)
        /// </summary>
        public int PORTADATAS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int nReturnData = 0;

                try
                {
                    nReturnData = GetPortAData();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return nReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortAData(value);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA0 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 0번 비트 출력 값 반환 / 입력하면 포트A 0번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 0번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(0));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin0, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA1 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 1번 비트 출력 값 반환 / 입력하면 포트A 1번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 1번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(1));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin1, BoolToInt(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA2 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 2번 비트 출력 값 반환 / 입력하면 포트A 2번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 2번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(2));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin2, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA3 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 3번 비트 출력 값 반환 / 입력하면 포트A 3번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 3번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(3));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin3, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA4 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 4번 비트 출력 값 반환 / 입력하면 포트A 4번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 4번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(4));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin4, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA5 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 5번 비트 출력 값 반환 / 입력하면 포트A 5번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 5번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(5));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin5, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region PORTADATA6 속성 Get / Set (CLR) (포트A)
        /// <summary>
        /// 포트A 6번 비트 출력 값 반환 / 입력하면 포트A 6번 비트에 출력으로 설정되어 있는 값 출력
        /// 출력하려면 포트A의 6번 비트가 출력으로 설정되어 있어야 함
        /// GenerateEventOnChange 속성이 True일 경우만 PORTADATAChanged 이벤트 발생 가능
        /// 입력설정된 포트는 쓰기 값 지정이 불가능
        /// </summary>
        public bool PORTADATA6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool bReturnData = false;

                try
                {
                    bReturnData = Convert.ToBoolean(GetPortABit(6));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                return bReturnData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    SetPortABit((int)SmartGPIO.Pin.Pin6, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion
    }
}
