/*
 * Exposes port D bits 6 and 7, port E, and port F pins 0 to 3 of an I/O device as component
 * properties for whole-port direction, per-pin direction, whole-port data and single-bit data.
 * Each per-pin direction setter stores its field and, when loadResult is not Success, packs all
 * eight pin fields of that port into the whole-port direction property. That property caches the
 * packed value and sends it to the port's configuration method. Last, the setter sends the single
 * pin's direction to the port's bit-configuration method. Direction getters return cached fields
 * only, while data accessors hold no state and call the device every time. Every accessor swallows
 * exceptions, so a failed read yields 0 or false.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CalnoRixLoader;

namespace CalnoRix
{
	
	public partial class SmartGPIO : System.ComponentModel.Component
	{

		/// <summary>
		/// Bit 6 of port D as a bool, read through GetPortDBit and written through SetPortDBit with
		/// the bit index, on every access and without caching.
		/// </summary>
		public bool PORTDDATA6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					// Convert.ToBoolean maps any nonzero result to true, so a returned 1 or 2 both
					// read as true and only 0 reads as false.
					result = System.Convert.ToBoolean(GetPortDBit(6));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					// The exception text is discarded, and a failed read returns false, which
					// looks the same as a pin that reads low.
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Convert.ToInt32 on a bool gives exactly 1 for true and 0 for false, sent
					// together with bit index 6.
					SetPortDBit(6, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 7 of port D, the highest pin, using the same read and write path as bit 6.
		/// </summary>
		public bool PORTDDATA7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortDBit(7));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortDBit(7, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Whole-port direction for port E. The getter returns the cached portEDirections and never
		/// queries the device, so it shows the last value assigned here.
		/// </summary>
		public int PORTEDIRS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEDirections;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The field is stored before the device call, so the getter reports the new
					// value even when SetPortECfg throws and the exception is swallowed.
					this.portEDirections = value;
					// Receives the full int with no masking. When a per-pin setter calls this,
					// only bits 0 to 7 can be set, so the largest packed value is 255.
					SetPortECfg(value);
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Direction of port E pin 0, cached in portEPin0Direction. Setting it can make two device
		/// calls: SetPortECfg through PORTEDIRS, then SetPortEBitCfg for this bit.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin0Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The field must be updated before the packing below, because the packing
					// reads all eight fields and would otherwise carry this pin's previous
					// direction.
					this.portEPin0Direction = value;
					// When loadResult is Success this step is skipped, and PORTEDIRS and
					// portEDirections keep their old contents.
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						// Pin n sets bit n to 1 whenever its direction is not INPUT. Example: pins
						// 0 and 3 not INPUT and the rest INPUT gives 1 + 8 = 9. The assignment
						// goes through the PORTEDIRS setter, so it also calls SetPortECfg.
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					// Runs whether or not the whole-port value was refreshed. Convert.ToInt32
					// passes the enum's underlying integer, which is not reduced to 0 or 1 the way
					// the packed bit is.
					SetPortEBitCfg(0, System.Convert.ToInt32(this.portEPin0Direction));
				}
				catch (System.Exception ex)
				{
					// A failure partway through is swallowed and can leave the field changed while
					// the device was not.
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Same sequence as PORTEDIR0 for pin 1, which contributes bit value 2 to the packed port E
		/// direction when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin1Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin1Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(1, System.Convert.ToInt32(this.portEPin1Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 2 of port E, contributing bit value 4 when not INPUT, then configured through
		/// SetPortEBitCfg with index 2.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin2Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin2Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(2, System.Convert.ToInt32(this.portEPin2Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 3 of port E, contributing bit value 8 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin3Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin3Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(3, System.Convert.ToInt32(this.portEPin3Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 4 of port E, contributing bit value 16 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin4Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin4Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(4, System.Convert.ToInt32(this.portEPin4Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 5 of port E, contributing bit value 32 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin5Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin5Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(5, System.Convert.ToInt32(this.portEPin5Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 6 of port E, contributing bit value 64 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin6Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin6Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(6, System.Convert.ToInt32(this.portEPin6Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 7 of port E is the top bit of the packed value, so with only this pin not INPUT the
		/// whole-port direction becomes 128.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTEDIR7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portEPin7Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portEPin7Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						// Example: with all eight port E pins not INPUT, the packed value is 255.
						// With all of them INPUT, it is 0.
						this.PORTEDIRS = ((this.portEPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portEPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portEPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portEPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portEPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portEPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portEPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portEPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortEBitCfg(7, System.Convert.ToInt32(this.portEPin7Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Whole-port data for port E, read through GetPortEData and written through SetPortEData
		/// on every access. Nothing is cached, so two reads in a row can differ.
		/// </summary>
		public int PORTEDATAS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// result starts at 0, so a failed read returns 0, which looks the same as a port
				// whose pins all read low.
				int result = 0;
				try
				{
					result = GetPortEData();
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The int is passed through unchanged, with no masking to 8 bits here.
					SetPortEData(value);
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 0 of port E as a bool. Reads go through GetPortEBit, and writes go through
		/// SetPortEBit with the bit index and a 1 or 0.
		/// </summary>
		public bool PORTEDATA0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					// Any nonzero value from GetPortEBit reads as true.
					result = System.Convert.ToBoolean(GetPortEBit(0));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					// On any exception the read falls back to false.
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Sends 1 for true and 0 for false, together with bit index 0.
					SetPortEBit(0, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 1 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(1));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(1, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 2 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(2));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(2, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 3 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(3));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(3, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 4 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(4));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(4, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 5 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(5));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(5, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 6 of port E, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(6));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(6, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Bit 7 of port E, the highest pin, following the same read and write path as bit 0.
		/// </summary>
		public bool PORTEDATA7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool result;
				try
				{
					result = System.Convert.ToBoolean(GetPortEBit(7));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
					result = false;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					SetPortEBit(7, System.Convert.ToInt32(value));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Whole-port direction for port F. It works like PORTEDIRS but uses portFDirections and
		/// SetPortFCfg, and the getter returns the cached field without reading the device.
		/// </summary>
		public int PORTFDIRS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portFDirections;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Stored first, so the getter shows the new value even if SetPortFCfg throws.
					this.portFDirections = value;
					SetPortFCfg(value);
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Direction of port F pin 0, following the port E sequence: store the field, repack all
		/// eight port F directions when loadResult is not Success, then call SetPortFBitCfg for bit
		/// 0.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTFDIR0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portFPin0Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Must precede the packing, which reads this field along with the other seven.
					this.portFPin0Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						// Example: pin 0 not INPUT with pins 1 to 7 INPUT packs to 1. Making pin 7
						// not INPUT as well gives 1 + 128 = 129. The packing reads
						// portFPin4Direction to portFPin7Direction too, so their current values
						// enter the result.
						this.PORTFDIRS = ((this.portFPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portFPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portFPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portFPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portFPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portFPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portFPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portFPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					// Always sent, even when loadResult is Success and the whole-port value is
					// left as it was.
					SetPortFBitCfg(0, System.Convert.ToInt32(this.portFPin0Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 1 of port F, contributing bit value 2 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTFDIR1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portFPin1Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portFPin1Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTFDIRS = ((this.portFPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portFPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portFPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portFPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portFPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portFPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portFPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portFPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortFBitCfg(1, System.Convert.ToInt32(this.portFPin1Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 2 of port F, contributing bit value 4 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTFDIR2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portFPin2Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portFPin2Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						this.PORTFDIRS = ((this.portFPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portFPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portFPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portFPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portFPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portFPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portFPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portFPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortFBitCfg(2, System.Convert.ToInt32(this.portFPin2Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

		/// <summary>
		/// Pin 3 of port F, contributing bit value 8 when not INPUT.
		/// </summary>
		public SmartGPIO.PORTDIRS PORTFDIR3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.portFPin3Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					this.portFPin3Direction = value;
					if (this.loadResult != NativeLoader.LoadResult.Success)
					{
						// Example: with only pin 3 not INPUT, PORTFDIRS becomes 8, and SetPortFCfg
						// receives 8 before SetPortFBitCfg is called with index 3.
						this.PORTFDIRS = ((this.portFPin7Direction == PORTDIRS.INPUT) ? 0 : 1) << 7 | ((this.portFPin6Direction == PORTDIRS.INPUT) ? 0 : 1) << 6 | ((this.portFPin5Direction == PORTDIRS.INPUT) ? 0 : 1) << 5 | ((this.portFPin4Direction == PORTDIRS.INPUT) ? 0 : 1) << 4 | ((this.portFPin3Direction == PORTDIRS.INPUT) ? 0 : 1) << 3 | ((this.portFPin2Direction == PORTDIRS.INPUT) ? 0 : 1) << 2 | ((this.portFPin1Direction == PORTDIRS.INPUT) ? 0 : 1) << 1 | ((this.portFPin0Direction == PORTDIRS.INPUT) ? 0 : 1);
					}
					SetPortFBitCfg(3, System.Convert.ToInt32(this.portFPin3Direction));
				}
				catch (System.Exception ex)
				{
					ex.ToString();
				}
			}
		}

	}
}
