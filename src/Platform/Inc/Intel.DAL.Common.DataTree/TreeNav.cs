namespace Intel.DAL.Common.DataTree
{
	/// <summary>
	/// A navigator over a data tree; IStateTreeFactory only takes and returns it, and calls no member of it.
	/// </summary>
	public class TreeNav
	{
	}
}
