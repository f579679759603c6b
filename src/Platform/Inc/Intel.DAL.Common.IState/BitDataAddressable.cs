/*
 * Reads and writes bit fields of a BitData by address, using granularities taken from an attached
 * vertex. Each overload widens an int offset to long and, when no size is given, uses the vertex's
 * access granularity as the size. The offset and size then become a list of absolute bit indices,
 * and the bits are copied one at a time through the indexer. Also declares the predicate token
 * kinds.
 */
using System;
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState {
	public class BitDataAddressable : BitData, IStateAddressable { // Provides an implementation of the addressable interface

		public BitDataAddressable(IStateVertexAddressable vertexAddressable, BitData bitData) : base(bitData) {
			vertex = vertexAddressable;
		}
       
        /// <summary>
        /// Supplies both granularities, so it must be non-null before any offset-based read or
        /// write.
        /// </summary>
        public IStateVertexAddressable vertex { set; get; }

        public BitData AddressableStateRead(int offset) {
            return AddressableStateRead((long)offset);
        }

        public BitData AddressableStateRead(long offset) {
            return AddressableStateRead(offset, vertex.AccessBitGranularity);
        }

        public BitData AddressableStateRead(int offset,int size) {
            return AddressableStateRead((long)offset, size);
        }

        public BitData AddressableStateRead(long offset, int size)
        {
            return AddressableStateRead(AddressIndices(offset, size));
        }

        public BitData AddressableStateRead(IndexList indices) {
            // The result has one bit per index, so an empty list yields an empty BitData.
            BitData data = new BitData(indices.Count);
            for (int i = 0; i < indices.Count; i++)
                data[i] = this[indices[i]];
            return data;
        }

        public void AddressableStateWrite(BitData data, int offset) {
            AddressableStateWrite(data, (long)offset);
        }

        public void AddressableStateWrite(BitData data, long offset) {
            AddressableStateWrite(data, offset, vertex.AccessBitGranularity);
        }

        public void AddressableStateWrite(BitData data, int offset, int size) {
            AddressableStateWrite(data, (long)offset, size);
        }

        public void AddressableStateWrite(BitData data, long offset, int size) {
            AddressableStateWrite(data, AddressIndices(offset, size));
        }

        public void AddressableStateWrite(BitData data, IndexList indices)
        {
            // Only bits named in indices are changed; every other bit keeps its value.
            for (int i = 0; i < indices.Count; i++)
                this[indices[i]] = i < data.Length && data[i];	// fill with zeros past the value, mask the value past the access
        }

        // the bit indices of size bits from the address offset
        private IndexList AddressIndices(long offset, int size) {
            IndexList indices = new IndexList();
            // The offset is scaled by the address granularity, so offset 3 at granularity 8 with
            // size 4 gives indices 24, 25, 26 and 27.
            int start = (int)(offset * vertex.AddressBitGranularity);
            for (int i = 0; i < size; i++)
                indices.Add(start + i);
            return indices;
        }
	}

	/// <summary>
	/// Each kind has an explicit number.
	/// </summary>
	public enum EPredicateTokenType {
		ValuePredicate = 0,
		Predicate = 1,
		Nest = 2,
		Unnest = 3,
		Not = 4,
		IfTrueUnnest = 5,
		IfFalseUnnest = 6,	// perform an unnest to rpnStack if last predicate result is false,
	}
}
