using System.Collections;
using System.Text;

namespace Intel.DAL.Common.BinaryUtilities
{
	/// <summary>
	/// A store of bits; bit 0 is the least significant.
	/// </summary>
	public class DataStore
	{
		protected BitArray bits = new BitArray(0);

		public int Length { get { return bits.Length; } }	// width in bits

		public bool this[int index]
		{
			get { return bits[index]; }
			set { bits[index] = value; }
		}

		// the value in lower-case hex over the whole width, e.g. 0x0a5 for 12 bits
		public override string ToString()
		{
			StringBuilder hex = new StringBuilder("0x");
			for (int nibble = (Length + 3) / 4 - 1; nibble >= 0; nibble--)
			{
				int digit = 0;
				for (int index = nibble * 4 + 3; index >= nibble * 4; index--)
					digit = (digit << 1) | (index < Length && bits[index] ? 1 : 0);
				hex.Append(digit.ToString("x"));
			}
			return hex.ToString();
		}
	}
}
