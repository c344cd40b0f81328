/*
 * Computes a reflected CRC-16 (polynomial 0xA001, start 0xFFFF) using a per-instance table split
 * into low-byte and high-byte halves.
 */
using System.Runtime.CompilerServices;

namespace Checksum16;

internal class Crc16Calculator
{
	private readonly byte[] crcTable;

	public Crc16Calculator()
	{
		// Low bytes of the reflected polynomial 0xA001's 256 entries, then their high bytes.
		crcTable = new byte[512];
		for (uint index = 0; index < 256; index++)
		{
			uint entry = index;
			for (int bit = 0; bit < 8; bit++)
			{
				entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xA001u : entry >> 1;
			}
			crcTable[index] = (byte)entry;
			crcTable[index + 256] = (byte)(entry >> 8);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ushort ComputeCrc16(byte[] data, int offset, int end)
	{
		uint low = 255u;
		uint high = 255u;
		for (int index = offset; index < end; index++)
		{
			// The variable high holds the register's low byte, so each step indexes the table by
			// that byte xor the data byte.
			uint tableIndex = high ^ data[index];
			high = low ^ crcTable[tableIndex];
			low = crcTable[tableIndex + 256];
		}
		// The result is therefore byte-swapped: a register of 0x1234 returns 0x3412, and an empty
		// range returns 0xFFFF.
		return (ushort)(high * 256 + low);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ushort Compute(byte[] data)
	{
		return ComputeCrc16(data, 0, data.Length);
	}
}
