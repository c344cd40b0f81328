/*
 * Wraps native I2C bus steps from a hardware DLL as a designer component, and lets each native
 * call run only if extracting that DLL at construction succeeded. The constructor stores the
 * extraction result. Initial calls the native Init and then pushes a default acknowledge timeout
 * and speed. The ACKWaitInterval and Speed properties keep their values in fields and forward them
 * to the DLL when it loaded. Start_Signal, Write_Byte, Read_Byte and Stop_Signal each perform one
 * bus step, so the caller builds a transfer by calling them in bus order.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CalnoRixLoader;

namespace CalnoRix
{
    public class SmartIIC : Component
    {
        #region Defined Variable
        #region Defining(Public)

        /// <summary>
        /// I2C ACK/NOACK status define
        /// </summary>
        /// <value>
        /// <code>(ACK,NOACK)</code>
        /// </value>

        public enum ACKSIG : byte
        {
            NOACK = 0,
            ACK,
        }
        #endregion

        #region Dll import define

        /// <summary>
        /// Every import names the same fixed path, so each entry point is resolved from that file
        /// when it is first called.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern void Init();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern void SetACKWaitTimeOut(ulong val);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern void SetSpeed(long speedLoops);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern void StartSignal();

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern void StopSignal();

        /// <summary>
        /// A true argument asks the native side to acknowledge the byte it reads; Read_Byte maps
        /// ACKSIG onto this flag.
        /// </summary>
        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern byte ReadByte(Boolean bACK);

        [DllImport("\\Windows\\IEC1000HWCON.DLL")]
        static private extern bool WriteByte(byte uchData);
        #endregion
        #endregion

        #region Variable
        /// <summary>
        /// Holds the extraction outcome; every public bus method and setter compares it with
        /// Success before using an import, and otherwise does nothing or returns a default.
        /// </summary>
        NativeLoader.LoadResult meLoadResult;
        ulong mdwACKWaitInterval;
        long mlSpeed = 0;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public SmartIIC()
        {
            InitializeComponent();
            try
            {
                // If extraction throws, the exception is discarded and meLoadResult keeps its
                // default value, so construction still completes.
                meLoadResult = NativeLoader.ExtractHardwareDll();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion

        #region Modify Events
        /// <summary>
        /// Initialize I2C
        /// Argument    :   void
        /// </summary>
        public void Initial()
        {
            // Without a successful load nothing here runs, and the cached interval and speed keep
            // their earlier values.
            if (meLoadResult == NativeLoader.LoadResult.Success)
            {
                try
                {
                    // Init runs before the two setters. Initial overwrites any value set earlier
                    // through the properties: a Speed of 50 becomes 0, and the interval becomes
                    // 0x0FFFFFFF.
                    Init();
                    mdwACKWaitInterval = 0x0FFFFFFF;
                    mlSpeed = 0x00;
                    SetACKWaitTimeOut(mdwACKWaitInterval);
                    SetSpeed(mlSpeed);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion

        #region Property Define
        /// <summary>
        /// ACK Wait TimeOut Get/Set
        /// Argument : ulong
        /// </summary>
        public ulong ACKWaitInterval
        {
            get
            {
                return mdwACKWaitInterval;
            }
            set
            {
                // The value is cached even when the DLL did not load, so the getter returns it
                // whether or not the hardware received it.
                mdwACKWaitInterval = value;
                try
                {
                    if (meLoadResult == NativeLoader.LoadResult.Success)
                    {
                        SetACKWaitTimeOut(mdwACKWaitInterval);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// I2C Speed(Loop) Get/Set
        /// Argument : long
        /// </summary>
        public long Speed
        {
            get
            {
                return mlSpeed;
            }
            set
            {
                // As with ACKWaitInterval, the value is cached first and passed to the native
                // speedLoops argument only after a successful load.
                mlSpeed = value;
                try
                {
                    if (meLoadResult == NativeLoader.LoadResult.Success)
                    {
                        SetSpeed(mlSpeed);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }
        #endregion
       
        #region Method Commands
        /// <summary>
        /// I2C Data Read
        /// Argument : ACKSIG [ACK Signal]
        /// Return   : byte   [I2C ReadData]
        /// </summary>
        public byte Read_Byte(ACKSIG eACK)
        {
            // This is returned only when the DLL did not load; a byte that was actually read is
            // returned directly from the branches below.
            byte ret = 0;
            if (meLoadResult == NativeLoader.LoadResult.Success)
            {
                if (eACK == ACKSIG.ACK)
                {
                    return ReadByte(true);
                }
                else
                {
                    return ReadByte(false);
                }
            }
            return ret;
        }

        /// <summary>
        /// I2C Data Write
        /// Argument    :   byte [Address or Data]
        /// Return      :   bool [ACK/NOACK]
        /// </summary>
        public bool Write_Byte(byte uchData)
        {
            if (meLoadResult == NativeLoader.LoadResult.Success)
            {
                return WriteByte(uchData);
            }
            else
            {
                // With no loaded DLL the result reads the same as a missing acknowledgement.
                return false;
            }
        }

        /// <summary>
        /// I2C Stop Signal Control
        /// Argument :   void
        /// </summary>
        public void Stop_Signal()
        {
            // Both Stop_Signal and Start_Signal do nothing when the DLL did not load.
            if (meLoadResult == NativeLoader.LoadResult.Success)
            {
                StopSignal();
            }
        }

        /// <summary>
        /// I2C Start Signal Control
        /// Argument :   void
        /// </summary>
        public void Start_Signal()
        {
            if (meLoadResult == NativeLoader.LoadResult.Success)
            {
                StartSignal();
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Dispose 
        /// Argument :  bool [Input argument dispose only do it any called]
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true; the base class cleanup
            // runs in every case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Program code
        /// <summary>
        /// Creates the container that Dispose later releases; the constructor calls this first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
