using System.Collections.Generic;

namespace Intel.DAL.Common.BinaryUtilities
{
	/// <summary>
	/// A list of bit indices.
	/// </summary>
	public class IndexList : List<int>
	{
	}

	/// <summary>
	/// The side an index list is written for (IStateDataBuilder.WriteIndexList); no member is named by its callers.
	/// </summary>
	public enum EIndexListFactorySide
	{
	}
}
