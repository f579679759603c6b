/*
 * Fills the inherited BitArray by width alone with all bits clear, from the low bits of a ulong,
 * or as a copy of another BitData.
 */
using System.Collections;

namespace Intel.DAL.Common.BinaryUtilities
{
	/// <summary>
	/// A bit value.
	/// </summary>
	public class BitData : DataStore
	{
		public BitData()
		{
		}

		public BitData(int length)
		{
			bits = new BitArray(length);
		}

		public BitData(ulong value, int length) : this(length)
		{
			// Bits past 63 stay clear.
			for (int i = 0; i < length && i < 64; i++)
				bits[i] = ((value >> i) & 1) != 0;
		}

		public BitData(BitData other)
		{
			bits = new BitArray(other.bits);
		}
	}
}
