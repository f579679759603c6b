using System;
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState {
	public class BitDataAddressable : BitData, IStateAddressable { // Provides an implementation of the addressable interface

		public BitDataAddressable(IStateVertexAddressable vertexAddressable, BitData bitData) {
			vertex = vertexAddressable;
		}
       
        public IStateVertexAddressable vertex { set; get; }

        public BitData AddressableStateRead(int offset) {
            throw new NotSupportedException();
        }

        public BitData AddressableStateRead(long offset) {
            throw new NotSupportedException();
        }

        public BitData AddressableStateRead(int offset,int size) {
            throw new NotSupportedException();
        }

        public BitData AddressableStateRead(long offset, int size)
        {
            throw new NotSupportedException();
        }

        public BitData AddressableStateRead(IndexList indices) {
            throw new NotSupportedException();
        }

        public void AddressableStateWrite(BitData data, int offset) {
            throw new NotSupportedException();
        }

        public void AddressableStateWrite(BitData data, long offset) {
            throw new NotSupportedException();
        }

        public void AddressableStateWrite(BitData data, int offset, int size) {
            throw new NotSupportedException();
        }

        public void AddressableStateWrite(BitData data, long offset, int size) {
            throw new NotSupportedException();
        }

        public void AddressableStateWrite(BitData data, IndexList indices)
        {
            throw new NotSupportedException();
        }
	}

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
