using System.Runtime.CompilerServices;

namespace Checksum16;

internal class Crc16Calculator
{
	private readonly byte[] crcTable;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ushort ComputeCrc16(byte[] data, int offset, int end)
	{
		uint low = 255u;
		uint high = 255u;
		for (uint index = (uint)offset; index < (uint)end; index++)
		{
			uint tableIndex = high ^ data[index];
			high = low ^ crcTable[tableIndex];
			low = crcTable[tableIndex + 256];
		}
		return (ushort)(high * 256 + low);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ushort Compute(byte[] data)
	{
		return ComputeCrc16(data, 0, data.Length);
	}
}
