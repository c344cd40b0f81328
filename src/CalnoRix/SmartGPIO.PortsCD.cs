/*
 * Exposes port C and port D of an I/O device as designer properties for per-pin direction,
 * whole-port direction, whole-port data and single-bit data. A per-pin direction setter stores the
 * new direction in its field. When loadResult is not Success, it packs all eight fields of that
 * port into one value and assigns it to the whole-port direction property. Last, it sends the
 * single pin's setting to the port's bit-configuration method. Data properties keep no state and
 * go straight to the device methods. Every accessor swallows exceptions, so a failed call yields 0
 * or false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CalnoRixLoader;
using System.IO.Ports;

namespace CalnoRix {
	public partial class SmartGPIO : Component {
		/// <summary>
		/// Direction of port C pin 5. The getter returns only the cached field and never queries
		/// the device, so it reflects the last value set here or the field's initial value.
		/// </summary>
		public PORTDIRS PORTCDIR5 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portCPin5Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				// Any exception from the store, the packing or the device call is caught and its
				// text discarded. A failure partway through can leave the field changed while the
				// device was not.
				try {
					// The field must be updated before the packing below, because the packing
					// reads all eight fields and would otherwise carry this pin's previous
					// direction.
					portCPin5Direction = value;
					// Pin n sets bit n to 1 when its direction is not the enum's zero value.
					// Example: pins 0 and 5 nonzero and the rest zero gives 1 + 32 = 33. Any
					// nonzero direction, whatever its numeric value, adds a single bit. With
					// loadResult at Success this step is skipped, and the whole-port value keeps its
					// old contents.
					if (loadResult != NativeLoader.LoadResult.Success) { PORTCDIRS = ((portCPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portCPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portCPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portCPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portCPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portCPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portCPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portCPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					// Passes pin index 5 and the direction's raw integer value, which is not
					// reduced to 0 or 1 the way the packed value is.
					SetPortCBitCfg(5, (int) portCPin5Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Same sequence as PORTCDIR5 for pin 6: store the field, optionally repack all eight port
		/// C directions, then configure bit 6.
		/// </summary>
		public PORTDIRS PORTCDIR6 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portCPin6Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portCPin6Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTCDIRS = ((portCPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portCPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portCPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portCPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portCPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portCPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portCPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portCPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortCBitCfg(6, (int) portCPin6Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Pin 7 is the top bit of the packed value, so with only this pin nonzero the whole-port
		/// value becomes 128.
		/// </summary>
		public PORTDIRS PORTCDIR7 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portCPin7Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portCPin7Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTCDIRS = ((portCPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portCPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portCPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portCPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portCPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portCPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portCPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portCPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					// Unlike pins 5 and 6, the direction is converted through ObjectToInt before
					// being passed with index 7 to SetPortCBitCfg.
					SetPortCBitCfg(7, ObjectToInt(portCPin7Direction));
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Whole-port data for port C, read and written through GetPortCData and SetPortCData on
		/// every access. Nothing is cached, so two reads in a row can differ.
		/// </summary>
		public int PORTCDATAS {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				int result = 0;
				// result starts at 0, so a failed read returns 0, which looks the same as a port
				// whose pins all read low.
				try { result = GetPortCData(); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				// The int is passed through unchanged, with no masking to 8 bits here.
				try { SetPortCData(value); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Bit 0 of port C as a bool. Reads go through GetPortCBit, and writes go through
		/// SetPortCBit with the bit index and a 1 or 0.
		/// </summary>
		public bool PORTCDATA0 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				// Convert.ToBoolean maps any nonzero result to true, so a returned 2 also reads as
				// true. On failure the initial false is kept.
				try { result = System.Convert.ToBoolean(GetPortCBit(0)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				// Convert.ToInt32 on a bool gives exactly 1 for true and 0 for false.
				try { SetPortCBit(0, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA1 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(1)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(1, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA2 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				// Bit 2 converts the read through ByteToBool instead of Convert.ToBoolean.
				// Otherwise it follows the same pattern as the other data bits.
				try { result = ByteToBool(GetPortCBit(2)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(2, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA3 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(3)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				// Bits 3, 4 and 5 convert the written value through BoolToInt rather than
				// Convert.ToInt32 before passing it with the bit index to SetPortCBit.
				try { SetPortCBit(3, BoolToInt(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA4 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(4)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(4, BoolToInt(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA5 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(5)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(5, BoolToInt(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTCDATA6 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(6)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(6, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Bit 7, the highest pin of port C, follows the same read and write path as bit 0.
		/// </summary>
		public bool PORTCDATA7 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortCBit(7)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortCBit(7, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Whole-port direction for port D. The setter stores the value in portDDirections, then sends it
		/// to SetPortDCfg. The getter returns portDDirections without reading the device.
		/// </summary>
		public int PORTDDIRS {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDDirections; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					// Storing before the device call means the getter reports the new value even
					// if SetPortDCfg throws, since that exception is swallowed.
					portDDirections = value;
					// Receives the full int. When a per-pin setter calls this, only bits 0 to 7
					// can be set, so all eight pins nonzero gives 255.
					SetPortDCfg(value);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Port D counterpart of the port C per-pin directions. With loadResult not Success, one
		/// assignment makes two device calls: first SetPortDCfg through PORTDDIRS, then
		/// SetPortDBitCfg for the single bit.
		/// </summary>
		public PORTDIRS PORTDDIR0 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin0Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin0Direction = value;
					// Example: pin 0 nonzero with pins 1 to 7 at zero packs to 1. Making pin 7
					// nonzero as well gives 1 + 128 = 129.
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					// Runs even when loadResult is Success, so the single-bit configuration is
					// always sent, whether or not the whole-port value was refreshed.
					SetPortDBitCfg(0, (int) portDPin0Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR1 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin1Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin1Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(1, (int) portDPin1Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR2 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin2Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin2Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(2, (int) portDPin2Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR3 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin3Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin3Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					// Pins 3 and 6 convert their direction through ObjectToInt, while the other
					// port D pins use Convert.ToInt32.
					SetPortDBitCfg(3, ObjectToInt(portDPin3Direction));
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR4 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin4Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin4Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(4, (int) portDPin4Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR5 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin5Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin5Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(5, (int) portDPin5Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR6 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin6Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin6Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(6, ObjectToInt(portDPin6Direction));
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public PORTDIRS PORTDDIR7 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get { return portDPin7Direction; }
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try {
					portDPin7Direction = value;
					if (loadResult != NativeLoader.LoadResult.Success) { PORTDDIRS = ((portDPin7Direction == PORTDIRS.INPUT ? 0 : 1) << 7) | ((portDPin6Direction == PORTDIRS.INPUT ? 0 : 1) << 6) | ((portDPin5Direction == PORTDIRS.INPUT ? 0 : 1) << 5) | ((portDPin4Direction == PORTDIRS.INPUT ? 0 : 1) << 4) | ((portDPin3Direction == PORTDIRS.INPUT ? 0 : 1) << 3) | ((portDPin2Direction == PORTDIRS.INPUT ? 0 : 1) << 2) | ((portDPin1Direction == PORTDIRS.INPUT ? 0 : 1) << 1) | ((portDPin0Direction == PORTDIRS.INPUT ? 0 : 1) << 0); }
					SetPortDBitCfg(7, (int) portDPin7Direction);
				} catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Whole-port data for port D, passed straight to GetPortDData and SetPortDData with no
		/// caching. A failed read returns 0.
		/// </summary>
		public int PORTDDATAS {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				int result = 0;
				try { result = GetPortDData(); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDData(value); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Bit 0 of port D. Reads use ByteToBool, as bit 3 does, while the other port D bits use
		/// Convert.ToBoolean.
		/// </summary>
		public bool PORTDDATA0 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = ByteToBool(GetPortDBit(0)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				// Sends 1 for true and 0 for false, together with the bit index.
				try { SetPortDBit(0, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTDDATA1 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortDBit(1)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDBit(1, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTDDATA2 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortDBit(2)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDBit(2, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTDDATA3 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = ByteToBool(GetPortDBit(3)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDBit(3, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		public bool PORTDDATA4 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortDBit(4)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDBit(4, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
		/// <summary>
		/// Bit 5 of port D uses the same read and write path as bits 1 to 4. A swallowed failure
		/// reads as false, the same as a low pin.
		/// </summary>
		public bool PORTDDATA5 {
			[MethodImpl(MethodImplOptions.NoInlining)] 
			get {
				bool result = false;
				try { result = System.Convert.ToBoolean(GetPortDBit(5)); } catch (System.Exception excep) { excep.ToString(); }
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set {
				try { SetPortDBit(5, System.Convert.ToInt32(value)); } catch (System.Exception excep) { excep.ToString(); }
			}
		}
	}
}
