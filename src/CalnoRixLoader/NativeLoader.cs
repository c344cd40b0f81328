/*
 * Checks that the board's driver device answers with two expected identifier strings, and writes
 * two embedded driver libraries into \Windows. CheckCalnoRixVersion opens the device "ICF1:"
 * through coredll. It sends two DeviceIoControl requests into one 72-byte buffer and compares each
 * reply, decoded as UTF-16, with a fixed string. ExtractHardwareDll runs that check first and
 * writes IEC1000HWCON.DLL only if it passes, while ExtractSmartVideoCore writes its library with
 * no check. Each extraction sets a static flag, so its write is attempted at most once per
 * process.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace CalnoRixLoader
{
    class NativeLoader
    {
        [DllImport("coredll", EntryPoint = "CreateFile")]
        private static extern IntPtr CreateFile(String lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("coredll", EntryPoint = "CloseHandle")]
        private static extern int CloseHandle(IntPtr hFile);

        [DllImport("coredll", EntryPoint = "DeviceIoControl")]
        private static extern int DeviceIoControl(IntPtr hDevice, uint IoControlCode, IntPtr lpInBuffer, uint nInBufferSize, byte[] lpOutBuffer, uint nOutBufferSize, byte[] lpBytesReturned, IntPtr lpOverlapped);

        /// <summary>
        /// Standard Win32 values: the device is opened for both reading and writing, and it must
        /// already exist.
        /// </summary>
        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;
        const uint OPEN_EXISTING = 0x00000003;

        /// <summary>
        /// CreateFile Open Device
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckCalnoRixVersion()
        {
            IntPtr hDevice;
            String sDevice;
            // 72 bytes hold 36 UTF-16 characters, which is the length of the identifier strings
            // compared below, so a matching reply decodes to exactly one such string.
            byte[] sSearchFilter = new Byte[72];

            // Share mode 0 requests exclusive access. Once this handle is valid, every path below
            // closes it before returning.
            hDevice = CreateFile(@"ICF1:", GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

            // -1 is INVALID_HANDLE_VALUE, which CreateFile returns on failure, so there is no
            // handle to close here.
            if (hDevice == (IntPtr)(-1))
            {
                MessageBox.Show("Cannot Load CalnoRix:");
                return false;
            }

            // A nonzero return means the request succeeded. If this request fails or its reply
            // does not match, the method closes the handle and returns false without showing a
            // message.
            if (DeviceIoControl(hDevice, 0x1002, IntPtr.Zero, 0, sSearchFilter, 0, null, IntPtr.Zero) != 0)
            {
                // The whole buffer is decoded, so the reply must fill all 72 bytes with the
                // identifier, with no terminator or padding, to compare equal.
                sDevice = (String)DecodeString(Encoding.Unicode, sSearchFilter, 0, 72);

                if (StringsEqual(sDevice, "73878E42-2C81-4944-945E-CC7C55966265"))
                {
                    // The second request reuses the same buffer and overwrites the first reply.
                    if (DeviceIoControl(hDevice, 0x1100, IntPtr.Zero, 0, sSearchFilter, 0, null, IntPtr.Zero) != 0)
                    {
                        sDevice = Encoding.Unicode.GetString(sSearchFilter, 0, 72);
                        if (StringsEqual(sDevice, "77762EAB-A68E-48f8-B20F-0AE9210A061C"))
                        {
                            CloseHandle(hDevice);
                            return true;
                        }
                    }

                    // Reached when the first identifier matched but the second request failed or
                    // returned a different string.
                    MessageBox.Show("CalnoRix Ver. Check!!!");
                }
            }

            CloseHandle(hDevice);
            return false;
        }

        /// <summary>
        /// The extraction methods below return only Success or Unavailable.
        /// </summary>
        public enum LoadResult { Success, Cancel, Unavailable, Unknown, IEC1000 }

        /// <summary>
        /// Once set, later calls in this process skip the write.
        /// </summary>
        static bool iecDriverExtracted = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LoadResult ExtractHardwareDll()
        {
            // Runs the full device check on every call, so a missing board or mismatched
            // identifiers can show a message box from here.
            if (CalnoRixLoader.NativeLoader.IsCalnoRixAvailable() == false)
                return LoadResult.Unavailable;

            try
            {
                if (false == iecDriverExtracted)
                {
                    iecDriverExtracted = true;
                    // FileMode.Create replaces any existing file with this name.
                    using (Stream binFile = new FileStream("\\Windows\\IEC1000HWCON.DLL", FileMode.Create))
                    {
                        binFile.Write(Resources.EmbeddedFiles.IEC1000HWCON, 0, Resources.EmbeddedFiles.IEC1000HWCON.Length);
                        binFile.Close();
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return LoadResult.Success;
            }

            return LoadResult.Success;
        }

        static bool videoCoreExtracted = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LoadResult ExtractSmartVideoCore()
        {
            try
            {
                if (false == videoCoreExtracted)
                {
                    videoCoreExtracted = true;
                    // Unlike ExtractHardwareDll, this write is not preceded by the board check.
                    using (Stream binFile = new FileStream("\\Windows\\SmartVideoCoreDll.dll", FileMode.Create))
                    {
                        binFile.Write(Resources.EmbeddedFiles.SmartVideoCoreDll, 0, Resources.EmbeddedFiles.SmartVideoCoreDll.Length);
                        binFile.Close();
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return LoadResult.Success;
            }

            return LoadResult.Success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Object DecodeString(Object encoding, Object bytes, Int32 index, Int32 count)
        {
			// The arguments are cast back from Object, so passing an argument of another type
			// throws InvalidCastException.
			return ((System.Text.Encoding)encoding).GetString((System.Byte[])bytes, (System.Int32)index, (System.Int32)count);
		}
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean StringsEqual(Object left, Object right)
        {
			// Casting to String makes == compare contents with ordinal, case-sensitive equality
			// instead of references, so the lowercase letters in the expected identifiers must
			// match exactly.
			return (System.String)left == (System.String)right;
		}
    
        internal static bool AlwaysTrue(){ return true;}
    
        internal static bool AlwaysFalse(){ return false;}
    
        /// <summary>
        /// Repeats the whole device check, including its messages, on every call, because no result
        /// is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCalnoRixAvailable(){ return CheckCalnoRixVersion();}
    }
}
