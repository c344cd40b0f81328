using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace CalnoRix.Tests
{
    /// <summary>
    /// The serial cable's far end: a pseudo-terminal whose slave is linked as COM1 in a fresh working
    /// directory, where SerialPort opens SmartUART's port names. Needs stubs/bin/libserialline.so preloaded.
    /// </summary>
    sealed class SerialLine : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int poll(ref PollFd fd, uint count, int timeout);
        [DllImport("libc")] static extern int fcntl(int fd, int command, int flags);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int Fd; public short Events; public short Revents; }

        const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, F_SETFL = 4;
        readonly int master;

        public SerialLine()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal");
            string folder = Path.Combine(Path.GetTempPath(), "calnorix-line-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            symlink(Marshal.PtrToStringAnsi(ptsname(master)), Path.Combine(folder, "COM1"));
            Environment.CurrentDirectory = folder;
        }

        public void Send(params byte[] bytes)
        {
            write(master, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>Sends what the line takes at once, so a line that nobody reads any more never blocks the sender.</summary>
        public void SendNow(params byte[] bytes)
        {
            fcntl(master, F_SETFL, O_RDWR | O_NONBLOCK);
            Send(bytes);
        }

        /// <summary>All bytes that arrive until the line has been quiet for the given time.</summary>
        public byte[] Receive(int quietMilliseconds = 300)
        {
            var received = new List<byte>();
            var buffer = new byte[256];
            var fd = new PollFd { Fd = master, Events = 1 };
            while (poll(ref fd, 1, quietMilliseconds) > 0)
            {
                int count = (int)read(master, buffer, (IntPtr)buffer.Length);
                if (count <= 0)
                    break;
                received.AddRange(new ArraySegment<byte>(buffer, 0, count));
            }
            return received.ToArray();
        }

        public void Dispose()
        {
            close(master);
        }
    }
}
