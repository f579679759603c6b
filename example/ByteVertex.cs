/*
 * Describes one vertex named "state" with fixed 8-bit address and access granularity and a maximum
 * address of 1. It has no element, instances, properties, map or default factory, and Program
 * passes it to BitDataAddressable.
 */
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState.Example
{
	// the caller's vertex of a byte-addressed state: 8-bit addresses, 8-bit accesses
	public class ByteVertex : IStateVertexAddressable
	{
		public string Name { get { return "state"; } }
		public string Element { get { return null; } }
		public IndexList Instances { get { return null; } }
		public IStateNodeProps Properties { get { return null; } }
		/// <summary>
		/// A new empty array on each call, so callers can enumerate the children without a null
		/// check.
		/// </summary>
		public IStateVertex[] ChildVertices { get { return new IStateVertex[0]; } }
		public IndexList Map { get { return null; } }
		public IStateFactory DefaultFactory { get { return null; } }
		public int AddressBitGranularity { get { return 8; } }
		public int AccessBitGranularity { get { return 8; } }
		public long MaxAddress { get { return 1; } }
	}
}
