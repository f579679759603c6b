using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState
{
	public interface IStateVertex
	{
        string Name { get; }
		string Element { get; }
		IndexList Instances { get; }
		IStateNodeProps Properties { get; }
		IStateVertex[] ChildVertices { get; }
		IndexList Map { get; }
        /// <summary>
        /// IStateTreeFactory requires this to be set when the vertex becomes a lazily loaded tree
        /// root.
        /// </summary>
        IStateFactory DefaultFactory { get; }
    }

	public interface IStateVertexAddressable : IStateVertex
	{
		int AddressBitGranularity { get; } // width in bytes associated with each address addressed memory devices
		int AccessBitGranularity { get; } // bit width of accesses - fill and mask with zeros, align left if (value.Length < AccessWidthBits)
		/// <summary>
		/// MaxAddress is a long, so addresses can go past the int range.
		/// </summary>
		long MaxAddress { get; }
	}

	/// <summary>
	/// LoaderName names the loader behind Load, and IsLoaded reports the loaded state.
	/// </summary>
	public interface IStateVertexLoadable : IStateVertex
	{
		bool IsLoaded { get; }
		string LoaderName { get; }
		void Load(IStateVertex vertex);
	}
}
