/*
 * Wraps four hardware input counters, labelled B2, B1, A1 and A2, each reached through native
 * calls into one hardware library. The constructor asks NativeLoader to put that library in place
 * and turns its result into one INSTALLCODE value, which it hands to all four counter objects.
 * Each counter keeps its own cached port mode, data width and speed, and checks these before it
 * calls the hardware. To read counts, set the mode to Used and pick a width, and handle
 * CheckSumErrorException on counter and encoder reads. Most other failures are swallowed or become
 * a zero result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CalnoRixLoader;
namespace CalnoRix
{
	/// <summary>
	/// The counters live as nested classes. This outer component only builds them and hands them
	/// out, and it owns only a designer-style container.
	/// </summary>
	public class SmartInputCounter : Component
	{
		/// <summary>
		/// Holds the designer container, which is the only thing Dispose releases; the four counter
		/// objects hold no handles to free.
		/// </summary>
		private IContainer components;
		private CInputCounterB1 inputCounterB1;
		private CInputCounterB2 inputCounterB2;
		private CInputCounterA1 inputCounterA1;
		private CInputCounterA2 inputCounterA2;

		public SmartInputCounter()
		{
			this.InitializeComponent();
			// Only a Success load result gives SUCCESS; anything else becomes CERTIFYERROR, so
			// DLLINSTALLERROR is never chosen here. The one value is shared by all four counters,
			// and only their CounterPin getters check it.
			INSTALLCODE installCode = NativeLoader.ExtractHardwareDll() == NativeLoader.LoadResult.Success ? INSTALLCODE.SUCCESS : INSTALLCODE.CERTIFYERROR;
			this.inputCounterA1 = new CInputCounterA1(installCode);
			this.inputCounterA2 = new CInputCounterA2(installCode);
			this.inputCounterB1 = new CInputCounterB1(installCode);
			this.inputCounterB2 = new CInputCounterB2(installCode);
		}

		/// <summary>
		/// Releases the container only when called from Dispose() rather than from a finalizer,
		/// then lets Component finish its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
		}

		/// <summary>
		/// Returns the one instance built in the constructor, so every caller shares that counter's
		/// cached mode, width and speed.
		/// </summary>
		public CInputCounterB1 InputCounterB1
		{
			get
			{
				return this.inputCounterB1;
			}
		}

		public CInputCounterB2 InputCounterB2
		{
			get
			{
				return this.inputCounterB2;
			}
		}

		public CInputCounterA1 InputCounterA1
		{
			get
			{
				return this.inputCounterA1;
			}
		}

		public CInputCounterA2 InputCounterA2
		{
			get
			{
				return this.inputCounterA2;
			}
		}

		/// <summary>
		/// Thrown by the CounterPin and EncoderCounterCh1 getters when a native read returns false.
		/// None of the getters catch it, so callers polling counters must handle it.
		/// </summary>
		public class CheckSumErrorException : Exception
		{
			public CheckSumErrorException()
			{
			}
			public CheckSumErrorException(string message) : base(message)
			{
			}
			public CheckSumErrorException(string message, Exception inner) : base(message, inner)
			{
			}
		}
		/// <summary>
		/// The values 1 and 2 match the integers each CounterDataWidth setter passes to the native
		/// width call. The default 0 matches neither, so a counter whose width was never set takes
		/// the 64-bit read path.
		/// </summary>
		public enum DATAWIDTH
		{
			_32BIT = 1,
			_64BIT
		}
		/// <summary>
		/// Byte-backed; a counter treats any value other than SUCCESS (3) as a reason to return 0
		/// from its counter reads.
		/// </summary>
		public enum INSTALLCODE : byte
		{
			SUCCESS = 3,
			DLLINSTALLERROR = 1,
			CERTIFYERROR
		}
		/// <summary>
		/// Cast to int for the native SetMode call and cast back from GetMode, so values that
		/// GetMode returns outside 1 and 2 pass through unchecked. A fresh counter holds 0, which
		/// is neither member.
		/// </summary>
		public enum PORTMODES
		{
			Used = 1,
			NotUsed
		}
		/// <summary>
		/// Drives the B2 unit. All state lives in the four fields below, and every hardware action
		/// goes through the static native entry points declared here.
		/// </summary>
		public class CInputCounterB2
		{
			/// <summary>
			/// Set once by the constructor and compared only against SUCCESS in CounterPin1 and
			/// CounterPin2.
			/// </summary>
			private INSTALLCODE installCode;
			/// <summary>
			/// Stays 0 until an Initialize overload stores a value; the PortMode setter replays
			/// whatever is stored here.
			/// </summary>
			private int speed;
			/// <summary>
			/// Cached mode that gates most operations. It starts at 0, so the getter still queries
			/// the hardware while reads that need Used return 0 or false.
			/// </summary>
			private PORTMODES portMode;
			/// <summary>
			/// Kept locally and pushed to the hardware by the setter. The read getters choose
			/// between the 32-bit and 64-bit native calls from this cached value, not from the
			/// device.
			/// </summary>
			private DATAWIDTH dataWidth;

			/// <summary>
			/// Internal, so only the outer component creates counters, always with the shared
			/// install result.
			/// </summary>
			internal CInputCounterB2(INSTALLCODE installCode)
			{
				this.installCode = installCode;
			}

			/// <summary>
			/// Each entry point is bound by absolute path. SetLastError keeps the native error code
			/// for Marshal.GetLastWin32Error after each call.
			/// </summary>
			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB2_Firmware();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_SetMode(int byMode);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB2_GetMode();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_ReadCounter32(int iPort, ref uint dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_ReadCounter64(int iPort, ref ulong ldwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB2_ResetCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB2_PauseCounter(int iPort, int ucPause);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB2_ReadPinStatus(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_ReadEncoderCounter(int iPort, ref int dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB2_ResetEncoderCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB2_SetCounterDataWidth(int iWidth);

			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// Once the cache holds NotUsed, the hardware is not asked again until the
						// setter changes the mode.
						if (this.portMode != PORTMODES.NotUsed)
						{
							// Refreshes the cache from the device, so a later gated call sees the
							// device's mode rather than the last value set.
							this.portMode = (PORTMODES)InputCounterB2_GetMode();
						}
						else
						{
							this.portMode = PORTMODES.NotUsed;
						}
					}
					catch (Exception)
					{
					}
					return this.portMode;
				}
				set
				{
					try
					{
						// The new mode is cached before any native call, so it stays recorded even
						// if the calls below fail or throw.
						this.portMode = value;
						if (this.portMode != PORTMODES.NotUsed)
						{
							// Re-runs the native initialisation with the stored speed before the
							// mode is applied. If no Initialize call came first, this passes 0.
							this.Initialize(this.speed);
							InputCounterB2_SetMode((int)this.portMode);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// The getter returns only the cached width. The setter caches the new width first and
			/// then tries to apply it to the hardware.
			/// </summary>
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return this.dataWidth;
				}
				set
				{
					try
					{
						this.dataWidth = value;
						if (this.dataWidth == DATAWIDTH._32BIT)
						{
							// With a mode of NotUsed, the width is only cached, and the hardware
							// is not told. A native false return shows a message box and leaves
							// the cached width changed anyway.
							if (this.portMode != PORTMODES.NotUsed && !InputCounterB2_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter Data Width Change Fail!!!");
							}
						}
						else if (this.portMode != PORTMODES.NotUsed && !InputCounterB2_SetCounterDataWidth(2))
						{
							MessageBox.Show("Counter Data Width Change Fail!!!");
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Uses a default speed of 10 and stores it, so later mode changes re-initialise at 10.
			/// </summary>
			public bool Initialize()
			{
				this.speed = 10;
				return InputCounterB2_Initial(this.speed);
			}

			/// <summary>
			/// Stores the caller's speed before initialising, so the PortMode setter reuses it even
			/// if this call returns false.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				this.speed = iSpeed;
				return InputCounterB2_Initial(iSpeed);
			}

			/// <summary>
			/// Returns 0 without a native call when the mode is NotUsed. Otherwise it returns
			/// whatever the native call reports.
			/// </summary>
			public int GetFirmwareVersion()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					return InputCounterB2_Firmware();
				}
				return 0;
			}

			/// <summary>
			/// Silently does nothing when the mode is NotUsed. In every other mode, including the
			/// initial 0, the reset goes to pin 1.
			/// </summary>
			public void ResetCounterPin1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB2_ResetCounter(1);
				}
			}

			public void ResetCounterPin2()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB2_ResetCounter(2);
				}
			}

			/// <summary>
			/// Channel 1 is the only encoder channel this class exposes.
			/// </summary>
			public void ResetEncoderCounterCh1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB2_ResetEncoderCounter(1);
				}
			}

			/// <summary>
			/// The pause and run calls do not check the port mode; the second argument is 1 to
			/// pause and 0 to run.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterB2_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterB2_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterB2_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterB2_PauseCounter(2, 0);
			}

			/// <summary>
			/// True only when the mode is exactly Used and the native status for pin 1 is 1. Any
			/// other status value, mode or exception yields false.
			/// </summary>
			public bool StatusCounterPin1
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB2_ReadPinStatus(1) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB2_ReadPinStatus(2) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			/// <summary>
			/// Checks run in order: install result, then mode Used, then the cached width. Any
			/// earlier failure returns 0 with no native call.
			/// </summary>
			public ulong CounterPin1
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					// In 32-bit mode the uint result is widened to ulong. For example, 4294967295
					// comes back as 4294967295, not as a wrapped value.
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterB2_ReadCounter32(1, ref counter32))
						{
							return counter32;
						}
						// No try block surrounds this getter, so the checksum exception, and any
						// exception thrown by the native call, goes straight to the caller.
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					// Every width other than _32BIT, including the unset 0, reads through the
					// 64-bit call.
					if (InputCounterB2_ReadCounter64(1, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			public ulong CounterPin2
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterB2_ReadCounter32(2, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterB2_ReadCounter64(2, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			/// <summary>
			/// Unlike CounterPin1, this does not check installCode. Only the Used mode gates the
			/// native read.
			/// </summary>
			public long EncoderCounterCh1
			{
				get
				{
					long result;
					try
					{
						int encoderCounter = 0;
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB2_ReadEncoderCounter(1, ref encoderCounter))
							{
								// The int is widened to long, so a negative encoder count such as
								// -5 comes back as -5.
								return encoderCounter;
							}
							throw new CheckSumErrorException("Encoder Counter CheckSum Error");
						}
						// Reached only when the mode is not Used; it yields the initial 0 without
						// touching the hardware.
						result = encoderCounter;
					}
					catch (Exception ex) when (!(ex is CheckSumErrorException))
					{
						// The exception filter lets CheckSumErrorException pass to the caller,
						// while any other exception, such as a native call failure, becomes 0.
						result = 0L;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Drives the B1 unit through its own native entry points, with the same state fields and
		/// gating rules as the B2 counter.
		/// </summary>
		public class CInputCounterB1
		{
			private INSTALLCODE installCode;
			private int speed;
			/// <summary>
			/// Shared by the PortMode setter and both Initialize overloads. It is 0 until one of
			/// those overloads runs.
			/// </summary>
			private PORTMODES portMode;
			private DATAWIDTH dataWidth;

			internal CInputCounterB1(INSTALLCODE installCode)
			{
				this.installCode = installCode;
			}

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB1_Firmware();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_SetMode(int byMode);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB1_GetMode();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_ReadCounter32(int iPort, ref uint dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_ReadCounter64(int iPort, ref ulong ldwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB1_ResetCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB1_PauseCounter(int iPort, int ucPause);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterB1_ReadPinStatus(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_ReadEncoderCounter(int iPort, ref int dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterB1_ResetEncoderCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterB1_SetCounterDataWidth(int iWidth);

			/// <summary>
			/// The getter caches whatever GetMode returns. Exceptions from the native calls are
			/// swallowed, leaving the previous cached mode in place.
			/// </summary>
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						if (this.portMode != PORTMODES.NotUsed)
						{
							this.portMode = (PORTMODES)InputCounterB1_GetMode();
						}
						else
						{
							this.portMode = PORTMODES.NotUsed;
						}
					}
					catch (Exception)
					{
					}
					return this.portMode;
				}
				set
				{
					try
					{
						this.portMode = value;
						if (this.portMode != PORTMODES.NotUsed)
						{
							// The initialise call comes before SetMode, so the device is set up
							// again before the mode is applied. Neither native return value is
							// checked.
							this.Initialize(this.speed);
							InputCounterB1_SetMode((int)this.portMode);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Width 1 is sent for _32BIT and 2 for any other value, but only while the mode is not
			/// NotUsed. A refused change raises a message box on the calling thread.
			/// </summary>
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return this.dataWidth;
				}
				set
				{
					try
					{
						this.dataWidth = value;
						if (this.dataWidth == DATAWIDTH._32BIT)
						{
							if (this.portMode != PORTMODES.NotUsed && !InputCounterB1_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter Data Width Change Fail!!!");
							}
						}
						else if (this.portMode != PORTMODES.NotUsed && !InputCounterB1_SetCounterDataWidth(2))
						{
							MessageBox.Show("Counter Data Width Change Fail!!!");
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Default-speed initialisation (10). Call this or the other overload before setting
			/// PortMode so a real speed is replayed.
			/// </summary>
			public bool Initialize()
			{
				this.speed = 10;
				return InputCounterB1_Initial(this.speed);
			}

			public bool Initialize(int iSpeed)
			{
				this.speed = iSpeed;
				return InputCounterB1_Initial(iSpeed);
			}

			public int GetFirmwareVersion()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					return InputCounterB1_Firmware();
				}
				return 0;
			}

			public void ResetCounterPin1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB1_ResetCounter(1);
				}
			}

			public void ResetCounterPin2()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB1_ResetCounter(2);
				}
			}

			public void ResetEncoderCounterCh1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterB1_ResetEncoderCounter(1);
				}
			}

			/// <summary>
			/// Sends the pause flag regardless of the cached mode or install result.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterB1_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterB1_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterB1_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterB1_PauseCounter(2, 0);
			}

			/// <summary>
			/// Returns true only for a native status of exactly 1 in Used mode.
			/// </summary>
			public bool StatusCounterPin1
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB1_ReadPinStatus(1) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB1_ReadPinStatus(2) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			/// <summary>
			/// Returns 0 when the install failed or the mode is not Used. These zeros look the same
			/// as a real count of 0.
			/// </summary>
			public ulong CounterPin1
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					// Only an explicit _32BIT setting uses the 32-bit read; a count of 123 read
					// that way is returned as 123 in a ulong.
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterB1_ReadCounter32(1, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterB1_ReadCounter64(1, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			public ulong CounterPin2
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterB1_ReadCounter32(2, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterB1_ReadCounter64(2, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			/// <summary>
			/// Reads encoder channel 1 as a signed int widened to long. It returns 0 outside Used
			/// mode or on a non-checksum failure.
			/// </summary>
			public long EncoderCounterCh1
			{
				get
				{
					long result;
					try
					{
						int encoderCounter = 0;
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterB1_ReadEncoderCounter(1, ref encoderCounter))
							{
								return encoderCounter;
							}
							throw new CheckSumErrorException("Encoder Counter CheckSum Error");
						}
						result = encoderCounter;
					}
					catch (Exception ex) when (!(ex is CheckSumErrorException))
					{
						// Only reached for exceptions other than CheckSumErrorException, which the
						// filter lets escape.
						result = 0L;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Drives the A1 unit through its own native entry points, following the same rules as the
		/// other counters.
		/// </summary>
		public class CInputCounterA1
		{
			private INSTALLCODE installCode;
			private int speed;
			/// <summary>
			/// Cached mode. Used allows reads, NotUsed blocks most calls, and the initial 0 allows
			/// resets and firmware queries but not reads.
			/// </summary>
			private PORTMODES portMode;
			private DATAWIDTH dataWidth;

			internal CInputCounterA1(INSTALLCODE installCode)
			{
				this.installCode = installCode;
			}

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA1_Firmware();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_SetMode(int byMode);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA1_GetMode();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_ReadCounter32(int iPort, ref uint dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_ReadCounter64(int iPort, ref ulong ldwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA1_ResetCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA1_PauseCounter(int iPort, int ucPause);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA1_ReadPinStatus(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_ReadEncoderCounter(int iPort, ref int dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA1_ResetEncoderCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA1_SetCounterDataWidth(int iWidth);

			/// <summary>
			/// Setting NotUsed only updates the cache. The device is not told, so it keeps its last
			/// hardware mode.
			/// </summary>
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						// This branch also runs for the initial 0, so the first get asks the
						// device for its mode.
						if (this.portMode != PORTMODES.NotUsed)
						{
							this.portMode = (PORTMODES)InputCounterA1_GetMode();
						}
						else
						{
							this.portMode = PORTMODES.NotUsed;
						}
					}
					catch (Exception)
					{
					}
					return this.portMode;
				}
				set
				{
					try
					{
						this.portMode = value;
						if (this.portMode != PORTMODES.NotUsed)
						{
							// Replays the speed from the last Initialize call, or 0 if none has
							// run, before sending the mode.
							this.Initialize(this.speed);
							InputCounterA1_SetMode((int)this.portMode);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Changing the width while the mode is NotUsed only updates the cache. The device is
			/// not updated later when the mode becomes Used, so set the width again after that.
			/// </summary>
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return this.dataWidth;
				}
				set
				{
					try
					{
						this.dataWidth = value;
						if (this.dataWidth == DATAWIDTH._32BIT)
						{
							if (this.portMode != PORTMODES.NotUsed && !InputCounterA1_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter Data Width Change Fail!!!");
							}
						}
						else if (this.portMode != PORTMODES.NotUsed && !InputCounterA1_SetCounterDataWidth(2))
						{
							MessageBox.Show("Counter Data Width Change Fail!!!");
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Fixed default speed of 10, passed to the native initialise and kept for mode
			/// changes.
			/// </summary>
			public bool Initialize()
			{
				this.speed = 10;
				return InputCounterA1_Initial(this.speed);
			}

			public bool Initialize(int iSpeed)
			{
				this.speed = iSpeed;
				return InputCounterA1_Initial(iSpeed);
			}

			/// <summary>
			/// A result of 0 may mean the port is marked NotUsed, since no native call is made
			/// then.
			/// </summary>
			public int GetFirmwareVersion()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					return InputCounterA1_Firmware();
				}
				return 0;
			}

			public void ResetCounterPin1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA1_ResetCounter(1);
				}
			}

			public void ResetCounterPin2()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA1_ResetCounter(2);
				}
			}

			/// <summary>
			/// Gated like the pin resets: skipped only when the mode is NotUsed.
			/// </summary>
			public void ResetEncoderCounterCh1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA1_ResetEncoderCounter(1);
				}
			}

			/// <summary>
			/// The pin number goes first and the flag second; 1 halts counting on pin 1 and 0
			/// resumes it.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterA1_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterA1_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterA1_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterA1_PauseCounter(2, 0);
			}

			/// <summary>
			/// Any native status other than 1, such as 0 or 2, reads as false, as does every mode
			/// except Used.
			/// </summary>
			public bool StatusCounterPin1
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA1_ReadPinStatus(1) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA1_ReadPinStatus(2) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			/// <summary>
			/// Pin 1 count. It throws CheckSumErrorException when the native read reports failure,
			/// and it returns 0 in the gated cases.
			/// </summary>
			public ulong CounterPin1
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					// The install result is checked first, so with CERTIFYERROR no native counter
					// read is made, whatever the mode.
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					// The width choice follows only the cached field, so it assumes the device was
					// set to the same width through CounterDataWidth.
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterA1_ReadCounter32(1, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterA1_ReadCounter64(1, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			public ulong CounterPin2
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterA1_ReadCounter32(2, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterA1_ReadCounter64(2, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			/// <summary>
			/// The encoder read needs Used mode but not a successful install result. A false native
			/// result becomes CheckSumErrorException.
			/// </summary>
			public long EncoderCounterCh1
			{
				get
				{
					long result;
					try
					{
						int encoderCounter = 0;
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA1_ReadEncoderCounter(1, ref encoderCounter))
							{
								return encoderCounter;
							}
							throw new CheckSumErrorException("Encoder Counter CheckSum Error");
						}
						result = encoderCounter;
					}
					catch (Exception ex) when (!(ex is CheckSumErrorException))
					{
						// Turns any failure other than a checksum failure into 0, so callers
						// cannot tell it apart from an idle encoder.
						result = 0L;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Drives the A2 unit through its own native entry points, the last of the four counters
		/// the outer component builds.
		/// </summary>
		public class CInputCounterA2
		{
			private INSTALLCODE installCode;
			private int speed;
			/// <summary>
			/// Read by every gated member. It changes only through the PortMode setter or the
			/// getter's refresh from the device.
			/// </summary>
			private PORTMODES portMode;
			private DATAWIDTH dataWidth;

			internal CInputCounterA2(INSTALLCODE installCode)
			{
				this.installCode = installCode;
			}

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_Initial(int iSpeed);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA2_Firmware();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_SetMode(int byMode);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA2_GetMode();

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_ReadCounter32(int iPort, ref uint dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_ReadCounter64(int iPort, ref ulong ldwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA2_ResetCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA2_PauseCounter(int iPort, int ucPause);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern int InputCounterA2_ReadPinStatus(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_ReadEncoderCounter(int iPort, ref int dwCounter);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern void InputCounterA2_ResetEncoderCounter(int iPort);

			[DllImport("\\Windows\\IEC1000HWCON.DLL", SetLastError = true)]
			private static extern bool InputCounterA2_SetCounterDataWidth(int iWidth);

			/// <summary>
			/// Each read of this property may call the device, because the getter refreshes the
			/// cache unless it holds NotUsed.
			/// </summary>
			public PORTMODES PortMode
			{
				get
				{
					try
					{
						if (this.portMode != PORTMODES.NotUsed)
						{
							this.portMode = (PORTMODES)InputCounterA2_GetMode();
						}
						else
						{
							this.portMode = PORTMODES.NotUsed;
						}
					}
					catch (Exception)
					{
					}
					return this.portMode;
				}
				set
				{
					try
					{
						// Storing first means the gated methods follow the new mode even if the
						// native initialise or SetMode call throws and is swallowed.
						this.portMode = value;
						if (this.portMode != PORTMODES.NotUsed)
						{
							this.Initialize(this.speed);
							InputCounterA2_SetMode((int)this.portMode);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// The integer sent to the device is 1 for _32BIT and 2 for everything else, including
			/// values outside the enum.
			/// </summary>
			public DATAWIDTH CounterDataWidth
			{
				get
				{
					return this.dataWidth;
				}
				set
				{
					try
					{
						this.dataWidth = value;
						if (this.dataWidth == DATAWIDTH._32BIT)
						{
							// A false return shows "Counter Data Width Change Fail!!!" but does
							// not undo the cached width, so later reads may pick a width the
							// device does not use.
							if (this.portMode != PORTMODES.NotUsed && !InputCounterA2_SetCounterDataWidth(1))
							{
								MessageBox.Show("Counter Data Width Change Fail!!!");
							}
						}
						else if (this.portMode != PORTMODES.NotUsed && !InputCounterA2_SetCounterDataWidth(2))
						{
							MessageBox.Show("Counter Data Width Change Fail!!!");
						}
					}
					catch (Exception)
					{
					}
				}
			}

			public bool Initialize()
			{
				this.speed = 10;
				return InputCounterA2_Initial(this.speed);
			}

			/// <summary>
			/// The given speed is stored even if the native call fails, and the PortMode setter
			/// reuses it.
			/// </summary>
			public bool Initialize(int iSpeed)
			{
				this.speed = iSpeed;
				return InputCounterA2_Initial(iSpeed);
			}

			/// <summary>
			/// Calls the native firmware query unless the cached mode is NotUsed. Otherwise it
			/// returns 0.
			/// </summary>
			public int GetFirmwareVersion()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					return InputCounterA2_Firmware();
				}
				return 0;
			}

			public void ResetCounterPin1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA2_ResetCounter(1);
				}
			}

			public void ResetCounterPin2()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA2_ResetCounter(2);
				}
			}

			public void ResetEncoderCounterCh1()
			{
				if (this.portMode != PORTMODES.NotUsed)
				{
					InputCounterA2_ResetEncoderCounter(1);
				}
			}

			/// <summary>
			/// Like the other pause and run calls, this one reaches the device whatever the mode
			/// is.
			/// </summary>
			public void PauseCounterPin1()
			{
				InputCounterA2_PauseCounter(1, 1);
			}

			public void RunCounterPin1()
			{
				InputCounterA2_PauseCounter(1, 0);
			}

			public void PauseCounterPin2()
			{
				InputCounterA2_PauseCounter(2, 1);
			}

			public void RunCounterPin2()
			{
				InputCounterA2_PauseCounter(2, 0);
			}

			/// <summary>
			/// False in every case except Used mode with a native status of 1. Exceptions are
			/// caught and read as false.
			/// </summary>
			public bool StatusCounterPin1
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA2_ReadPinStatus(1) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			public bool StatusCounterPin2
			{
				get
				{
					bool result;
					try
					{
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA2_ReadPinStatus(2) == 1)
							{
								return true;
							}
						}
						result = false;
					}
					catch (Exception)
					{
						result = false;
					}
					return result;
				}
			}

			/// <summary>
			/// Pin 1 count for A2. Callers must catch CheckSumErrorException, and exceptions from
			/// the native call also come through unwrapped.
			/// </summary>
			public ulong CounterPin1
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					// Any install result other than SUCCESS (3), such as CERTIFYERROR (2),
					// short-circuits to 0.
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterA2_ReadCounter32(1, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterA2_ReadCounter64(1, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			/// <summary>
			/// Same checks for pin 2: install result, then Used mode, then the cached width picks
			/// the 32-bit or 64-bit native read.
			/// </summary>
			public ulong CounterPin2
			{
				get
				{
					uint counter32 = 0u;
					ulong counter64 = 0uL;
					if (this.installCode != INSTALLCODE.SUCCESS)
					{
						return 0uL;
					}
					if (this.portMode != PORTMODES.Used)
					{
						return 0uL;
					}
					if (this.dataWidth == DATAWIDTH._32BIT)
					{
						if (InputCounterA2_ReadCounter32(2, ref counter32))
						{
							return counter32;
						}
						throw new CheckSumErrorException("Counter CheckSum Error");
					}
					if (InputCounterA2_ReadCounter64(2, ref counter64))
					{
						return counter64;
					}
					throw new CheckSumErrorException("Counter CheckSum Error");
				}
			}

			/// <summary>
			/// Signed encoder count for channel 1, widened from int; a reading of -2147483648 stays
			/// -2147483648 as a long.
			/// </summary>
			public long EncoderCounterCh1
			{
				get
				{
					long result;
					try
					{
						int encoderCounter = 0;
						if (this.portMode == PORTMODES.Used)
						{
							if (InputCounterA2_ReadEncoderCounter(1, ref encoderCounter))
							{
								return encoderCounter;
							}
							throw new CheckSumErrorException("Encoder Counter CheckSum Error");
						}
						result = encoderCounter;
					}
					catch (Exception ex) when (!(ex is CheckSumErrorException))
					{
						// Only non-checksum exceptions land here. Checksum failures still reach
						// the caller through the filter.
						result = 0L;
					}
					return result;
				}
			}
		}
	}
}
