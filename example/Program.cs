/*
 * Command-line demo that parses a 16-bit hex state, a decimal address and a hex value, reads at
 * the address, then writes the value there. It then prints a BindDescriptorDataStore bound to that
 * state at offset 4, its copy, and an empty one.
 */
using System;
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState.Example
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- <16-bit state in hex> <address> <value in hex>");
				return 1;
			}
			int address = int.Parse(args[1]);
			// Width is four bits per typed hex digit, so "a5" gives the 8-bit value 0xa5, and a
			// "0x" prefix adds eight bits.
			BitData value = new BitData(Convert.ToUInt64(args[2], 16), args[2].Length * 4);
			BitDataAddressable state = new BitDataAddressable(new ByteVertex(), new BitData(Convert.ToUInt64(args[0], 16), 16));

			Console.WriteLine("state: " + state);
			Console.WriteLine("read at " + address + ": " + state.AddressableStateRead(address));
			state.AddressableStateWrite(value, address);
			Console.WriteLine("state after writing " + value + ": " + state);

			BindDescriptorDataStore bound = new BindDescriptorDataStore { Data = state, Offset = 4 };
			Console.WriteLine("bound: " + bound);
			Console.WriteLine("copy: " + bound.Copy());
			Console.WriteLine("no data: " + new BindDescriptorDataStore());
			return 0;
		}
	}
}
