using System.Collections.Generic;

namespace Intel.DAL.Common.IState
{
    /// <summary>
    /// Addtional navigator function that works with Snl.
    /// Add new functions here if needed. The reason this is its
    /// own interface is so that is can be combined with other nav
    /// API without creating an even larger master interface that every
    /// nav implementing class has to implement directly.
    /// </summary>
    public interface IStateSnlNav
    {
        /// <summary>
        /// Each search has a short overload taking only the nodes to find. A long overload adds a
        /// slice, predicate tokens and direction options.
        /// </summary>
        IStateNav FindFirstDown(ISnlNodeInfo nodesToFind);
        IStateNav FindFirstDown(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlDownOptions down);
        List<IStateNav> FindAllDown(ISnlNodeInfo nodesToFind);
        List<IStateNav> FindAllDown(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlDownOptions down);
        IStateNav FindFirstUp(ISnlNodeInfo nodesToFind);
        IStateNav FindFirstUp(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlUpOptions up);
        List<IStateNav> FindAllUp(ISnlNodeInfo nodesToFind);
        List<IStateNav> FindAllUp(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlUpOptions up);
        /// <summary>
        /// UpDown searches take both up and down options in their long form.
        /// </summary>
        IStateNav FindFirstUpDown(ISnlNodeInfo nodesToFind);
        IStateNav FindFirstUpDown(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlUpOptions up, ISnlDownOptions down);
        List<IStateNav> FindAllUpDown(ISnlNodeInfo nodesToFind);
        List<IStateNav> FindAllUpDown(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate, ISnlUpOptions up, ISnlDownOptions down);
        /// <summary>
        /// FindLeaves takes no direction options in either overload.
        /// </summary>
        List<IStateNav> FindLeaves(ISnlNodeInfo nodesToFind);
        List<IStateNav> FindLeaves(ISnlNodeInfo nodesToFind, string slice, ISnlToken[] predicate);
        /// <summary>
        /// Results come back through out arguments: the paths as strings, and a separate nodeCount.
        /// The second overload adds excludeNonVisible.
        /// </summary>
        void FindAllDownPathsForNodeName(string nodeName, int maxResults, out List<string> results, out int nodeCount);
        void FindAllDownPathsForNodeName(string nodeName, int maxResults, bool excludeNonVisible, out List<string> results, out int nodeCount);
    }
}
