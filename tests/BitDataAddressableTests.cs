/*
 * Checks reads and writes on the 16-bit value 0xA5C3 through a ByteVertex, where address 1 selects
 * the upper byte, and on listed bit indices.
 */
using System;
using Intel.DAL.Common.BinaryUtilities;
using Intel.DAL.Common.IState.Example;
using Xunit;

namespace Intel.DAL.Common.IState.Tests
{
	public class BitDataAddressableTests
	{
		private static BitDataAddressable State()
		{
			return new BitDataAddressable(new ByteVertex(), new BitData(0xA5C3, 16));
		}

		[Fact]
		public void ReadsByAddressSizeAndIndices()
		{
			BitDataAddressable state = State();

			Assert.Equal("0xa5", state.AddressableStateRead(1).ToString());
			Assert.Equal("0x3", state.AddressableStateRead(0, 4).ToString());
			// Bits 15 and 0 of 0xA5C3 are both set, so the two-bit result is 0x3.
			Assert.Equal("0x3", state.AddressableStateRead(new IndexList { 15, 0 }).ToString());
		}

		[Fact]
		public void WritesAnAccessAtAnAddress()
		{
			BitDataAddressable state = State();

			state.AddressableStateWrite(new BitData(0x7E, 8), 1);

			Assert.Equal("0x7ec3", state.ToString());
		}

		[Theory]
		[InlineData(0x5UL, 3, "0xa505")]		// zero-filled to the access
		[InlineData(0xFF7EUL, 16, "0xa57e")]	// masked to the access
		public void WriteFitsTheValueToTheAccessWidth(ulong value, int length, string expected)
		{
			BitDataAddressable state = State();

			state.AddressableStateWrite(new BitData(value, length), 0);

			Assert.Equal(expected, state.ToString());
		}

		[Fact]
		public void WritesByIndices()
		{
			BitDataAddressable state = State();

			state.AddressableStateWrite(new BitData(0x2, 2), new IndexList { 15, 1 });

			// Bit 0 of the value (0) goes to the first index and clears bit 15, so A becomes 2.
			// Bit 1 (1) goes to index 1, which stays set.
			Assert.Equal("0x25c3", state.ToString());
		}

		[Fact]
		public void ReadPastTheEndThrows()
		{
			// Address 2 would need bits 16 to 23, past the end of a 16-bit store.
			Assert.Throws<ArgumentOutOfRangeException>(() => State().AddressableStateRead(2));
		}
	}
}
