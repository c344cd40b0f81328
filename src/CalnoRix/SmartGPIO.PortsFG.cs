/*
 * Exposes the direction of port F pins 4–7 and of all eight port G pins, plus whole-port and
 * per-pin data properties for port F and for port G bits 0–3. Each direction setter first stores
 * the pin's field. Only when loadResult is not Success does it then rebuild the port's eight-bit
 * direction mask from all eight pin fields (bit n is 1 for OUTPUT) and assign it to the port's
 * mask property. It then passes the bit number and a 0/1 direction to the native per-bit config
 * call. Data properties forward straight to the port read and write calls and cache nothing. Every
 * accessor catches and discards any exception, so getters fall back to 0 or false and setters
 * return silently.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CalnoRixLoader;

namespace CalnoRix
{
	/// <summary>
	/// GPIO wrapper class.
	/// </summary>
	public partial class SmartGPIO : Component
	{

		/// <summary>
		/// Direction of port F bit 4; the getter returns the stored field, not a value read back
		/// from the board.
		/// </summary>
		public PORTDIRS PORTFDIR4
		{
			// NoInlining keeps the JIT from inlining this accessor into its callers.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portFPin4Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The field is written first, so if a later step throws, the getter still
					// reports the new direction.
					portFPin4Direction = value;
					// The whole-port mask is rebuilt only when the native library load did not
					// return Success; on success only the per-bit call below runs.
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						// Bit n is 1 when pin n is not INPUT. Example: pins 7 and 4 OUTPUT and the
						// rest INPUT give 0x80 | 0x10 = 0x90 (144), which is assigned through the
						// PORTFDIRS setter.
						PORTFDIRS = (portFPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portFPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portFPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portFPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portFPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portFPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portFPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portFPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					// Casting the byte-backed enum gives 0 for INPUT and 1 for OUTPUT, the same
					// encoding as the mask bits.
					SetPortFBitCfg(4, (int)portFPin4Direction);
				}
				catch (Exception x)
				{
					// ToString's result is dropped, so the exception is swallowed and the setter
					// returns as if it had succeeded.
					x.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 5 direction, set in the same order as PORTFDIR4: field, optional mask rebuild, then
		/// per-bit call.
		/// </summary>
		public PORTDIRS PORTFDIR5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portFPin5Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portFPin5Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTFDIRS = (portFPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portFPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portFPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portFPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portFPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portFPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portFPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portFPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					// Convert.ToInt32 on the enum yields the same 0 or 1 as the direct cast used
					// for bits 4 and 6.
					SetPortFBitCfg(5, Convert.ToInt32(portFPin5Direction));
				}
				catch (Exception x)
				{
					x.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 6 direction; same steps as bit 4.
		/// </summary>
		public PORTDIRS PORTFDIR6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portFPin6Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portFPin6Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						// Example: with only pin 6 OUTPUT, the rebuilt mask is 1 << 6 = 0x40 (64).
						PORTFDIRS = (portFPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portFPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portFPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portFPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portFPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portFPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portFPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portFPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortFBitCfg(6, (int)portFPin6Direction);
				}
				catch (Exception x)
				{
					x.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 7 direction, the top bit of port F's eight-bit mask.
		/// </summary>
		public PORTDIRS PORTFDIR7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portFPin7Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portFPin7Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTFDIRS = (portFPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portFPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portFPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portFPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portFPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portFPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portFPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portFPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					// Sends bit number 7 and the 0/1 direction to the native per-bit
					// configuration.
					SetPortFBitCfg(7, Convert.ToInt32(portFPin7Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// All eight port F data bits as one integer; every get reads the port again, and nothing
		/// is cached.
		/// </summary>
		public int PORTFDATAS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = 0;
				try
				{
					// WatchLoop takes GetPortFData as a Func<byte>, so the value read here lies in
					// 0–255.
					result = GetPortFData();
				}
				catch (Exception e)
				{
					e.ToString();
				}

				// If the read threw, 0 is returned, which looks the same as all pins low.
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The value is handed on unchanged; no masking to eight bits happens here.
					SetPortFData(value);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}

		}

		#region port f

		/// <summary>
		/// Port F bit 0 as a bool: any nonzero result from GetPortFBit reads as true.
		/// </summary>
		public bool PORTFDATA0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(0));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				// false is also the result of a failed read, so it cannot be told apart from a low
				// pin.
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Convert.ToInt32 turns true into 1 and false into 0 for the per-bit write.
					SetPortFBit(0, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 1 of port F, with the same read and write rules as PORTFDATA0.
		/// </summary>
		public bool PORTFDATA1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(1));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(1, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 2 of port F; reads map nonzero to true, and writes send 1 or 0.
		/// </summary>
		public bool PORTFDATA2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(2));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(2, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 3 of port F, read and written through the per-bit calls.
		/// </summary>
		public bool PORTFDATA3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(3));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(3, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 4 of port F; a throwing read or write is swallowed like the others.
		/// </summary>
		public bool PORTFDATA4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(4));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(4, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 5 of port F, same pattern.
		/// </summary>
		public bool PORTFDATA5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(5));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(5, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 6 of port F, same pattern.
		/// </summary>
		public bool PORTFDATA6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(6));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(6, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 7 of port F, the highest data bit.
		/// </summary>
		public bool PORTFDATA7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortFBit(7));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortFBit(7, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		#endregion

		#region port g
		/// <summary>
		/// Port G's whole direction mask; the getter returns the last value stored, not one read
		/// from the board.
		/// </summary>
		public int PORTGDIRS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGDirections; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Stored before SetPortGCfg, so a throwing native call still leaves the new
					// mask in the field.
					portGDirections = value;
					SetPortGCfg(value);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}

		/// <summary>
		/// Port G bit 0 direction; stores the field, may rebuild the mask, then sends the per-bit
		/// config.
		/// </summary>
		public PORTDIRS PORTGDIR0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin0Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin0Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						// This assignment runs the PORTGDIRS setter above, so on this path
						// SetPortGCfg receives the whole mask before SetPortGBitCfg sends bit 0
						// alone. Example: pins 0 and 2 OUTPUT give 0x01 | 0x04 = 0x05.
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					// Convert.ToInt32 on the enum gives 0 for INPUT and 1 for OUTPUT.
					SetPortGBitCfg(0, Convert.ToInt32(portGPin0Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 1 direction, same steps as PORTGDIR0.
		/// </summary>
		public PORTDIRS PORTGDIR1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin1Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin1Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(1, Convert.ToInt32(portGPin1Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 2 direction, same steps.
		/// </summary>
		public PORTDIRS PORTGDIR2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin2Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin2Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(2, Convert.ToInt32(portGPin2Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 3 direction, same steps.
		/// </summary>
		public PORTDIRS PORTGDIR3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin3Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin3Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(3, Convert.ToInt32(portGPin3Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 4 direction; after any mask rebuild, bit 4 is sent on its own through
		/// SetPortGBitCfg.
		/// </summary>
		public PORTDIRS PORTGDIR4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin4Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin4Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(4, Convert.ToInt32(portGPin4Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 5 direction, same steps.
		/// </summary>
		public PORTDIRS PORTGDIR5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin5Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin5Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(5, Convert.ToInt32(portGPin5Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 6 direction, same steps.
		/// </summary>
		public PORTDIRS PORTGDIR6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin6Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin6Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(6, Convert.ToInt32(portGPin6Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 7 direction, the top bit of port G's mask; with every other pin INPUT, making this
		/// pin OUTPUT gives 0x80 (128).
		/// </summary>
		public PORTDIRS PORTGDIR7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return portGPin7Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					portGPin7Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success)
					{
						PORTGDIRS = (portGPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7 | (portGPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6 | (portGPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5 | (portGPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4 | (portGPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3 | (portGPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2 | (portGPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1 | (portGPin0Direction == PORTDIRS.INPUT ? 0 : 1);
					}
					SetPortGBitCfg(7, Convert.ToInt32(portGPin7Direction));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// All port G data bits as one integer, read fresh on each get.
		/// </summary>
		public int PORTGDATAS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = 0;
				try
				{
					result = GetPortGData();
				}
				catch (Exception e)
				{
					e.ToString();
				}

				// 0 when GetPortGData threw.
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Passed straight to SetPortGData with no masking.
					SetPortGData(value);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}

		}

		/// <summary>
		/// Port G bit 0; nonzero reads as true, and a failed read returns false.
		/// </summary>
		public bool PORTGDATA0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortGBit(0));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Writes 1 for true and 0 for false.
					SetPortGBit(0, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 1 of port G, same pattern as PORTGDATA0.
		/// </summary>
		public bool PORTGDATA1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortGBit(1));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortGBit(1, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 2 of port G, same pattern as PORTGDATA0.
		/// </summary>
		public bool PORTGDATA2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortGBit(2));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortGBit(2, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		/// <summary>
		/// Bit 3 of port G, same pattern as PORTGDATA0.
		/// </summary>
		public bool PORTGDATA3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result = false;
				try
				{
					result = Convert.ToBoolean(GetPortGBit(3));
				}
				catch (Exception e)
				{
					e.ToString();
				}

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortGBit(3, Convert.ToInt32(value));
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}
		}
		#endregion
	}
}
