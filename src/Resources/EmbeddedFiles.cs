// The board's driver files that NativeLoader writes out. The real binaries cannot be had here:
// the embedded files beside this one are blank placeholders.
using System.IO;

namespace Resources
{
    internal static class EmbeddedFiles
    {
        internal static byte[] IEC1000HWCON { get { return Read("IEC1000HWCON.DLL"); } }

        internal static byte[] SmartVideoCoreDll { get { return Read("SmartVideoCoreDll.dll"); } }

        static byte[] Read(string name)
        {
            using (Stream stream = typeof(EmbeddedFiles).Assembly.GetManifestResourceStream(name))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
