using System;
using System.Runtime.CompilerServices;

namespace Checksum32;

internal class Crc32Calculator
{
	private readonly uint[] crcTable;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public uint UpdateCrc32(uint crc, byte[] data, int offset, int count)
	{
		uint num = ~crc;
		int end = count + offset;
		for (int i = offset; i < end; i++)
		{
			num = num / 256 & 0xFFFFFF ^ crcTable[(int)((num ^ data[i]) & 0xFFu)];
		}
		return ~num;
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
