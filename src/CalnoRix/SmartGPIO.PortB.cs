using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CalnoRixLoader;
namespace CalnoRix
{
	/// <summary>
	/// This component is an advance implementation of the Input and Output 
	/// pins available in CalnoRix IEC-1000
	/// </summary>
	public partial class SmartGPIO : System.ComponentModel.Component
	{
		#region Port A declarations

		/// <summary>
		/// Value for Port A bit 7
		/// </summary>
		public bool PORTADATA7
		{
			// Reads bit 7 of port A through GetPortABit and turns the result into a bool with
			// Convert.ToBoolean. Every accessor here carries NoInlining, so the JIT keeps each one
			// as its own method.
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// Starts as false so a failed read still returns a defined value; the caller
				// cannot tell a failed read from a low pin.
				bool ret=false;
				try
				{
					ret=Convert.ToBoolean(GetPortABit(7));
				}
				catch(Exception err)
				{
					// Calling ToString and dropping the result discards the exception; nothing is
					// logged or rethrown, and the default value is returned.
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Convert.ToInt32 maps true to 1 and false to 0, so SetPortABit only ever
					// receives one of those two values from this setter.
					SetPortABit(7,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}
		#endregion

		#region Port B declarations
		
		/// <summary>
		/// Gets or sets all the values of Direction Register array of Port B 
		/// </summary>
		public int PORTBDIRS
		{
			// Returns the mask last stored through the setter, which is held in the portBDirections
			// field. It does not read the configuration back from the controller, and before any
			// set it returns that field's initial value.
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBDirections;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// The field is updated before SetPortBCfg runs, so if that write throws, the
					// getter still reports the new mask.
					portBDirections=value;
					SetPortBCfg(value);
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 0
		/// </summary>
		public PORTDIRS PORTBDIR0
		{
			// Returns the cached direction field, which reflects only what was last assigned
			// through this property, not the pin's state on the controller.
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin0Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Must be stored before the mask below is built; otherwise the rebuilt mask
					// would still carry this pin's old direction.
					portBPin0Direction=value;
					// When loadResult is Success, only the single-pin write below happens, and
					// the port's stored mask is left untouched.
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// Each pin contributes bit n as 1 when its direction enum
						// is nonzero. Example: pins 0 and 7 nonzero and the rest zero give 1<<7 |
						// 1 = 0x81 = 129, which PORTBDIRS caches and passes to SetPortBCfg.
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Runs in both modes, and after the whole-port write when syncing. Because
					// PORTBDIRS catches its own exceptions, a failing port write does not stop
					// this per-pin write. Convert.ToInt32 on the enum yields its underlying
					// numeric value.
					SetPortBBitCfg(0,Convert.ToInt32(portBPin0Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 1
		/// </summary>
		public PORTDIRS PORTBDIR1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin1Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Follows the same order as pin 0: cache the field, optionally rebuild the
					// whole-port mask, then write this pin.
					portBPin1Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// The mask comes from the eight cached pin fields, not from the
						// controller, so pins configured by any other route are not picked up.
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes only pin 1's configuration, using the enum's numeric value.
					SetPortBBitCfg(1,Convert.ToInt32(portBPin1Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 2
		/// </summary>
		public PORTDIRS PORTBDIR2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin2Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Cached first so the mask built next includes pin 2's new direction at bit 2.
					portBPin2Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// A failure here is swallowed after the field has changed, so the getter and
					// the controller may then disagree for this pin.
					SetPortBBitCfg(2,Convert.ToInt32(portBPin2Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}


		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 3
		/// </summary>
		public PORTDIRS PORTBDIR3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin3Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// After this assignment, the cached field is what the getter returns, whether
					// or not the hardware writes below succeed.
					portBPin3Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 3's direction on its own; in sync mode the same value has already
					// gone out as bit 3 of the full mask.
					SetPortBBitCfg(3,Convert.ToInt32(portBPin3Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 4
		/// </summary>
		public PORTDIRS PORTBDIR4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin4Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Stored before the mask is rebuilt so that bit 4 reflects the value being
					// set.
					portBPin4Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// Assigned through the PORTBDIRS property rather than its field, so the
						// port-wide SetPortBCfg write happens as well as the cache update.
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					SetPortBBitCfg(4,Convert.ToInt32(portBPin4Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 5
		/// </summary>
		public PORTDIRS PORTBDIR5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin5Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 5's new direction feeds bit 5, that is the value 32, of the rebuilt
					// mask.
					portBPin5Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 5's configuration on its own, after any whole-port write.
					SetPortBBitCfg(5,Convert.ToInt32(portBPin5Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 6
		/// </summary>
		public PORTDIRS PORTBDIR6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin6Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 6 maps to bit 6, the value 64, in the rebuilt mask.
					portBPin6Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// In sync mode, pin 6's direction therefore reaches the controller twice: once
					// in the full mask and once here.
					SetPortBBitCfg(6,Convert.ToInt32(portBPin6Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port B pin 7
		/// </summary>
		public PORTDIRS PORTBDIR7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portBPin7Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 7 is the top bit, the value 128, of the port mask.
					portBPin7Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// Every term is 0 or 1 shifted by 0 to 7, so the rebuilt mask always lies
						// in 0..255. With all eight pins nonzero, it is 255.
						PORTBDIRS=((portBPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portBPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portBPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portBPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portBPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portBPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portBPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portBPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes the top pin's configuration on its own with the enum's numeric value.
					SetPortBBitCfg(7,Convert.ToInt32(portBPin7Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Gets or sets 8 bit data value for Port B
		/// </summary>
		public int PORTBDATAS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// Defaults to 0, so a read that throws looks the same as an all-low port.
				int ret=0;
				try
				{
					// Reads the whole port in a single call instead of eight bit reads.
					ret=GetPortBData();
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Passes the value through unchanged; this setter does not mask it to 8 bits,
					// so any range limit depends on SetPortBData.
					SetPortBData(value);
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 0
		/// </summary>
		public bool PORTBDATA0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Same pattern as the port A bit: the helper's result is converted to bool,
					// and false is returned if the call throws.
					ret=Convert.ToBoolean(GetPortBBit(0));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// True becomes 1 and false becomes 0 before SetPortBBit is called for bit 0.
					SetPortBBit(0,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 1
		/// </summary>
		public bool PORTBDATA1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Bit 1 is read on its own; reading several bits takes one helper call each,
					// unlike PORTBDATAS.
					ret=Convert.ToBoolean(GetPortBBit(1));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Writes bit 1 only through SetPortBBit.
					SetPortBBit(1,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 2
		/// </summary>
		public bool PORTBDATA2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Reads bit 2 through GetPortBBit on every access; nothing is cached for data
					// bits.
					ret=Convert.ToBoolean(GetPortBBit(2));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// A swallowed failure leaves the caller unaware that bit 2 was not written.
					SetPortBBit(2,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 3
		/// </summary>
		public bool PORTBDATA3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Bit 3 read; the default false is returned if the helper throws.
					ret=Convert.ToBoolean(GetPortBBit(3));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Converts the bool to 1 or 0 for SetPortBBit at bit 3.
					SetPortBBit(3,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}
		/// <summary>
		/// Value for Port B bit 4
		/// </summary>
		public bool PORTBDATA4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Bit 4 read through the same helper with index 4.
					ret=Convert.ToBoolean(GetPortBBit(4));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Writes bit 4 only.
					SetPortBBit(4,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 5
		/// </summary>
		public bool PORTBDATA5
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Bit 5 read; any exception is discarded and false is returned.
					ret=Convert.ToBoolean(GetPortBBit(5));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Writes bit 5 as 1 or 0.
					SetPortBBit(5,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 6
		/// </summary>
		public bool PORTBDATA6
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Bit 6 read through GetPortBBit.
					ret=Convert.ToBoolean(GetPortBBit(6));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Writes bit 6 as 1 or 0.
					SetPortBBit(6,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Value for Port B bit 7
		/// </summary>
		public bool PORTBDATA7
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				bool ret=false;
				try
				{
					// Reads the top bit of port B.
					ret=Convert.ToBoolean(GetPortBBit(7));
				}
				catch(Exception err)
				{
					err.ToString();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Writes the top bit of port B as 1 or 0.
					SetPortBBit(7,Convert.ToInt32(value));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}
		#endregion

		#region Port C declarations
		
		/// <summary>
		/// Gets or sets all the values of Direction Register array of Port C 
		/// </summary>
		public int PORTCDIRS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// Returns the port C mask, which is held in the portCDirections field. It is the cached
				// value from the setter and is never read from the controller.
				return portCDirections;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Cached before SetPortCCfg runs, so the getter reports this value even if the
					// write throws.
					portCDirections=value;
					SetPortCCfg(value);
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port C pin 0
		/// </summary>
		public PORTDIRS PORTCDIR0
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portCPin0Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Stored first so the mask rebuilt next carries pin 0's new direction.
					portCPin0Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// Built the same way as the port B mask but from the portCPin fields.
						// Example: only pins 2 and 3 nonzero give 4 | 8 = 12, which PORTCDIRS
						// caches and sends to SetPortCCfg.
						PORTCDIRS=((portCPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portCPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portCPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portCPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portCPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portCPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portCPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portCPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Runs whatever the sync mode; a failure in the whole-port write has already
					// been caught inside PORTCDIRS.
					SetPortCBitCfg(0,Convert.ToInt32(portCPin0Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port C pin 1
		/// </summary>
		public PORTDIRS PORTCDIR1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portCPin1Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Same order for pin 1: cache, optionally rebuild the port C mask, then write
					// the pin.
					portCPin1Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTCDIRS=((portCPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portCPin6Direction==PORTDIRS.INPUT)?0:1)<<6 | 
							((portCPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portCPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portCPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portCPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portCPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portCPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 1's configuration on its own.
					SetPortCBitCfg(1,Convert.ToInt32(portCPin1Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port C pin 2
		/// </summary>
		public PORTDIRS PORTCDIR2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portCPin2Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 2 supplies bit 2, the value 4, of the rebuilt port C mask.
					portCPin2Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTCDIRS=((portCPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portCPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portCPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portCPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portCPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portCPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portCPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portCPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 2's configuration with the enum's numeric value.
					SetPortCBitCfg(2,Convert.ToInt32(portCPin2Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}


		/// <summary>
		/// Input/Output value of Direction Register for Port C pin 3
		/// </summary>
		public PORTDIRS PORTCDIR3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portCPin3Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 3 supplies bit 3, the value 8.
					portCPin3Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						PORTCDIRS=((portCPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portCPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portCPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portCPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portCPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portCPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portCPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portCPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 3's configuration on its own.
					SetPortCBitCfg(3,Convert.ToInt32(portCPin3Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		/// <summary>
		/// Input/Output value of Direction Register for Port C pin 4
		/// </summary>
		public PORTDIRS PORTCDIR4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return portCPin4Direction;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				try
				{
					// Pin 4 supplies bit 4, the value 16.
					portCPin4Direction=value;
					if(loadResult != NativeLoader.LoadResult.Success)
					{
						// Pins 5 to 7 still contribute from their cached fields, so the mask
						// covers the whole port.
						PORTCDIRS=((portCPin7Direction==PORTDIRS.INPUT)?0:1)<<7 | 
							((portCPin6Direction==PORTDIRS.INPUT)?0:1)<<6 |
							((portCPin5Direction==PORTDIRS.INPUT)?0:1)<<5 | 
							((portCPin4Direction==PORTDIRS.INPUT)?0:1)<<4 | 
							((portCPin3Direction==PORTDIRS.INPUT)?0:1)<<3 | 
							((portCPin2Direction==PORTDIRS.INPUT)?0:1)<<2 | 
							((portCPin1Direction==PORTDIRS.INPUT)?0:1)<<1 | 
							((portCPin0Direction==PORTDIRS.INPUT)?0:1);
					}
					// Writes pin 4's configuration after any whole-port write.
					SetPortCBitCfg(4,Convert.ToInt32(portCPin4Direction));
				}
				catch(Exception err)
				{
					err.ToString();
				}
			}
		}

		#endregion
	}
}
