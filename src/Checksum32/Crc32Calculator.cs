/*
 * Computes a reflected CRC-32 (polynomial 0xEDB88320) from a per-instance 256-entry table; Compute
 * covers a whole array.
 */
using System;
using System.Runtime.CompilerServices;

namespace Checksum32;

internal class Crc32Calculator
{
	private readonly uint[] crcTable;

	public Crc32Calculator()
	{
		// Reflected polynomial 0xEDB88320.
		crcTable = new uint[256];
		for (uint index = 0; index < 256; index++)
		{
			uint entry = index;
			for (int bit = 0; bit < 8; bit++)
			{
				entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xEDB88320u : entry >> 1;
			}
			crcTable[index] = entry;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public uint UpdateCrc32(uint crc, byte[] data, int offset, int count)
	{
		// Inverting on entry and exit lets a previous result be passed back in to continue over
		// the next chunk; crc 0 starts the register at 0xFFFFFFFF.
		uint crcRegister = ~crc;
		int end = count + offset;
		for (int i = offset; i < end; i++)
		{
			// Dividing by 256 and masking is a right shift by 8.
			crcRegister = crcRegister / 256 & 0xFFFFFF ^ crcTable[(crcRegister ^ data[i]) & 0xFFu];
		}
		return ~crcRegister;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public uint Compute(byte[] data)
	{
		return UpdateCrc32(0u, data, 0, data.Length);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeArray(object array, RuntimeFieldHandle fieldHandle)
	{
		RuntimeHelpers.InitializeArray((Array)array, fieldHandle);
	}
}
